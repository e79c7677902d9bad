// Replacement for the NGUI interface library, written for this project: UIWidget, the base of
// every drawn element. It keeps its size, depth, colour and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] private Color mColor = Color.white;
    [SerializeField] private Pivot mPivot = Pivot.Center;
    [SerializeField] private int mWidth = 100;
    [SerializeField] private int mHeight = 100;
    [SerializeField] private int mDepth;
    private UIPanel mPanel;

    public Color color { get { return mColor; } set { mColor = value; } }

    public float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public int width { get { return mWidth; } set { mWidth = value; } }

    public int height { get { return mHeight; } set { mHeight = value; } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    /// <summary>The panel that holds the widget: the nearest UIPanel at or above it.</summary>
    public UIPanel panel
    {
        get { if (mPanel == null) CreatePanel(); return mPanel; }
        set { mPanel = value; }
    }

    /// <summary>The nearest widget or panel above this one.</summary>
    public Component parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Component c = t.GetComponent<UIWidget>();
                if (c == null) c = t.GetComponent<UIPanel>();
                if (c != null) return c;
            }
            return null;
        }
    }

    /// <summary>The four corners in world space: bottom-left, top-left, top-right,
    /// bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth, y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    public UIPanel CreatePanel()
    {
        if (mPanel == null) mPanel = UIPanel.Find(transform);
        return mPanel;
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = w;
        mHeight = h;
    }

    /// <summary>Anchors are not modelled: the widget keeps the size and place it has.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
    }

    /// <summary>There is no art to take a size from: the widget keeps its size.</summary>
    public virtual void MakePixelPerfect()
    {
    }

    /// <summary>Size and corners are worked out when asked for, so there is nothing to
    /// refresh.</summary>
    public virtual void Update()
    {
    }
}
