/*
 * Keeps reward entries and one BagItemGroup per entry in two parallel lists, and fills the groups
 * lazily. Init hands UpdateScrollView to the wrap grid; RefreshListView rebuilds the groups, sets
 * the grid's item count and resets its position, after which the grid calls UpdateScrollView as
 * each item object takes an entry. Init must run before RefreshListView, which uses wrapGrid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of items (bag entries, chest contents) in an endless scroll view; wrapCardList[i] is
/// the group of wrapData[i].
/// </summary>
public class WrapItemListViewer
{
    public UIPanel itemPanel;
    public UIScrollView scrollView;
    public UIWrapItem wrapGrid;

    public List<RewardStruct> wrapData = new List<RewardStruct>();
    public List<BagItemGroup> wrapCardList = new List<BagItemGroup>();

    public delegate void ItemGroupNotify(BagItemGroup _group, RewardStruct _item, int _index);
    public ItemGroupNotify ItemWrapOutEvent, ItemWrapEnterEvent, ItemClickEvent;

    public void Init(UIPanel _panel)
    {
        if (_panel == null)
        {
            Debug.LogError("列表panel不存在或查找层级错误");
            return;
        }
        itemPanel = _panel;
        wrapGrid = _panel.gameObject.GetComponentInChildrenFast<UIWrapItem>();
        scrollView = _panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        wrapGrid.updateItem = UpdateScrollView;
    }

    public void RefreshListView(List<RewardStruct> _itemData)
    {
        // The caller's list is stored as is, not copied, so its later changes reach wrapData but
        // get no groups until the next RefreshListView.
        wrapData = _itemData;
        wrapCardList = new List<BagItemGroup>();
        for (int i = 0; i < wrapData.Count; i++)
        {
            BagItemGroup group = new BagItemGroup();
            group.itemData = wrapData[i];
            wrapCardList.Add(group);
        }
        wrapGrid.allItemCount = wrapData.Count;
        wrapGrid.ResetPosition();
    }

    void UpdateScrollView(GameObject _item, int _oldIndex, int _curIndex)
    {
        // The grid can ask for indices past the data, such as when there are fewer entries than
        // pooled objects; those are skipped.
        if (_curIndex >= wrapData.Count) return;

        // The out event fires only when the object moves from one valid entry to a different one.
        if (ItemWrapOutEvent != null && _oldIndex != _curIndex && _oldIndex < wrapData.Count)
        {
            ItemWrapOutEvent(wrapCardList[_oldIndex], wrapData[_oldIndex], _oldIndex);
        }
        BagItemGroup group = wrapCardList[_curIndex];
        RewardStruct data = wrapData[_curIndex];
        group.InitGroup(_item);
        group.SetData(data);
        // The click handler captures this entry, so a click reports what the object shows now.
        EventDelegate.Set(group.groupButton.onClick, () => { ClickItem(data); });
        if (ItemWrapEnterEvent != null)
        {
            ItemWrapEnterEvent(group, data, _curIndex);
        }
    }

    public void ClickItem(RewardStruct _item)
    {
        int index = wrapData.IndexOf(_item);
        if (ItemClickEvent != null && index >= 0)
        {
            ItemClickEvent(wrapCardList[index], wrapData[index], index);
        }
    }

    /// <summary>
    /// The group that shows _item, or null when it is not on screen.
    /// </summary>
    public BagItemGroup GetItemGroup(RewardStruct _item)
    {
        int index = wrapData.IndexOf(_item);
        // The visible range is FirstItemIndex inclusive to LastItemIndex exclusive; a missing
        // entry gives index -1 and falls below it.
        if (index < wrapGrid.FirstItemIndex || index >= wrapGrid.LastItemIndex)
        {
            return null;
        }
        return wrapCardList[index];
    }
}
