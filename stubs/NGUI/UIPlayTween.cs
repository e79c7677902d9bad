// Replacement for the NGUI interface library, written for this project: UIPlayTween plays the tweens
// of a target (of one tween group) when its trigger comes or when asked, and runs onFinished once
// they have all finished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    /// <summary>The GameObject whose tweens play; this one when unset.</summary>
    public GameObject tweenTarget;
    public int tweenGroup;
    public Trigger trigger = Trigger.OnClick;
    public Direction playDirection = Direction.Forward;
    public bool resetOnPlay;
    public bool includeChildren;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private int mActive;
    private Direction mLastDirection;

    /// <summary>
    /// Only the OnClick and OnPress triggers are answered here, unlike NGUI's UIPlayTween, which
    /// also plays on hover, select, toggle, double-click and drag-over triggers.
    /// </summary>
    protected void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Play(true);
    }

    protected void OnPress(bool pressed)
    {
        if (!enabled) return;
        if (trigger == Trigger.OnPress) Play(pressed);
        else if (trigger == (pressed ? Trigger.OnPressTrue : Trigger.OnPressFalse)) Play(true);
    }

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeInHierarchy)
        {
            if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
            NGUITools.SetActive(go, true);
        }
        Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);
        mLastDirection = dir;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
        mActive = 0;
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup != tweenGroup) continue;
            ++mActive;
            if (dir == Direction.Toggle)
            {
                tw.Toggle();
            }
            else
            {
                tw.Play(dir == Direction.Forward);
                if (resetOnPlay) tw.ResetToBeginning();
            }
            EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
        }
    }

    private void OnTweenFinished()
    {
        if (--mActive > 0) return;
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (disableWhenFinished != DisableCondition.DoNotDisable && (int)disableWhenFinished == (int)mLastDirection)
        {
            NGUITools.SetActive(go, false);
        }
        EventDelegate.Execute(onFinished);
    }
}
