/*
 * Animates a bag item icon flying between two world positions. InitGroup disables the tween and
 * hooks Hide to its finish. MoveTo shows the element and replays the tween from its start, so the
 * icon hides itself when it lands.
 */
using UnityEngine;

public class FlyItemGroup : BagItemGroup
{
    private TweenPosition tweenPosition;

    public override void  InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        tweenPosition = _parent.GetComponent<TweenPosition>();
        tweenPosition.enabled = false;

        EventDelegate.Set(tweenPosition.onFinished, Hide);
	}

	public void MoveTo(Vector3 fromPos, Vector3 toPos)
    {
        tweenPosition.worldSpace = true;
        tweenPosition.from = fromPos;
        tweenPosition.to = toPos;

        parent.gameObject.SetActive(true);

        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
	}

    public void Hide()
    {
        parent.gameObject.SetActive(false);
    }
}
