// Replacement for the NGUI interface library, written for this project: UIScrollView moves the
// content of its panel under the panel's view region. Its position along an axis is a value from
// 0 (start of the content in view) to 1 (end of the content in view), which its scroll bar shows.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;

    [SerializeField] private UIProgressBar mVerticalScrollBar;
    private UIPanel mPanel;

    public UIProgressBar verticalScrollBar
    {
        get { return mVerticalScrollBar; }
        set
        {
            if (mVerticalScrollBar != null) EventDelegate.Remove(mVerticalScrollBar.onChange, UpdatePosition);
            mVerticalScrollBar = value;
            if (value != null) EventDelegate.Add(value.onChange, UpdatePosition);
        }
    }

    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    private UIPanel panel
    {
        get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; }
    }

    /// <summary>Moves the content by relative, and the view region the other way, so the view
    /// shows another part of the content.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
    }

    /// <summary>Brings the start of the content into view.</summary>
    public void ResetPosition()
    {
        MoveTo(0f, 0f);
        UpdateScrollbars(false);
    }

    /// <summary>Moves the content to the place its scroll bar shows.</summary>
    public void UpdatePosition()
    {
        if (mVerticalScrollBar != null) MoveTo(null, mVerticalScrollBar.value);
    }

    /// <summary>Sets the scroll bar to the place the content is at.</summary>
    public void UpdateScrollbars(bool recalculateBounds)
    {
        if (mVerticalScrollBar == null || panel == null || !canMoveVertically) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
        float view = panel.GetViewSize().y;
        float overflow = b.size.y - view;
        if (overflow <= 0f) return;
        float top = panel.viewCenter.y + view * 0.5f;
        EventDelegate.Remove(mVerticalScrollBar.onChange, UpdatePosition);
        mVerticalScrollBar.value = (b.max.y - top) / overflow;
        EventDelegate.Add(mVerticalScrollBar.onChange, UpdatePosition);
    }

    /// <summary>A press stops a drag; there is no drag momentum here to stop.</summary>
    public void Press(bool pressed)
    {
    }

    /// <summary>Moves the view region over the content to the given place on each axis that the
    /// scroll view moves along (null leaves an axis as it is).</summary>
    private void MoveTo(float? x, float? y)
    {
        if (panel == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
        if (b.size == Vector3.zero) return;
        Vector2 view = panel.GetViewSize();
        Vector2 center = panel.viewCenter;
        Vector3 move = Vector3.zero;
        if (x.HasValue && canMoveHorizontally)
        {
            float target = b.min.x + view.x * 0.5f + x.Value * Mathf.Max(0f, b.size.x - view.x);
            move.x = center.x - target;
        }
        if (y.HasValue && canMoveVertically)
        {
            float target = b.max.y - view.y * 0.5f - y.Value * Mathf.Max(0f, b.size.y - view.y);
            move.y = center.y - target;
        }
        if (move != Vector3.zero) MoveRelative(move);
    }
}
