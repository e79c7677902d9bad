// Replacement for the NGUI interface library, written for this project: UITweener, the base of the
// tweens. An enabled tween waits its delay, then moves its factor from 0 to 1 (forward) or 1 to 0
// (reverse) over its duration, applies the eased factor each frame and, at the end, disables
// itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }

    public Method method;

    /// <summary>Reshapes the eased factor when set.</summary>
    public AnimationCurve animationCurve;

    /// <summary>Whether the tween runs on RealTime (the default) rather than scaled time.</summary>
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;

    /// <summary>Lets a UIPlayTween pick the tweens it plays.</summary>
    public int tweenGroup;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private int mDirection = 1;
    private bool mStarted;
    private float mStartTime;

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>Plays the other way from where the tween stands.</summary>
    public void Toggle()
    {
        mDirection = -mDirection;
        enabled = true;
    }

    /// <summary>Goes back to the start of the current direction and waits the delay again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    /// <summary>Applies the tween at the given factor.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        if (method == Method.EaseInOut) f = f - Mathf.Sin(f * 2f * Mathf.PI) / (2f * Mathf.PI);
        if (animationCurve != null) f = animationCurve.Evaluate(f);
        OnUpdate(f, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    protected void Update()
    {
        float now = ignoreTimeScale ? RealTime.time : Time.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = now + delay;
        }
        if (now < mStartTime) return;
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
        bool finished = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, finished);
        if (finished)
        {
            enabled = false;
            mStarted = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>The tween of type T on go, added when missing, set to play forward from the start
    /// over duration seconds.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = NGUITools.AddMissingComponent<T>(go);
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = 1;
        comp.enabled = true;
        return comp;
    }
}
