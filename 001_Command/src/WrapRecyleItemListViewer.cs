/*
 * Lists recyclable cards, equips, chips and runes in an endless scroll view, with one T group per
 * entry kept in parallel lists. Init hands UpdateScrollView to the wrap grid; RefreshListView
 * builds wrapData through LoadData from recyleType and ViewType, rebuilds the groups, resets the
 * grid and then runs RefreshCallback. The grid then fills groups as item objects take entries.
 * recyleType should be set before ViewType, because the ViewType setter reloads at once when the
 * grid is known.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item list of the recycle screens in an endless scroll view. recyleType and ViewType pick
/// what is listed (cards or equips that can be melted, sold, rebirthed; runes or equips that can
/// be merged); setting ViewType reloads the list and tells onViewTypeChanged. RefreshCallback runs
/// after each reload.
/// </summary>
public class WrapRecyleItemListViewer<T> where T : RecyleItemBase, new()
{
    /// <summary>
    /// Static, so one event is shared by every viewer of the same T, and it fires on any of them
    /// changing ViewType.
    /// </summary>
    public static event Action onViewTypeChanged;

    public UIPanel itemListPanel;
    public UIScrollView scrollView;
    public UIWrapItem wrapGrid;
    public Recyle_Type recyleType = Recyle_Type.None;

    public List<RecyleItemData> wrapData = new List<RecyleItemData>();
    public List<T> wrapItemList = new List<T>();
    public List<EventDelegate> RefreshCallback = new List<EventDelegate>();

    public delegate void ItemGroupNotify(T _group, RecyleItemData _item, int _index);
    public ItemGroupNotify ItemWrapOutEvent, ItemWrapEnterEvent, ItemClickEvent;

    private Recyle_ViewType viewType = Recyle_ViewType.None;

    public Recyle_ViewType ViewType
    {
        get { return viewType; }
        // Before Init has found a grid, setting the view only stores it; onViewTypeChanged is
        // raised either way, even if the value did not change.
        set
        {
            viewType = value;
            if (wrapGrid != null)
            {
                RefreshListView();
            }
            if (onViewTypeChanged != null)
            {
                onViewTypeChanged();
            }
        }
    }

    public void Init(UIPanel _panel)
    {
        if (_panel == null)
        {
            Debug.LogError("列表panel不存在或查找层级错误");
            return;
        }
        itemListPanel = _panel;
        wrapGrid = _panel.gameObject.GetComponentInChildrenFast<UIWrapItem>();
        scrollView = _panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        wrapGrid.updateItem = UpdateScrollView;
    }

    private static void AddCards(List<RecyleItemData> _list, List<CardInfo> _cards)
    {
        foreach (CardInfo card in _cards)
        {
            // Each card or equip enters with a count of 1 and its sId as key; stacked items use
            // their ItemID.
            _list.Add(new RecyleItemData(Recyle_ItemType.Card, new RewardStruct(card, 1), card.sId));
        }
    }

    private static void AddEquips(List<RecyleItemData> _list, List<EquipInfo> _equips)
    {
        foreach (EquipInfo equip in _equips)
        {
            _list.Add(new RecyleItemData(Recyle_ItemType.Equip, new RewardStruct(equip, 1), equip.sId));
        }
    }

    private static void AddItems(List<RecyleItemData> _list, Recyle_ItemType _type, List<RewardStruct> _items)
    {
        foreach (RewardStruct item in _items)
        {
            _list.Add(new RecyleItemData(_type, item, item.ItemID));
        }
    }

    private List<RecyleItemData> LoadData()
    {
        List<RecyleItemData> list = new List<RecyleItemData>();
        CardListMgr cards = Singleton<CardListMgr>.Instance;
        ItemMgr items = Singleton<ItemMgr>.Instance;
        // CardAndEqup sets both flags: for Melt it lists cards, card chips, equips and equip
        // chips, in that order.
        bool card = viewType == Recyle_ViewType.Card || viewType == Recyle_ViewType.CardAndEqup;
        bool equip = viewType == Recyle_ViewType.Equip || viewType == Recyle_ViewType.CardAndEqup;
        switch (recyleType)
        {
            case Recyle_Type.Melt:
                if (card)
                {
                    AddCards(list, cards.GetCanMeltCardList());
                    AddItems(list, Recyle_ItemType.CardChip, items.GetCanMeltCardChipList());
                }
                if (equip)
                {
                    AddEquips(list, items.GetCanMeltEquipList());
                    AddItems(list, Recyle_ItemType.EquipChip, items.GetCanMeltEquipChipList());
                }
                break;
            case Recyle_Type.Sell:
                if (card) AddCards(list, cards.GetCanSellCardList());
                if (equip) AddEquips(list, items.GetCanSellEquipList());
                break;
            case Recyle_Type.Recast:
                if (card) AddCards(list, cards.GetCanReliveCardList());
                if (equip) AddEquips(list, items.GetCanRecastEquipList());
                break;
            // Runes appear only in Merge with the Rune view; Merge with the Card view lists
            // nothing, as does a recyleType of None.
            case Recyle_Type.Merge:
                if (viewType == Recyle_ViewType.Rune) AddItems(list, Recyle_ItemType.Rune, items.GetCanMergeRuneList());
                if (equip) AddEquips(list, items.GetCanMergeEquipList());
                break;
        }
        return list;
    }

    public void RefreshListView()
    {
        wrapData = LoadData();
        wrapItemList = new List<T>();
        for (int i = 0; i < wrapData.Count; i++)
        {
            T group = new T();
            group.recyleItem = wrapData[i];
            wrapItemList.Add(group);
        }
        wrapGrid.allItemCount = wrapData.Count;
        wrapGrid.ResetPosition();
        // Runs after the grid reset, so the callbacks see the new wrapData and count.
        EventDelegate.Execute(RefreshCallback);
    }

    void UpdateScrollView(GameObject _item, int _oldIndex, int _curIndex)
    {
        if (_curIndex >= wrapData.Count) return;

        if (ItemWrapOutEvent != null && _oldIndex != _curIndex && _oldIndex < wrapData.Count)
        {
            ItemWrapOutEvent(wrapItemList[_oldIndex], wrapData[_oldIndex], _oldIndex);
        }
        T group = wrapItemList[_curIndex];
        RecyleItemData data = wrapData[_curIndex];
        group.InitGroup(_item);
        group.SetGroupValue(data);
        // Rebinding the click on every fill makes the captured data follow the pooled object to
        // its new entry.
        EventDelegate.Set(group.groupButton.onClick, () => { ClickItem(data); });
        if (ItemWrapEnterEvent != null)
        {
            ItemWrapEnterEvent(group, data, _curIndex);
        }
    }

    public void ClickItem(RecyleItemData _item)
    {
        // IndexOf matches the first equal entry in wrapData; an entry from an earlier load that is
        // no longer listed gives -1 and no event.
        int index = wrapData.IndexOf(_item);
        if (ItemClickEvent != null && index >= 0)
        {
            ItemClickEvent(wrapItemList[index], wrapData[index], index);
        }
    }

    /// <summary>
    /// The group that shows _item, or null when it is not on screen.
    /// </summary>
    public T GetItemGroup(RecyleItemData _item)
    {
        int index = wrapData.IndexOf(_item);
        // A listed entry that has scrolled out of the grid's range also gives null, since its
        // group has no object to draw on.
        if (index < wrapGrid.FirstItemIndex || index >= wrapGrid.LastItemIndex)
        {
            return null;
        }
        return wrapItemList[index];
    }
}
