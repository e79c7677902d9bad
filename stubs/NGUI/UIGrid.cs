// Replacement for the NGUI interface library, written for this project: UIGrid places its active
// children in cells of a fixed size, row by row (or column by column), when asked to.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical }

    public enum Sorting { None, Alphabetic }

    public Arrangement arrangement;
    public Sorting sorting;

    /// <summary>Cells per row (per column when vertical); 0 for one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Whether children glide to their cells rather than jump.</summary>
    public bool animateSmoothly;
    public bool hideInactive = true;

    /// <summary>Set to lay the children out at the next frame.</summary>
    public bool repositionNow;

    public OnReposition onReposition;

    /// <summary>The children the grid places, in placing order.</summary>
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
            return list;
        }
    }

    public void Reposition()
    {
        repositionNow = false;
        int x = 0, y = 0;
        foreach (Transform t in children)
        {
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, t.localPosition.z);
            if (animateSmoothly) SpringPosition.Begin(t.gameObject, pos, 15f);
            else t.localPosition = pos;
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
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
