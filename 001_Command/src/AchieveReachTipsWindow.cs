/*
 * Shows achievement-complete popups one at a time from a queue. AddLabelTips appends tips and
 * opens the window if it is closed. Update runs on the window manager's per-frame update,
 * subscribed at init and removed at teardown. Each time the countdown reaches zero with tips
 * queued, it shows the oldest tip and restarts the countdown. Each shown tip is a temporary copy
 * of a hidden template label that destroys itself when its effect ends, and closing the window
 * drops any tips not yet shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成就达成弹窗
/// </summary>
public class AchieveReachTipsWindow : BaseWindowWrapper<AchieveReachTipsWindow>
{
    /// <summary>
    /// Hidden template label; each tip gets a copy of it, and the template itself stays inactive.
    /// </summary>
    private GameObject lblfadeTip;

    /// <summary>
    /// Countdown in real seconds. It keeps falling while the queue is empty, so the first tip after
    /// an idle spell shows on the next update.
    /// </summary>
    private float currentTime = 0f;
    private List<Tip> tips = new List<Tip>();
    /// <summary>
    /// Minimum gap between two tips. With three tips queued, they appear at about 0s, 0.5s and
    /// 1.0s.
    /// </summary>
    private float intervalTime = 0.5f;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        sortWindow = false;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblfadeTip = uiPrefab.GetChildControl<Transform>("Lbl_AchieveFinish").gameObject;
        lblfadeTip.SetActive(false);

        EventDelegate.Add(WindowManager.Instance.onUpdate, Update);
    }

    protected override void OnFiniEvent()
    {
        base.OnFiniEvent();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, Update);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Depth = 1;
    }

    protected override void OnClose()
    {
        base.OnClose();
        tips.Clear();
    }

    public void Update()
    {
        // Uses real time rather than scaled game time, so the timing does not depend on the game's
        // time scale.
        currentTime -= RealTime.deltaTime;
        if (tips.Count > 0 && currentTime <= 0)
        {
            var first = tips[0];
            ShowTip(first);
            currentTime = intervalTime;
            tips.RemoveAt(0);
        }
    }

    private void ShowTip(Tip _tip)
    {
        var temp = NGUITools.AddChild(uiPrefab, lblfadeTip);
        temp.SetActive(true);
        temp.transform.localPosition = lblfadeTip.transform.localPosition;
        temp.ResetTween(true);
        temp.BeginTween(true, true);
        var control = temp.GetComponent<UILabelEx>();
        control.text = _tip.desc;

        var lblName = temp.GetChildControl<UILabelEx>("Lbl_Name");
        lblName.text = _tip.name;

        // The effect lasts as long as the slowest tween. For example, tweens with delay 0.2 and
        // duration 1.0, and with delay 0 and duration 0.8, give max(1.2, 0.8) = 1.2 seconds.
        float totalTime = 0;
        var controls = temp.GetComponents<UITweener>();
        foreach (var item in controls)
        {
            totalTime = Mathf.Max(totalTime, item.delay + item.duration);
        }

        var tempEffect = UINormalEffect.BeginEffect(this, "UI_Achievement", temp, 0, totalTime,true);
        // When the effect finishes, the effect is stopped and the copy is destroyed, so copies do
        // not pile up under the window.
        EventDelegate.Add(tempEffect.OnFinished, () =>
        {
            UINormalEffect.StopEffect(temp);
            temp.Destroy();
        });
    }

    public void AddLabelTips(params Tip[] _tips)
    {
        // A null or empty call neither queues anything nor opens the window.
        if (_tips == null || _tips.Length <= 0)
        {
            return;
        }
        for (int key = 0; key < _tips.Length; ++key)
        {
            var tipInfo = _tips[key];
            tips.Add(tipInfo);
        }

        if (!hasOpen)
        {
            DoOpen();
        }
    }

    public class Tip
    {
        public string name;
        public string desc;

        public Tip(string _name, string _desc)
        {
            name = _name;
            desc = _desc;
        }
    }
}
