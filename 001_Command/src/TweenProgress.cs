/*
 * Begin takes the bar's current value as the start, and each tween step sets the bar to the
 * straight blend from * (1 - factor) + to * factor.
 */
using UnityEngine;

/// <summary>
/// Tweens the value of the progress bar on the same object.
/// </summary>
public class TweenProgress : UITweener
{
    public float from;
    public float to;

    private UIProgressBar bar;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (bar == null)
        {
            bar = GetComponent<UIProgressBar>();
        }
        // With from 0.2, to 1 and factor 0.25, the bar shows 0.2 * 0.75 + 1 * 0.25 = 0.4.
        bar.value = from * (1f - factor) + to * factor;
    }

    public static TweenProgress Begin(GameObject go, float duration, float value)
    {
        TweenProgress comp = UITweener.Begin<TweenProgress>(go, duration);
        comp.from = go.GetComponent<UIProgressBar>().value;
        comp.to = value;
        return comp;
    }
}
