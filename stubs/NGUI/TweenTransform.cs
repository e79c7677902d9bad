// Replacement for the NGUI interface library, written for this project: TweenTransform moves its
// GameObject from the place, rotation and scale of one transform to those of another.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform start = from != null ? from : transform;
        transform.position = start.position + (to.position - start.position) * factor;
        transform.rotation = Quaternion.Slerp(start.rotation, to.rotation, factor);
        transform.localScale = start.localScale + (to.localScale - start.localScale) * factor;
    }
}
