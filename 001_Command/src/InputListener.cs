/*
 * Turns whatever lies under the pointer into overridable callbacks every frame. Each frame it runs
 * OnTest and then, unless multiple touches are down, a stage is loading or NGUI's last hit was a
 * collider, raycasts against the interactive layers. It then calls OnClick_Ground or
 * OnClick_Object according to the hit object's layer.
 */
using UnityEngine;

// 新手引导相关样例

public class InputListener : MonoBehaviour
{
    /// <summary>
    /// 摄像机
    /// </summary>
    public Camera mainCamera;

    public InputListener()
    {
    }
    // Use this for initialization
    protected void Start()
    {
        // Falls back to Camera.main when no camera is assigned.
        if (null == mainCamera)
        {
            mainCamera = Camera.main;
        }
    }

    void Update()
    {
        OnTest();
        if (Input.touchCount > 1) return;

        if (Singleton<StageMgr>.Instance.isLoading) return;
        // Skipping when the UI camera hit something keeps UI clicks from reaching the scene.
        if (UICamera.lastHit.collider != null) return;
        Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, Layer.InteractiveLayerMask))
        {
            int layer = hitInfo.transform.gameObject.layer;

            if (layer == Layer.Ground)
            {
                OnClick_Ground(hitInfo.point);
                return;
            }
            else if (layer == Layer.MobLayer || layer == Layer.TeamMember)
            {
                OnClick_Object(hitInfo.transform.gameObject, hitInfo.point);
                return;
            }
        }

    }
    /// <summary>
    /// 测试/游戏用
    /// </summary>
    protected virtual void OnTest() { }
    protected virtual void OnClick_Ground(Vector3 _dest) { }
    protected virtual void OnClick_Object(GameObject _object, Vector3 _dest) { }

}
