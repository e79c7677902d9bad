using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An endless list: a few item objects (the children of this object) show allItemCount entries.
/// Each child shows the entry FirstItemIndex + its slot; when the list scrolls, the children are
/// rebound and updateItem(item, oldIndex, curIndex) fills each with its new entry.
/// </summary>
public class UIWrapItem : MonoBehaviour
{
    public delegate void OnUpdateItem(GameObject _item, int _oldIndex, int _curIndex);

    public OnUpdateItem updateItem;
    public int allItemCount;
    /// <summary>Distance between two entries along the list.</summary>
    public int itemSize = 100;
    public bool horizontal = false;

    private readonly List<Transform> items = new List<Transform>();
    private readonly List<int> itemIndex = new List<int>();
    private UIPanel panel;
    private Vector3 startPanelPos;

    public int FirstItemIndex { get; private set; }

    /// <summary>One past the last entry shown.</summary>
    public int LastItemIndex
    {
        get { return Mathf.Min(FirstItemIndex + items.Count, allItemCount); }
    }

    private void CollectItems()
    {
        items.Clear();
        itemIndex.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            items.Add(transform.GetChild(i));
            itemIndex.Add(i);
        }
        panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel != null)
        {
            startPanelPos = panel.transform.localPosition;
        }
    }

    /// <summary>
    /// Back to the top of the list, every child rebound to its entry.
    /// </summary>
    public void ResetPosition()
    {
        CollectItems();
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
        ShowFrom(0, true);
    }

    /// <summary>
    /// Shows the entries from _first on.
    /// </summary>
    public void ShowFrom(int _first, bool _force = false)
    {
        _first = Mathf.Max(0, Mathf.Min(_first, allItemCount - items.Count));
        if (_first == FirstItemIndex && !_force)
        {
            return;
        }
        FirstItemIndex = _first;
        for (int i = 0; i < items.Count; i++)
        {
            int cur = _first + i;
            Transform item = items[i];
            bool show = cur < allItemCount;
            item.gameObject.SetActive(show);
            item.localPosition = horizontal ? new Vector3(cur * itemSize, 0f, 0f) : new Vector3(0f, -cur * itemSize, 0f);
            if (show && updateItem != null)
            {
                updateItem(item.gameObject, itemIndex[i], cur);
            }
            itemIndex[i] = cur;
        }
    }

    void LateUpdate()
    {
        if (panel == null || items.Count == 0)
        {
            return;
        }
        // The scroll view moves the panel; how far it moved says which entry is first.
        Vector3 moved = panel.transform.localPosition - startPanelPos;
        float distance = horizontal ? -moved.x : moved.y;
        ShowFrom(Mathf.FloorToInt(distance / itemSize));
    }
}
