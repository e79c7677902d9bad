/*
 * Plays a numeric countdown as popping labels. OpenWindow sets the starting count and opens the
 * window. Each second, UpdateInSecond queues a "CD<n>" tip and decrements the count. Update takes
 * one queued tip once currentTime has run down and spawns a label clone whose tweens play before a
 * timer destroys it. When such a timer fires with the count at zero, the window closes, and
 * OnClose clears queued tips and destroys any remaining clones.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountdownWindow : BaseWindowWrapper<CountdownWindow>
{
    public enum TipType
    {
        Pop
    }

    public class Tip
    {
        public string content;
        public TipType moveType;

        public Tip(string _content, TipType _moveType)
        {
            this.content = _content;
            this.moveType = _moveType;
        }
    }

    private int count;
    private GameObject tipParent;
    private GameObject lblTipTmp;
    private List<Tip> tips = new List<Tip>();
    private float intervalTime;
    private float currentTime;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        sortWindow = false;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        tipParent = uiPrefab.GetChildControl<Transform>("TipParent").gameObject;
        lblTipTmp = uiPrefab.GetChildControl<Transform>("Lbl_Countdown").gameObject;
        lblTipTmp.gameObject.SetActive(false);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(WindowManager.Instance.onUpdate, new EventDelegate.Callback(Update));
        Launch.TimerInSecond += UpdateInSecond;
    }

    protected override void  OnOpen()
    {
        base.OnOpen();
        Depth = 1;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, new EventDelegate.Callback(Update));
        Launch.TimerInSecond -= UpdateInSecond;
    }

    protected override void OnClose()
    {
        base.OnClose();
        tips.Clear();

        for(int i = 0; i < tipParent.transform.childCount; ++i)
        {
            tipParent.transform.GetChild(i).Destroy();
        }
    }

    public void Update()
    {
        currentTime -= RealTime.deltaTime;
        if(tips.Count > 0 && currentTime <= 0)
        {
            Tip tip = tips[0];
            ShowTip(tip);
            currentTime = intervalTime;
            tips.RemoveAt(0);
        }
    }

    /// <summary>
    /// Counts of zero or less are ignored; a call while the window is already open only resets the
    /// count.
    /// </summary>
    public void OpenWindow(int _count)
    {
        if (_count <= 0)
        {
            return;
        }
        count = _count;
        if(!hasOpen)
        {
            Open();
        }
    }

    /// <summary>
    /// Starting at 3, three ticks queue CD3, CD2 and CD1, and the count then stays at 0. Counts
    /// above 5 log an error and queue nothing, without decrementing.
    /// </summary>
    private void UpdateInSecond()
    {
        if(count <= 0)
        {
            return;
        }
        else if(count > 5)
        {
            Debug.LogError("配置错误,当前显示只支持最大值到5,没有多余的图片字");
            return;
        }

        string tipStr = string.Format("CD{0}", count);

        AddTips(new Tip(tipStr, TipType.Pop));
        --count;
    }

    void AddTips(params Tip[] _tips)
    {
        if(_tips == null || _tips.Length <= 0)
        {
            return;
        }

        for(int i = 0; i < _tips.Length; ++i)
        {
            tips.Add(_tips[i]);
        }
    }

    /// <summary>
    /// The destroy delay is the longer tween length (delay plus duration); with neither tween
    /// present it is 0. The text is set on every UILabelEx in the clone, including inactive ones.
    /// The timer name uses the count at the moment the tip is shown.
    /// </summary>
    void ShowTip(Tip _tip)
    {
        GameObject temp = null;
        float destroytime = 0;

        switch (_tip.moveType)
        {
            case TipType.Pop:
                {
                    temp = NGUITools.AddChild(tipParent, lblTipTmp);
                    temp.SetActive(true);
                    temp.transform.localPosition = lblTipTmp.transform.localPosition;

                    float alphaTime = 0f;
                    float sizeTime = 0f;


                    TweenAlpha tweenAlpha = temp.GetComponent<TweenAlpha>();
                    if (tweenAlpha != null)
                    {
                        tweenAlpha.PlayForward();
                        alphaTime = tweenAlpha.delay + tweenAlpha.duration;
                    }

                    TweenScale tweenScaleVal = temp.GetComponent<TweenScale>();
                    if (tweenScaleVal != null)
                    {
                        tweenScaleVal.PlayForward();
                        sizeTime = tweenScaleVal.delay + tweenScaleVal.duration;
                    }

                    destroytime = Mathf.Max(alphaTime, sizeTime);
                }
                break;
            default:
                {
                }
                break;
        }

        UILabelEx[] lblColor = temp.GetComponentsInChildren<UILabelEx>(true);
        for (int i = 0; i < lblColor.Length; i++)
        {
            lblColor[i].text = _tip.content;
        }

        //销毁提示
        TimerCallBack.StartTimer("CountDownTipDEstroy_" + count, destroytime, new EventDelegate.Callback(() =>
        {
            // The window closes from the timer of a tip that finishes after the count has reached
            // zero.
            temp.DestroyImmediate();
            if (count == 0)
            {
                Close();
            }
        }));
    }

}
