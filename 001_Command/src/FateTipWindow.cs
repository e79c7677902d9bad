/*
 * Shows a queue of fate activation tips one at a time. AddTips enqueues a tip unless one with the
 * same name is already waiting, and opens the window if needed. OnOpen starts DequeueTip, which
 * plays the tween for the next tip and reschedules itself on the tween's finish; once the queue is
 * empty it closes the window. Closing drops any tips still queued.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

// 缘分激活提示窗口
public class FateTipWindow : BaseWindowWrapper<FateTipWindow>
{
    UITweener tween;
    UILabelEx fateName;
    UILabelEx fateDetail;

    /// <summary>
    /// 提示队列
    /// </summary>
    Queue<Tips> tips = new Queue<Tips>();

    public class Tips
    {
        public string name;
        public string detail;
        public Tips(string _name, string _detail)
        {
            name = _name;
            detail = _detail;
        }
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        tween = uiPrefab.GetChildControl<UITweener>("Container_FateTip");

        fateName = uiPrefab.GetChildControl<UILabelEx>("Container_FateTip/Lbl_FateName");

        fateDetail = uiPrefab.GetChildControl<UILabelEx>("Container_FateTip/Lbl_FateEffect");
    }


    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen ()
    {
        base.OnOpen();

        DequeueTip();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        tips.Clear();
    }

    /// <summary>
    /// 显示隐藏队列中的提示
    /// </summary>
    void DequeueTip()
    {
        if(tips.Count > 0)
        {
            var newTip = tips.Dequeue();
            fateName.text = newTip.name;
            fateDetail.text = newTip.detail;
            tween.ResetToBeginning();
            tween.PlayForward() ;
            // Added as one-shot, so each finish triggers exactly one more dequeue instead of
            // piling up callbacks.
            EventDelegate.Add(tween.onFinished, DequeueTip, true);
        }
        else
        {
            DoClose();
        }
    }

    /// <summary>
    /// 要显示的缘分
    /// </summary>
    public void AddTips(string _name , string _detail)
    {
        // Only tips still in the queue are checked. The tip on screen has already been dequeued,
        // so its name can be queued again.
        var existsTip = (from l in tips where l.name.Equals(_name) select l).FirstOrDefault();

        if(existsTip != null) return;

        var newItem = new Tips(_name, _detail);
        tips.Enqueue(newItem);

        if(!hasOpen)
        {
            DoOpen();
        }       
    }
}
