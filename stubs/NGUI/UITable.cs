// Replacement for the NGUI interface library, written for this project: UITable places its active
// children one after another, each taking the room its widgets need, in rows of a number of
// columns (one column when 0), from the top left down.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Sorting { None, Alphabetic, Custom }

    public int columns;
    public Sorting sorting;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;

    /// <summary>The order for Custom sorting.</summary>
    public System.Comparison<Transform> onCustomSort;

    /// <summary>Set to lay the children out at the next frame.</summary>
    public bool repositionNow;

    public OnReposition onReposition;

    /// <summary>The children the table places, in placing order.</summary>
    public List<Transform> children
    {
        get
        {
            List<Transform> list = new List<Transform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform t = transform.GetChild(i);
                if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
            }
            if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
            return list;
        }
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = children;
        int cols = columns > 0 ? columns : 1;
        Bounds[] bounds = new Bounds[list.Count];
        float[] colWidth = new float[cols];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
        }
        float y = 0f;
        for (int row = 0; row * cols < list.Count; row++)
        {
            float x = 0f, rowHeight = 0f;
            for (int c = 0; c < cols && row * cols + c < list.Count; c++)
            {
                int i = row * cols + c;
                Transform t = list[i];
                Bounds b = bounds[i];
                t.localPosition = new Vector3(x + padding.x - b.min.x, -y - padding.y - b.max.y, t.localPosition.z);
                x += colWidth[c] + padding.x * 2f;
                rowHeight = Mathf.Max(rowHeight, b.size.y);
            }
            y += rowHeight + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }

    protected void Start()
    {
        Reposition();
    }

    protected void Update()
    {
        if (repositionNow) Reposition();
    }
}
