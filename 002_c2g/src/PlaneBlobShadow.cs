/*
 * Keeps a flat shadow under a target by copying the pivot's x and z each frame while holding its
 * own height; SetSize sets its local scale.
 */
using UnityEngine;

public class PlaneBlobShadow : MonoBehaviour
{
    Transform pivot = null;

    void Start()
    {

    }

    void Update()
    {
        if (pivot != null)
        {
            transform.position = new Vector3(pivot.position.x, transform.position.y, pivot.position.z);
        }
    }

    /// <summary>
    /// 设置目标点
    /// </summary>
    /// <param name="_pivot"></param>
    public void SetPivot(Transform _pivot)
    {
        this.pivot = _pivot;
    }

    public void SetSize(Vector3 _size)
    {
        transform.localScale = _size;
    }
}
