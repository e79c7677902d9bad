/*
 * Plays queued text pop-ups one at a time, half a second apart. AddLabelTips appends tips and
 * opens the window if needed. While the window is open, WindowManager.onUpdate drives Update,
 * which shows the head of the queue whenever the countdown has run out. ShowTip clones a hidden
 * label template under a lazily made parent, plays its tweens and destroys the copy when the
 * longest tween ends. Closing destroys the parent along with all live copies and empties the
 * queue.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 单位共用父节点弹出
/// </summary>
public class EquipUpTipsWindow : BaseWindowWrapper<EquipUpTipsWindow>
{
    //装备弹出提示
    private GameObject tipParent;
    private GameObject lbllevelTip;
    private GameObject lblfadeTip;

    /// <summary>
    /// Countdown to the next tip. It keeps falling while the queue is empty, so a tip added after a
    /// pause shows on the next update.
    /// </summary>
    private float currentTime = 0.0f;
    private List<Tip> tips = new List<Tip>();

    public enum MoveType
    {
        Pop,
        FlyUp,
    }

    private float intervalTime = 0.5f;

    public class Tip
    {
        public string content;
        public MoveType moveType;
        public Tip(string _content, MoveType _moveType)
        {
            content = _content;
            moveType = _moveType;
        }
    }

    /// <summary>
    /// 初始化配置
    /// </summary>
    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        sortWindow = false;
    }

    /// <summary>
    /// 控件初始化逻辑
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        lbllevelTip = uiPrefab.GetChildControl<Transform>("Lbl_up").gameObject;
        // The templates stay hidden; only their clones are ever shown.
        lbllevelTip.SetActive(false);

        lblfadeTip = uiPrefab.GetChildControl<Transform>("Lbl_FateTips").gameObject;
        lblfadeTip.SetActive(false);
    }

    /// <summary>
    /// 窗口打开前调用
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Update is hooked only between pre-open and pre-close, so tips queued while the window is
        // closed wait until AddLabelTips opens it.
        EventDelegate.Add(WindowManager.Instance.onUpdate, Update);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, Update);
    }
    /// <summary>
    /// 窗口打开后调用
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Depth = 1;
    }

    protected override void OnClose()
    {
        base.OnClose();
        ClearTipImmediate();
    }

    public void Update()
    {
        currentTime -= RealTime.deltaTime;
        if (tips.Count > 0 && currentTime <= 0)
        {
            Tip _tip = tips[0];
            ShowTip(_tip);
            // Reset after each tip, so three tips queued together appear on the next update, then
            // 0.5 and 1 second later.
            currentTime = intervalTime;
            tips.RemoveAt(0);
        }
    }

    private void ShowTip(Tip _tip)
    {
        // Also re-created after ClearTipImmediate, since a destroyed Unity object compares equal
        // to null.
        if (tipParent == null)
        {
            tipParent = NGUITools.AddChild(uiPrefab);
            tipParent.name = "TipParent";
        }

        GameObject labelCopy = null;
        float destroyTIme = 0;
        switch (_tip.moveType)
        {
            case MoveType.Pop:
                labelCopy = NGUITools.AddChild(tipParent, lbllevelTip);
                labelCopy.SetActive(true);
                labelCopy.transform.localPosition = lbllevelTip.transform.localPosition;

                float alphaTime = 0;
                TweenAlpha alpha = labelCopy.GetComponent<TweenAlpha>();
                if (alpha != null)
                {
                    alpha.PlayForward();
                    // A copy lives as long as its longest tween, including delay. For example, an
                    // alpha tween with 0.2 delay and 1 duration against a scale tween of 0.8 gives
                    // 1.2 seconds; with neither tween the lifetime is 0.
                    alphaTime = alpha.delay + alpha.duration;
                }

                float scaleTime = 0;
                TweenScale scale = labelCopy.GetComponent<TweenScale>();
                if (scale != null)
                {
                    scale.PlayForward();
                    scaleTime = scale.delay + scale.duration;
                }

                destroyTIme = Mathf.Max(alphaTime, scaleTime);
                break;
            case MoveType.FlyUp:
                destroyTIme = 1.5f;
                labelCopy = NGUITools.AddChild(tipParent, lblfadeTip);
                labelCopy.SetActive(true);
                labelCopy.transform.localPosition = lblfadeTip.transform.localPosition;

                labelCopy.ResetTween(true);
                labelCopy.BeginTween(true, true);

                float t1 = 0;
                float t2 = 0;
                TweenAlpha ins1 = labelCopy.GetComponent<TweenAlpha>();
                if (ins1 != null)
                {
                    t1 = ins1.delay + ins1.duration;
                }
                TweenPosition ins2 = labelCopy.GetComponent<TweenPosition>();
                if (ins2 != null)
                {
                    t2 = ins2.delay + ins2.duration;
                }
                destroyTIme = Mathf.Max(t1, t2);
                break;
        }

        // Every label under the copy, including inactive ones, gets the tip text; FlyUp tips are
        // also tinted green.
        UILabelEx[] labels = labelCopy.GetComponentsInChildren<UILabelEx>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            labels[i].text = _tip.content;
            if (_tip.moveType == MoveType.FlyUp)
            {
                labels[i].color = Color.green;
            }
        }

        UnityEngineExtends.Destroy(labelCopy, destroyTIme);
    }

    public void AddLabelTips(MoveType _type, params string[] _tips)
    {
        if (_tips == null || _tips.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < _tips.Length; ++i)
        {
            Tip tip = new Tip(_tips[i], _type);
            tips.Add(tip);
        }

        // Opens only when not already open; an open window keeps draining the queue through
        // Update.
        if (tips.Count > 0 && hasOpen == false)
        {
            DoOpen();
        }
    }

    public void ClearTipImmediate()
    {
        if (null != tipParent)
        {
            // Destroying the parent removes every copy still on screen at once, without waiting
            // for their timed destruction.
            UnityEngineExtends.DestroyImmediate(tipParent);
        }
        tips.Clear();
    }
}
