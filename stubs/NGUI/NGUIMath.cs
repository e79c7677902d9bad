// Replacement for the NGUI interface library, written for this project: NGUIMath, pivot
// offsets, spring interpolation and the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>The pivot as a fraction of the widget's size: x 0 left to 1 right, y 0 bottom to 1
    /// top.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pivot)
    {
        Vector2 v = new Vector2(0.5f, 0.5f);
        if (pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.BottomLeft) v.x = 0f;
        else if (pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight) v.y = 1f;
        else if (pivot == UIWidget.Pivot.BottomLeft || pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomRight) v.y = 0f;
        return v;
    }

    /// <summary>The pivot nearest to an offset given as GetPivotOffset gives it.</summary>
    public static UIWidget.Pivot GetPivot(Vector2 offset)
    {
        int column = offset.x < 1f / 3f ? 0 : (offset.x > 2f / 3f ? 2 : 1);
        int row = offset.y > 2f / 3f ? 0 : (offset.y < 1f / 3f ? 2 : 1);
        return (UIWidget.Pivot)(row * 3 + column);
    }

    /// <summary>Moves from toward to as a spring of the given strength does in deltaTime
    /// seconds.</summary>
    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        return from + (to - from) * SpringFactor(strength, deltaTime);
    }

    internal static float SpringFactor(float strength, float deltaTime)
    {
        if (deltaTime <= 0f) return 0f;
        return 1f - (float)System.Math.Exp(-strength * deltaTime);
    }

    /// <summary>Bounds of the active widgets under content (itself included), in the local space of
    /// content.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform content)
    {
        return CalculateBounds(content, content);
    }

    /// <summary>Bounds of the active widgets under content (itself included), in world space.</summary>
    public static Bounds CalculateAbsoluteWidgetBounds(Transform content)
    {
        return CalculateBounds(null, content);
    }

    private static Bounds CalculateBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
        if (content == null) return bounds;
        foreach (UIWidget widget in content.GetComponentsInChildren<UIWidget>(false))
        {
            if (!widget.enabled) continue;
            foreach (Vector3 corner in widget.worldCorners)
            {
                Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(corner) : corner;
                if (!any)
                {
                    bounds = new Bounds(p, Vector3.zero);
                    any = true;
                }
                else
                {
                    bounds.Encapsulate(p);
                }
            }
        }
        return bounds;
    }
}
