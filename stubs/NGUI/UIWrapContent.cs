// Replacement for the NGUI interface library, written for this project: UIWrapContent keeps a few
// rows cycling through its scroll view. A row that scrolls out past one end moves to the other end
// and updateItem refills it.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int index);

    public int itemSize = 100;

    public OnInitializeItem updateItem;

    private UIPanel mPanel;
    private bool mHorizontal;

    protected void Start()
    {
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        UIScrollView sv = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
        mHorizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            if (updateItem != null) updateItem(t.gameObject, i);
        }
    }

    protected void Update()
    {
        if (mPanel == null) return;
        int count = transform.childCount;
        float extents = itemSize * count * 0.5f;
        Vector2 center = mPanel.viewCenter;
        for (int i = 0; i < count; i++)
        {
            Transform t = transform.GetChild(i);
            Vector3 local = mPanel.cachedTransform.InverseTransformPoint(t.position);
            float distance = mHorizontal ? local.x - center.x : local.y - center.y;
            float shift = distance > extents ? -extents * 2f : (distance < -extents ? extents * 2f : 0f);
            if (shift == 0f) continue;
            Vector3 p = t.localPosition;
            if (mHorizontal) p.x += shift; else p.y += shift;
            t.localPosition = p;
            if (updateItem != null) updateItem(t.gameObject, Mathf.RoundToInt((mHorizontal ? p.x : -p.y) / itemSize));
        }
    }
}
