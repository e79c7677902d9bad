using UnityEngine;

/// <summary>
/// Tweens the local Euler angles from one value to another, turning the long way for a target such
/// as (0, 0, -360) that a rotation tween would see as no turn at all.
/// </summary>
public class TweenEuler : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localEulerAngles = from * (1f - factor) + to * factor;
    }

    public static TweenEuler Begin(GameObject go, float duration, Vector3 euler)
    {
        TweenEuler comp = UITweener.Begin<TweenEuler>(go, duration);
        comp.from = comp.transform.localEulerAngles;
        comp.to = euler;
        return comp;
    }
}
