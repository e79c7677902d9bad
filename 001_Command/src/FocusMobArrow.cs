/*
 * Marker over an actor: CreateFocusArrow instantiates the triangle-mark UI prefab and attaches
 * this component, returning null if the prefab fails to load, and Init sets the actor to follow.
 */
using UnityEngine;

public class FocusMobArrow : FollowGameObject
{
    private const float ARROW_UP_OFFSET = 1.8f;

    public void Init(BaseObject _baseObj)
    {
        followObj = _baseObj.gameObject;
        // Actor height plus 1.8, e.g. 3.8 for an actor 2 tall.
        offset.y = _baseObj.actorView.GetHeight() + ARROW_UP_OFFSET;
    }

    public static FocusMobArrow CreateFocusArrow()
    {
        FocusMobArrow mb = null;
        GameObject resObj = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_TriangleMark", false, true);
        if (null != resObj)
        {
            GameObject ins = GameObject.Instantiate(resObj) as GameObject;
            mb = NGUITools.AddMissingComponent<FocusMobArrow>(ins);
        }
        return mb;
    }

    protected override void OnAwake()
    {

    }

    protected override void UpdateFollow()
    {
        base.UpdateFollow();
    }
}
