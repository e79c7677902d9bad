/*
 * Drives a bag panel in which five filter toggles choose which ItemMgr item lists feed a wrapping
 * list view, and clicking an entry highlights it, stores it in curSelectItem and slides in an
 * ItemOperateProxy detail panel. RefreshData gathers the lists for whichever toggle is on and
 * hands them to Refresh. Refresh rebuilds the view and then selects the first entry, reselects the
 * remembered one, or hides the detail panel when nothing is left. Count changes go through
 * TryAddItem, which patches a matching row in place via RefreshItem or else rebuilds. TryDelItem
 * clears the selection before rebuilding.
 */
using System.Collections.Generic;
using UnityEngine;

public class BagItemProxy
{
    /// <summary>
    /// Wrapping list view: wrapData holds the whole filtered list, and rows report leaving or
    /// entering the visible area through the wrap events set in the constructor.
    /// </summary>
    public WrapItemListViewer bagItemList = new WrapItemListViewer();

    //道具类别筛选标签
    public UIToggle tgeAll;
    public UIToggle tgeRune;
    public UIToggle tgeItem;
    public UIToggle tgeChip;
    public UIToggle tgeEquip;

    /// <summary>
    /// The selected entry; a count of 0 marks that nothing is selected, which Refresh checks before
    /// reselecting and TryDelItem sets when the selected item is removed.
    /// </summary>
    public RewardStruct curSelectItem = new RewardStruct();

    /// <summary>
    /// A single highlight sprite shared by all rows; it is reparented under whichever row shows the
    /// selected item.
    /// </summary>
    public UISprite sptSelect;

    private UILabelEx lblTip;

    public ItemOperateProxy itemOperateProxy;

    /// <summary>
    /// Slide tweens for the detail and bag containers: PlayForward moves to the layout without
    /// details (HideHandle), PlayReverse brings the details back (SelectItem).
    /// </summary>
    private TweenPosition tweenPosLeft;
    private TweenPosition tweenPosRight;

    public BagItemProxy(GameObject _go)
    {
        bagItemList.Init(_go.GetChildControl<UIPanel>("Container_BG/UISv_Bag/Panel"));
        bagItemList.ItemWrapOutEvent = OnItemOutList;
        bagItemList.ItemWrapEnterEvent = OnItemEnterList;
        bagItemList.ItemClickEvent = OnClickItem;

        tgeAll = _go.GetChildControl<UIToggle>("Container_BG/UISv_Bag/Type/Btn_All");
        tgeRune = _go.GetChildControl<UIToggle>("Container_BG/UISv_Bag/Type/Btn_Material");
        tgeItem = _go.GetChildControl<UIToggle>("Container_BG/UISv_Bag/Type/Btn_Use");
        tgeChip = _go.GetChildControl<UIToggle>("Container_BG/UISv_Bag/Type/Btn_Piece");
        tgeEquip = _go.GetChildControl<UIToggle>("Container_BG/UISv_Bag/Type/Btn_Equip");

        sptSelect = _go.GetChildControl<UISprite>("Container_BG/UISv_Bag/Spt_Select");
        lblTip = _go.GetChildControl<UILabelEx>("Container_BG/Lbl_Tip");
        // Stays shown until a Refresh decides whether the filtered list is empty.
        lblTip.gameObject.SetActive(true);

        tweenPosLeft = _go.GetChildControl<TweenPosition>("Container_ItemDetial");
        tweenPosRight = _go.GetChildControl<TweenPosition>("Container_BG");

        GameObject goOperate = _go.GetChildControl<Transform>("Container_ItemDetial").gameObject;
        itemOperateProxy = new ItemOperateProxy(goOperate);


        // UIToggle raises onChange both when turning on and when turning off, so checking value
        // keeps one filter switch to a single RefreshData call.
        EventDelegate.Set(tgeAll.onChange, () =>
        {
            if (tgeAll.value)
                RefreshData();
        });

        EventDelegate.Set(tgeRune.onChange, () =>
        {
            if (tgeRune.value)
                RefreshData();
        });

        EventDelegate.Set(tgeItem.onChange, () =>
        {
            if (tgeItem.value)
                RefreshData();
        });

        EventDelegate.Set(tgeChip.onChange, () =>
        {
            if (tgeChip.value)
                RefreshData();
        });

        EventDelegate.Set(tgeEquip.onChange, () =>
        {
            if (tgeEquip.value)
                RefreshData();
        });
    }

    /// <summary>
    /// When the All toggle is already on, the list is rebuilt directly here; otherwise turning the
    /// toggle on runs its onChange handler, which calls RefreshData.
    /// </summary>
    public void SelectAll()
    {
        if (tgeAll.value)
        {
            // This local list is separate from the bagItemList view field of the same name.
            List<RewardStruct> bagItemList = new List<RewardStruct>();
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetItemList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetCardChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipChipList());

            Refresh(bagItemList);
        }
        else
            tgeAll.value = true;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="dataList"></param>
    /// <param name="_selectFirst"></param>
    private void Refresh(List<RewardStruct> dataList, bool _selectFirst = true)
    {
        bagItemList.RefreshListView(dataList);

        // An empty list hides the detail panel, _selectFirst clicks entry 0, and otherwise the
        // remembered selection is clicked again unless its count is 0, so RefreshData(false) after
        // a count change keeps the same item highlighted.
        if (dataList.Count == 0)
        {
            HideHandle();
        }
        else if (_selectFirst)
        {
            bagItemList.ClickItem(dataList[0]);
        }
        else
        {
            if (curSelectItem.count != 0)
                bagItemList.ClickItem(curSelectItem);
        }

        // The empty-bag tip follows the view's own data after the rebuild.
        lblTip.gameObject.SetActive(bagItemList.wrapData.Count == 0);
    }

    /// <summary>
    /// When the row showing the selected item leaves the visible area, the highlight is hidden,
    /// because the sprite is still parented to that row.
    /// </summary>
    private void OnItemOutList(BagItemGroup _group, RewardStruct _item, int _index)
    {
        if (_item.UniformID == curSelectItem.UniformID)
        {
            sptSelect.enabled = false;
        }
    }

    /// <summary>
    /// When a row takes new data that is the selected item, the highlight moves under the row's
    /// parent and is shown. If the highlight still sits on this row but the row now shows other
    /// data, it is hidden.
    /// </summary>
    private void OnItemEnterList(BagItemGroup _group, RewardStruct _item, int _index)
    {
        if (_item.UniformID == curSelectItem.UniformID)
        {
            sptSelect.enabled = true;
            sptSelect.transform.parent = _group.parent.transform;
            sptSelect.transform.localPosition = Vector3.zero;
        }
        else if (sptSelect.transform.parent == _group.parent.transform)
        {
            sptSelect.enabled = false;
        }
    }

    private void OnClickItem(BagItemGroup _group, RewardStruct _item, int _index)
    {
        // A null group gives no object to put the highlight on.
        if (_group == null)
            return;
        SelectItem(_group.parent, _item);
    }


    /// <summary>
    /// 隐藏操作
    /// </summary>
    public void HideHandle()
    {
        // Both containers tween toward the layout without details, and the detail object itself is
        // switched off only when the left tween finishes.
        tweenPosLeft.PlayForward();
        tweenPosRight.PlayForward();

        // Set replaces any earlier finish callback; SelectItem removes it again, so its reverse
        // play does not hide the panel it has just shown.
        EventDelegate.Set(tweenPosLeft.onFinished, HideOperate);
        sptSelect.enabled = false;
    }

    private void HideOperate()
    {
        itemOperateProxy.Show(false);
    }

    public void AddItem(RewardStruct info)
    {
        // Rebuilds the current filter from ItemMgr without jumping to the first entry, so the
        // current selection is kept.
        RefreshData(false);
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    private void RefreshData(bool _selectFirst = true)
    {
        List<RewardStruct> bagItemList = new List<RewardStruct>();

        // Only the first toggle that is on, in the order All, Rune, Item, Chip, Equip, picks the
        // lists. With none on the list stays empty, and Refresh then hides the detail panel.
        if (tgeAll.value)
        {
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetItemList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetCardChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipChipList());
        }
        else if (tgeRune.value)
        {
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneList());
        }
        else if (tgeItem.value)
        {
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetItemList());
        }
        else if (tgeChip.value)
        {
            // The chip filter combines card, rune and equip chips.
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetCardChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneChipList());
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipChipList());
        }
        else if (tgeEquip.value)
        {
            bagItemList.AddRange(Singleton<ItemMgr>.Instance.GetEquipList());
        }

        Refresh(bagItemList, _selectFirst);
    }

    /// <summary>
    /// 更新背包物品
    /// </summary>
    /// <param name="info"></param>
    public void TryAddItem(RewardStruct info)
    {
        // A count change for an item already in the filtered list is patched in place. Otherwise
        // the view is rebuilt with the current selection kept.
        if (!RefreshItem(info))
        {
            AddItem(info);
        }

        lblTip.gameObject.SetActive(bagItemList.wrapData.Count == 0);
    }

    /// <summary>
    /// 刷新背包指定物品数量
    /// </summary>
    /// <param name="info"></param>
    public bool RefreshItem(RewardStruct info)
    {
        // These bound the data indices currently on screen; the last one is treated as exclusive
        // below.
        int _firstIndex = bagItemList.wrapGrid.FirstItemIndex;
        int _lastIndex = bagItemList.wrapGrid.LastItemIndex;

        for (int i = 0; i < bagItemList.wrapData.Count; i++)
        {
            RewardStruct g = bagItemList.wrapData[i];
            // Entries match by type and ID rather than UniformID, and only the first match is
            // updated.
            if (g.ItemType == info.ItemType && g.ItemID == info.ItemID)
            {
                // The stored entry gets the new count, so the row shows it whenever it is drawn
                // again.
                bagItemList.wrapData[i].count = info.count;
                //在显示区范围内
                if (i >= _firstIndex && i < _lastIndex)
                {
                    // A visible row is redrawn at once, and if it holds the selected item it is
                    // selected again so the highlight and the detail panel pick up the new count.
                    bagItemList.wrapCardList[i].SetData(bagItemList.wrapData[i]);

                    //如果是选中物品
                    if (curSelectItem.ItemID == info.ItemID)
                    {
                        SelectItem(bagItemList.wrapCardList[i].parent, bagItemList.wrapCardList[i].itemData);
                    }
                }
                //如果在显示区以外
                else
                {
                    // For a selected item that is off screen, only the detail panel is refreshed,
                    // because there is no row to highlight.
                    if (curSelectItem.ItemID == info.ItemID)
                    {
                        itemOperateProxy.Show(true);
                        itemOperateProxy.SetData(g);
                    }
                }

                // True tells TryAddItem that no rebuild is needed; false means this filter does
                // not list the item yet.
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 尝试删除
    /// </summary>
    /// <param name="_itemType"></param>
    /// <param name="_itemId"></param>
    public void TryDelItem(PrizeType _itemType, int _itemId)
    {
        // The panel is hidden and the selection count set to 0 before rebuilding, so Refresh with
        // _selectFirst false does not click the removed item again.
        if (curSelectItem.ItemID == _itemId)
        {
            HideHandle();
            curSelectItem.count = 0;
        }

        DelBagItemProxy(_itemType, _itemId);

        lblTip.gameObject.SetActive(bagItemList.wrapData.Count == 0);
    }

    private void SelectItem(GameObject selectGo, RewardStruct itemInfo)
    {
        // The highlight is enabled only if the view maps this data to a row.
        sptSelect.enabled = !(bagItemList.GetItemGroup(itemInfo) == null);
        sptSelect.transform.parent = selectGo.transform;
        sptSelect.transform.localPosition = Vector3.zero;
        curSelectItem = itemInfo;

        itemOperateProxy.Show(true);
        itemOperateProxy.SetData(itemInfo);

        // Reverse play slides the details back in. Removing the hide callback stops this finish
        // from switching the panel off.
        tweenPosLeft.PlayReverse();
        tweenPosRight.PlayReverse();
        EventDelegate.Remove(tweenPosLeft.onFinished, HideOperate);

        var signTrans = selectGo.GetChildControl<UnityEngine.Transform>("Spt_Sign");
        // Marks the item as checked in ItemMgr, then hides the row's Spt_Sign child unless the
        // item can still be merged.
        Singleton<ItemMgr>.Instance.SetItemCheck(itemInfo.UniformID);
        if (signTrans != null && !itemInfo.IsCanMerge())
        {
            signTrans.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 剔除背包指定
    /// </summary>
    /// <param name="_itemType"></param>
    /// <param name="_itemId"></param>
    public void DelBagItemProxy(PrizeType _itemType, int _itemId)
    {
        // Removal works by rebuilding the current filter from ItemMgr, keeping the existing
        // selection.
        RefreshData(false);
    }
}
