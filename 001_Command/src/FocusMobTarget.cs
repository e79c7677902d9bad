/*
 * Marker over an actor, created from the Prefab_Converge UI prefab with this component attached,
 * or null if the prefab fails to load.
 */
using UnityEngine;

public class FocusMobTarget : FollowGameObject
{
    private const float OFFSET_HEIGHT = 1.35f;

    public static FocusMobTarget CreateFocusObject()
    {
        FocusMobTarget mb = null;
        GameObject resObj = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Converge", false, true);
        if (null != resObj)
        {
            GameObject ins = GameObject.Instantiate(resObj) as GameObject;
            mb = NGUITools.AddMissingComponent<FocusMobTarget>(ins);
        }
        return mb;
    }

    public void Init(BaseObject _baseObj)
    {
        followObj = _baseObj.gameObject;
    }

    protected override void OnAwake()
    {
        // The 1.35 lift is added once on Awake and Init leaves the offset alone, so unlike the
        // other markers its height does not depend on the actor's height.
        offset.y += OFFSET_HEIGHT;
    }

    protected override void OnDestroy()
    {
    }

    protected override void UpdateFollow()
    {
        base.UpdateFollow();
    }
}
