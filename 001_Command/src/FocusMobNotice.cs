/*
 * Marker over an actor built from an exclamation-mark UI prefab, with null returned if loading
 * fails; Init sets the actor and height offset, and Hide deactivates the widget, which also
 * happens from OnDestroy.
 */
using UnityEngine;

public class FocusMobNotice : FollowGameObject                                              
{
    private const float IMAGE_OFFSET_HEIGHT = 1.15f;

    public static FocusMobNotice CreateFocusNotice()
    {
        FocusMobNotice mb = null;
        GameObject resObj = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_ExclamationMark" , false , true);
        if (null != resObj)
        {
            GameObject ins = GameObject.Instantiate(resObj) as GameObject;
            mb = NGUITools.AddMissingComponent<FocusMobNotice>(ins);
        }
        return mb;
    }

    public void Init(BaseObject _baseObj)
    {
        followObj = _baseObj.gameObject;
        // Actor height plus 1.15, e.g. 2.65 for an actor 1.5 tall.
        offset.y = _baseObj.actorView.GetHeight() + IMAGE_OFFSET_HEIGHT;
    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    protected override void OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        Hide();
    }

    protected override void UpdateFollow()
    {
        base.UpdateFollow();
    }
}
