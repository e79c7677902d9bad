using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its children out in a row, itemSize apart, and with NeedLoop set wraps a child that
/// scrolls out past one end round to the other end, reporting the move through onUpdateItem so
/// that the owner can give it new data. onPanelClipMove runs on every move of the panel.
/// </summary>
public class UICustomWrapContent : MonoBehaviour
{
    public enum MoveDirection
    {
        None,
        Left,
        Right,
    }

    public class ItemMoveUpdateData
    {
        public MoveDirection dir;
        /// <summary>The child's slot in name order.</summary>
        public int Idx;
        public GameObject item;
    }

    public delegate void OnPanelClipMove(UIPanel _panel);
    public delegate void OnUpdateItem(ItemMoveUpdateData _data);

    public int itemSize = 200;
    public bool NeedLoop = false;
    public OnPanelClipMove onPanelClipMove;
    public OnUpdateItem onUpdateItem;

    private readonly List<Transform> children = new List<Transform>();
    private UIPanel panel;

    /// <summary>
    /// Orders the children by name and lays them out from x = 0.
    /// </summary>
    public void SortAlphabetically()
    {
        children.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            children.Add(transform.GetChild(i));
        }
        children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++)
        {
            children[i].localPosition = new Vector3(i * itemSize, 0f, 0f);
        }
    }

    /// <summary>
    /// Follows the panel's moves from the start, as NGUI's wrap content does: a short list that
    /// never loops still reports each move.
    /// </summary>
    void Start()
    {
        AddClipMoveEvent();
    }

    /// <summary>
    /// Starts following the panel's moves.
    /// </summary>
    public void AddClipMoveEvent()
    {
        panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel != null)
        {
            panel.onClipMove = OnMove;
        }
    }

    private void OnMove(UIPanel _panel)
    {
        if (NeedLoop)
        {
            WrapContent(_panel);
        }
        if (onPanelClipMove != null)
        {
            onPanelClipMove(_panel);
        }
    }

    private void WrapContent(UIPanel _panel)
    {
        int count = children.Count;
        if (count == 0)
        {
            return;
        }
        float extents = itemSize * count * 0.5f;
        // The visible centre, in this object's space.
        float center = _panel.clipOffset.x - transform.localPosition.x + (count - 1) * itemSize * 0.5f;
        for (int i = 0; i < count; i++)
        {
            Transform child = children[i];
            float distance = child.localPosition.x - center;
            MoveDirection dir = MoveDirection.None;
            if (distance < -extents)
            {
                child.localPosition += new Vector3(extents * 2f, 0f, 0f);
                dir = MoveDirection.Left;
            }
            else if (distance > extents)
            {
                child.localPosition -= new Vector3(extents * 2f, 0f, 0f);
                dir = MoveDirection.Right;
            }
            if (dir != MoveDirection.None && onUpdateItem != null)
            {
                ItemMoveUpdateData data = new ItemMoveUpdateData();
                data.dir = dir;
                data.Idx = i;
                data.item = child.gameObject;
                onUpdateItem(data);
            }
        }
    }
}
