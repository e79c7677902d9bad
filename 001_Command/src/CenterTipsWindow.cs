/*
 * Queues short coloured messages and plays them one at a time in the middle of the screen. Each
 * tip is a clone of a hidden label template that tweens and is destroyed after 1.5 seconds. A
 * per-frame update, hooked when the controls are built, releases one tip every half second.
 * AddFadeTips opens the window if it is not open yet.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 居中渐隐提示
/// </summary>
public class CenterTipsWindow : BaseWindowWrapper<CenterTipsWindow>
{
    private GameObject      fadeTip;                            //显示部分
    public class Tips
    {
        public string content;
        public Color  color;

        public Tips(string _text, Color _color)
        {
            this.content    = _text;
            this.color      = _color;
        }
    }
    private Queue<Tips>     tips = new Queue<Tips>();
    private float           intervalTime    = 0.5f;
    private float           currentTime;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        // Excluded from window sorting; OnOpen sets its depth directly.
        sortWindow = false;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        this.fadeTip = uiPrefab.GetChildControl<Transform>("Lbl_FateTips").gameObject;
        this.fadeTip.SetActive(false);
        EventDelegate.Add(WindowManager.Instance.onUpdate, this.UpdateTips);
    }

    protected override void OnFiniEvent()
    {
        base.OnFiniEvent();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, this.UpdateTips);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        this.Depth = 1;
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Tips still queued when the window closes are dropped and not shown later.
        this.tips.Clear();
    }

    /// <summary>
    /// 更新tips
    /// </summary>
    private void UpdateTips()
    {
        // The timer keeps running down while the queue is empty, so the first tip after a pause
        // appears at once. Later ones wait 0.5 s each, e.g. three tips show at 0, 0.5 and 1.0 s.
        this.currentTime -= RealTime.deltaTime;
        if (this.tips.Count > 0 && this.currentTime <= 0)
        {
            var tips = this.tips.Dequeue();
            this.ShowTip(tips);
            this.currentTime = this.intervalTime;
        }
    }

    private void ShowTip(Tips _tip)
    {
        // Each tip gets its own clone, so up to three can overlap during their 1.5 s life.
        var fade = NGUITools.AddChild(this.uiPrefab, this.fadeTip);
        if (fade != null)
        {
            fade.SetActive(true);
            fade.ResetTween(true);
            fade.BeginTween(true, true);

            var labels = fade.GetComponentsInChildren<UILabelEx>(true);
            for(int i=0; i<labels.Length; i++)
            {
                labels[i].text  = _tip.content;
                labels[i].color = _tip.color;
            }

            fade.Destroy(1.5f);
        }
    }

    /// <summary>
    /// 添加渐隐提示
    /// </summary>
    /// <param name="_tips"></param>
    public void AddFadeTips(Color _colors, params string[] _tips)
    {
        // Empty or null input neither queues a tip nor opens the window.
        if (_tips == null || _tips.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < _tips.Length; i++)
        {
            var tip = new Tips(_tips[i], _colors);
            this.tips.Enqueue(tip);
        }

        if (!hasOpen)
        {
            DoOpen();
        }
    }
}
