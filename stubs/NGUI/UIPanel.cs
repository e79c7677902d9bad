// Replacement for the NGUI interface library, written for this project: UIPanel, a group of widgets
// with a depth, an alpha and an optional clipped view region that scroll views move.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public delegate void OnClippingMoved(UIPanel panel);

    public float alpha = 1f;
    public int depth;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping;

    /// <summary>The view region in the panel's space: centre x, y and size z (width), w
    /// (height).</summary>
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);

    /// <summary>Called when a scroll moves the view region.</summary>
    public OnClippingMoved onClipMove;

    [SerializeField] private Vector2 mClipOffset;

    /// <summary>How far the view region has moved from baseClipRegion.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset == value) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public GameObject cachedGameObject { get { return gameObject; } }

    public Transform cachedTransform { get { return transform; } }

    public float width { get { return GetViewSize().x; } }

    /// <summary>The nearest panel at or above t, or null.</summary>
    public static UIPanel Find(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel panel = t.GetComponent<UIPanel>();
            if (panel != null) return panel;
        }
        return null;
    }

    /// <summary>The size of the view: the clip region when clipping, else the screen.</summary>
    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>The centre of the view region in the panel's space.</summary>
    internal Vector2 viewCenter
    {
        get { return new Vector2(baseClipRegion.x + mClipOffset.x, baseClipRegion.y + mClipOffset.y); }
    }

    /// <summary>Whether a world position lies inside the view region; always so without
    /// clipping.</summary>
    public bool IsVisible(Vector3 worldPos)
    {
        if (clipping == UIDrawCall.Clipping.None) return true;
        Vector3 p = transform.InverseTransformPoint(worldPos);
        Vector2 c = viewCenter;
        return Mathf.Abs(p.x - c.x) <= baseClipRegion.z * 0.5f && Mathf.Abs(p.y - c.y) <= baseClipRegion.w * 0.5f;
    }

    public void RemoveWidget(UIWidget widget)
    {
        if (widget != null && widget.panel == this) widget.panel = null;
    }
}
