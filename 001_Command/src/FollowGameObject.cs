/*
 * Base for UI widgets pinned over a scene object: each frame it maps the followed object's world
 * position plus offset into NGUI space and then adds localOffset, with OnAwake, UpdateFollow and
 * OnDestroy as subclass hooks.
 */
using UnityEngine;

public class FollowGameObject : MonoBehaviour
{
    protected GameObject followObj;
    protected Vector3 offset = new Vector3();
    protected Vector3 localOffset = new Vector3();

    void Awake()
    {
        OnAwake();
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the followed object has already moved this frame.
    /// </summary>
    void LateUpdate()
    {
        UpdateFollow();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void UpdateFollow()
    {
        if (null == followObj) return;

        transform.position = UI3DWidgetManager.WorldToNgui(followObj.transform.position + offset);
        this.transform.localPosition += localOffset;
    }

    protected virtual void OnDestroy()
    { 
    }
}
