/*
 * Runs the melt tab of the recycle window. The player picks up to ten cards, equipment pieces or
 * chips from a wrapping list, sees the soul stone total the picks would give, confirms, and the
 * picks go to the server in one batch request. meltDataList holds the picks and feeds the selected
 * strip, the count label, the reward preview and the request. SetActive(true) registers the packet
 * and window-message handlers and resets the list; SetActive(false) removes them and drops the
 * selection. On a successful solve result an effect plays, and only when it ends is the selection
 * cleared, the list reloaded and the reward window opened.
 */
using c2g;
using core;
using System.Collections.Generic;
using UnityEngine;

public class RecyleMeltGroup : RecyleBaseGroup
{
    /// <summary>
    /// PlayerPrefs key holding the state of tgeNoMoreTip: 1 when it is ticked, 0 otherwise. Refresh
    /// reads it, and the toggle's onChange writes it.
    /// </summary>
    public static string Melt_DoubleCheck_Key = "Recyle_Melt_DoubleCheck_";
    private static string melt_effect_name = "UI_ronghun_2";

    private GameObject          effectPlaceGo;
    private BaseWindow          parentWnd;
    /// <summary>
    /// Index 0 is the hero child Tge_Hero and index 1 is the equipment child Tge_Equip. tgeItemType
    /// below reads the same two children as toggles.
    /// </summary>
    private UIButton[]          btnRecyleType   = new UIButton[2];
    private UIButton            btnMelt;
    private UIToggle[]          tgeItemType     = new UIToggle[2];
    private UILabelEx           lblTip1;
    private UILabelEx           lblTip2;
    private UIGrid              meltItemsGrid;
    private UISprite            meltListBg;
    private GameObject          meltItemTemplate;
    private UIEventTrigger      buttonSpend;
    private UILabelEx           lblMeltNum;
    private Color               origColor;
    private UILabelEx           lblSoulStone;
    private UISprite            sptIfNoEquip;
    private UILabelEx           ownAmountLabel;
    private UILabelEx           lblTotalSoulStone;
    
    private UIToggle            tgeNoMoreTip;

    /// <summary>
    /// Scrolling list of recyclable items shown in RecyleItemGroup cells. SetActive routes its
    /// click and scroll-in events to this class.
    /// </summary>
    private WrapRecyleItemListViewer<RecyleItemGroup>   itemListView     = new WrapRecyleItemListViewer<RecyleItemGroup>();
    /// <summary>
    /// Picked items in the order they were picked. CancelMeltItem removes from the end, and
    /// CheckUnRecahMaxCount stops adding at ten.
    /// </summary>
    private List<RecyleItemData>        meltDataList    = new List<RecyleItemData>();
    /// <summary>
    /// Pooled cells for the selected strip. ShowOnMeltList adds cells when needed and never removes
    /// them; cells beyond the selection are hidden.
    /// </summary>
    private List<OnSellItemGroup>       meltItemList    = new List<OnSellItemGroup>();

    public override void OnInitUI(RecyleWindow _window, GameObject _parent)
    {
        base.OnInitUI(_window, _parent);
        parentWnd = _window;

        lblTip1              = _parent.GetChildControl<UILabelEx>("Lbl_Tips");
        // Kept as the normal color that SetMeltCount gives the count label below the cap.
        origColor            = lblTip1.color;
        lblTip2              = _parent.GetChildControl<UILabelEx>("Lbl_Tips2");
        lblSoulStone         = _parent.GetChildControl<UILabelEx>("Container_Reward/Lbl_SoulStone");

        itemListView.Init(_parent.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        _window.subUIPanels.Add(itemListView.itemListPanel);

        meltItemsGrid        = _parent.GetChildControl<UIGrid>("SelectCard/UIGrid");
        meltItemsGrid.animateSmoothly = false;
        meltItemTemplate     = _parent.GetChildControl<Transform>("SelectCard/Prefab_SpendCard").gameObject;
        meltItemTemplate.SetActive(false);
        // A click anywhere on the selected strip removes the last picked item through
        // CancelMeltItem.
        buttonSpend          = _parent.GetChildControl<Transform>("SelectCard").gameObject.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Set(buttonSpend.onClick, new EventDelegate.Callback(CancelMeltItem));

        meltListBg           = _parent.GetChildControl<UISprite>("SelectCard/Spt_Bg");
        lblMeltNum           = _parent.GetChildControl<UILabelEx>("Lbl_SelectedNum");

        btnRecyleType[0]     = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Hero");
        // Each tab button switches the list's view type, then updates the owned-count label for
        // that type.
        EventDelegate.Set(btnRecyleType[0].onClick, delegate()
        {
            itemListView.ViewType = Recyle_ViewType.Card;
            RefreshAmount(null);
        });
        btnRecyleType[1]     = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Equip");
        EventDelegate.Set(btnRecyleType[1].onClick, delegate()
        {
            itemListView.ViewType = Recyle_ViewType.Equip;
            RefreshAmount(null);
        });

        // These are the same children as btnRecyleType, so SetActive can select the hero tab
        // through its toggle.
        tgeItemType[0]       = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Hero");
        tgeItemType[1]       = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Equip");

        sptIfNoEquip         = _parent.GetChildControl<UISprite>("UISv_CardList/Spt_IfNoEquip");

        btnMelt              = _parent.GetChildControl<UIButton>("Btn_Soul");
        EventDelegate.Set(btnMelt.onClick, new EventDelegate.Callback(OnExcuseMelt));

        effectPlaceGo        = meltListBg.gameObject;

        ownAmountLabel       = _parent.GetChildControl<UILabelEx>("Lbl_CardAmount");
        lblTotalSoulStone    = _parent.GetChildControl<UILabelEx>("Lbl_CoinValue");
        lblTotalSoulStone.text = "0";

        tgeNoMoreTip         = _parent.GetChildControl<UIToggle>("Tge_ChipAll");
        // The toggle state is saved on every change, so it is kept the next time Refresh runs.
        EventDelegate.Set(tgeNoMoreTip.onChange, delegate()
        {
            PlayerPrefs.SetInt(Melt_DoubleCheck_Key, (tgeNoMoreTip.value ? 1 : 0));
        });
    }

    /// <summary>
    /// First updates the owned count. Clear then empties the labels and disables the button,
    /// RefreshDetail rebuilds them from meltDataList, and finally the toggle is restored from
    /// PlayerPrefs, defaulting to off.
    /// </summary>
    public override void Refresh()
    {
        RefreshAmount(null);
        Clear();
        RefreshDetail();
        tgeNoMoreTip.value = PlayerPrefs.GetInt(Melt_DoubleCheck_Key, 0) == 1;
    }

    /// <summary>
    /// _objs is not read. The owned count is shown according to the list's current view type.
    /// </summary>
    public void RefreshAmount(object[] _objs)
    {
        switch (itemListView.ViewType)
        {
        case Recyle_ViewType.Card:
            ownAmountLabel.text = Singleton<CardListMgr>.Instance.CardCountView();
            break;

        case Recyle_ViewType.Equip:
            int unEquipedCount = Singleton<ItemMgr>.Instance.GetAllUnEquipedCount();
            // The count is green while at or under limitEquipNum and red above it. With a limit of
            // 50, 48 shows green 48/50 and 52 shows red 52/50.
            string color = (unEquipedCount <= Singleton<GameSettingMgr>.Instance.limitEquipNum) ? "[00FF00]" : "[FF0000]";
            ownAmountLabel.text = color + unEquipedCount + "[-]/" + Singleton<GameSettingMgr>.Instance.limitEquipNum;
            break;
        }
    }

    /// <summary>
    /// Disables the melt button and shows 0/10. RefreshDetail turns them back on from the
    /// selection.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        
        lblTip1.SetActive(false);
        lblTip2.SetActive(false);
        lblSoulStone.SetActive(false);
        sptIfNoEquip.gameObject.SetActive(false);
        btnMelt.isEnabled = false;
        SetMeltCount(0);
    }

    public override void SetActive(bool _active)
    {
        base.SetActive(_active);

        if (_active)
        {
            // Each handler registered here is removed in the else branch with the same delegate,
            // so the tab reacts to packets only while it is active.
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 23, S0317_CardSolve, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 24, S0318_EquipSolve, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 28, S031c_CardChipSolve, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 29, S031d_EquipChipSolve, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 35, S0323_CardBatchSolve, false);

            Singleton<ProtolHandler>.Instance.RegisterHandler(8, 50, OnAddCardchip, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(8, 51, OnDelCardchip, false);

            Singleton<ProtolHandler>.Instance.RegisterHandler(8, 18, OnAddEquipchip, false);
            Singleton<ProtolHandler>.Instance.RegisterHandler(8, 19, OnDelEquipchip, false);

            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnPlayerSoulStoneChange, false);

            WinMsg.RegisterMsg(WinMsgType.SelectChipToMelt, OnSelectChipToMelt);

            // Every activation resets the list to melt mode on the card tab before building it.
            itemListView.recyleType = Recyle_Type.Melt;
            itemListView.ViewType = Recyle_ViewType.Card;
            tgeItemType[0].value = true;
            itemListView.ItemClickEvent = OnClickItem;
            itemListView.ItemWrapEnterEvent = OnCardEnterEvent;
            itemListView.ItemWrapOutEvent = OnCardOutEvent;
            EventDelegate.Add(itemListView.RefreshCallback, new EventDelegate.Callback(OnRefreshListView));
            // Refresh fills labels from the current state before the list view is rebuilt.
            Refresh();
            itemListView.RefreshListView();
        }
        else
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 23, S0317_CardSolve);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 24, S0318_EquipSolve);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 28, S031c_CardChipSolve);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 29, S031d_EquipChipSolve);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 35, S0323_CardBatchSolve);

            Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 50, OnAddCardchip);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 51, OnDelCardchip);

            Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 18, OnAddEquipchip);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 19, OnDelEquipchip);

            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnPlayerSoulStoneChange);

            WinMsg.UnregisterMsg(WinMsgType.SelectChipToMelt, OnSelectChipToMelt);

            // Leaving the tab drops the picks and hides the strip cells, so the tab opens empty
            // next time.
            meltDataList.Clear();

            for (int i = 0; i < meltItemList.Count; i++)
            {
                meltItemList[i].Active(false);
            }
        }
    }

    protected override void OnOpenRuleWnd()
    {
        base.OnOpenRuleWnd();
        BaseWindowWrapper<RecyleRuleWindow>.instance.OpenWindow(Recyle_Type.Melt);
    }

    private void ShowRewardItemList(int _soulStone)
    {
        lblSoulStone.text = _soulStone.ToString();
        lblSoulStone.SetActive(true);
    }
    

    private string WrapColor(object _obj)
    {
        return string.Format("[FF00FF]{0}[-]", _obj);
    }



    #region update
    /// <summary>
    /// Does nothing when nothing is picked. Otherwise it asks for confirmation, and the cancel
    /// callback does nothing. On OK, the picks are sorted by prize type into lists, chip ids paired
    /// by index with their counts, and all of them are sent in one batch request.
    /// </summary>
    private void OnExcuseMelt()
    {
        if (meltDataList.Count == 0)
        {
            return;
        }

        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$SureSoulTip"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate()
        {

        }, delegate()
        {
            List<int> cardIDList    = new List<int>();
            List<int> equipIDList   = new List<int>();
            List<int> cardChipIDList = new List<int>();
            List<int> cardChipNumList = new List<int>();
            List<int> equipChipIDList = new List<int>();
            List<int> equipChipNumList = new List<int>();

            for (int i = 0; i < meltDataList.Count; i++)
            {
                RecyleItemData itemData = meltDataList[i];

                switch (itemData.item.ItemType)
                {
                // Cards and equipment are sent by sid. Chips are sent by item id plus the count
                // stored on the item.
                case PrizeType.Card:
                    cardIDList.Add((int)itemData.sid);
                    break;

                case PrizeType.Cardchip:
                    cardChipIDList.Add(itemData.item.ItemID);
                    cardChipNumList.Add(itemData.item.count);
                    break;

                case PrizeType.Equip:
                    equipIDList.Add((int)itemData.sid);
                    break;

                case PrizeType.Equipchip:
                    equipChipIDList.Add(itemData.item.ItemID);
                    equipChipNumList.Add(itemData.item.count);
                    break;
                }
            }

            Singleton<RecyleMgr>.Instance.Send_C0323_CardBatchSolve(cardIDList, equipIDList, cardChipIDList, cardChipNumList, equipChipIDList, equipChipNumList);
            // The button stays off until RefreshDetail runs again after the selection changes.
            btnMelt.isEnabled = false;

        });
    }

    /// <summary>
    /// The effect plays over the strip background. The picks, the list and the reward window are
    /// updated only in its finish callback, so they change after the animation.
    /// </summary>
    private void PlayerMeltEffect(SellResultData _sellRes)
    {
        UINormalEffect effect = UINormalEffect.BeginEffect(parentWnd, melt_effect_name, effectPlaceGo ,0 , 1f, true);
        EventDelegate.Add(effect.OnFinished, delegate()
        {
            meltDataList.Clear();
            ShowOnMeltList();
            itemListView.RefreshListView();
            
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(_sellRes.itemList);
        });
    }

    /// <summary>
    /// Clicking a picked item unpicks it and resets its label to the owned count with nothing
    /// selected. An unpicked chip with more than one owned, while the toggle is off, opens
    /// SelectNumWindow instead of being picked; the chosen amount comes back through
    /// OnSelectChipToMelt. Anything else is picked whole if under the cap, so 7 owned shows 7/7.
    /// </summary>
    public void ToggleOnMelt(RecyleItemGroup _cardGroup, RecyleItemData _itemData)
    {
        if (meltDataList.Contains(_itemData))
        {
            _cardGroup.SetSelectedFlag(false);
            _cardGroup.SetCount(ItemMgr.GetItemCount(_itemData.item.ItemType, _itemData.item.ItemID),0);
            
            meltDataList.Remove(_itemData);
            ShowOnMeltList();
        }
        else
        {
            RewardStruct itemReward = _itemData.item;
            
            if (tgeNoMoreTip.value == false && itemReward.IsChip() && ItemMgr.GetItemCount(itemReward.ItemType, itemReward.ItemID) > 1)
            {
                BaseWindowWrapper<SelectNumWindow>.instance.OpenWindow(_cardGroup);
            }
            else
            {
                if (!CheckUnRecahMaxCount())
                {
                    return;
                }

                _cardGroup.SetSelectedFlag(true);
                int total = ItemMgr.GetItemCount(_itemData.item.ItemType, _itemData.item.ItemID);
                _cardGroup.SetCount(total, total);
                meltDataList.Add(_itemData);
                ShowOnMeltList();
            }
        }
    }

    /// <summary>
    /// Removes the most recently picked item, then clears its mark in the list if the list still
    /// has a cell for it.
    /// </summary>
    private void CancelMeltItem()
    {
        if (meltDataList.Count <= 0)
            return;
        RecyleItemData itemData = meltDataList[meltDataList.Count - 1];
        RecyleItemID key        = new RecyleItemID(itemData.itemType, itemData.sid);
        meltDataList.Remove(itemData);
        ShowOnMeltList();
        OnRecyleItemSelected(itemData, false);
    }

    /// <summary>
    /// Binds strip cell i to meltDataList[i] and creates cells from the hidden template when the
    /// pool runs short. Each cell is named with its index padded to eight digits, for example 3
    /// becomes 00000003, so the names sort in pick order.
    /// </summary>
    private void ShowOnMeltList()
    {
        for (int i = 0; i < meltDataList.Count; i++)
        {
            OnSellItemGroup sellItemGroup = null;
            if (i >= meltItemList.Count)
            {
                sellItemGroup = new OnSellItemGroup();
                sellItemGroup.InitGroup(NGUITools.AddChild(meltItemsGrid.gameObject, meltItemTemplate));
                meltItemList.Add(sellItemGroup);
            }

            sellItemGroup = meltItemList[i];
            sellItemGroup.Active(true);
            sellItemGroup.SetGroupValue(meltDataList[i]);
            sellItemGroup.parent.name = i.ToString("D8");
            // Gives each cell a depth above the widgets already under the grid's parent, so it
            // draws on top.
            sellItemGroup.SetDepth(NGUITools.CalculateNextDepth(meltItemsGrid.transform.parent.gameObject));
        }

        for (int i = meltDataList.Count; i < meltItemList.Count; i++)
        {
            meltItemList[i].Active(false);
        }

        // Lays out the grid again after cells were shown or hidden, then updates counts, tips and
        // the soul stone preview.
        meltItemsGrid.Reposition();
        RefreshDetail();
    }

    /// <summary>
    /// Handles the amount chosen in SelectNumWindow. _objs[0] is the cell, and _objs[1] is used as
    /// the number to melt. It becomes both the selected number on the cell and the item's count.
    /// </summary>
    private void OnSelectChipToMelt(object[] _objs)
    {
        // The cap is checked before the duplicate check, so at ten picks even a repeated item
        // shows the cap tip.
        if (!CheckUnRecahMaxCount())
        {
            return;
        }

        RecyleItemGroup group = _objs[0] as RecyleItemGroup;
        RecyleItemData itemData = group.recyleItem;
        if (meltDataList.Contains(itemData))
        {
            return;
        }

        int _total = (int)_objs[1];
        int _selected = (int)_objs[2];

        RewardStruct itemReward = itemData.item;

        group.SetCount(ItemMgr.GetItemCount(itemReward.ItemType, itemReward.ItemID), _total);
        group.SetSelectedFlag(true);

        RecyleItemID key = new RecyleItemID(itemData.itemType, itemData.sid);
        // This count is what RefreshDetail multiplies and what the batch request sends for the
        // chip.
        group.recyleItem.item.SetNum(_total);
        meltDataList.Add(group.recyleItem);

        ShowOnMeltList();
    }

    /// <summary>
    /// Recomputes everything shown from meltDataList. Chips add count times their per-unit soul
    /// stone, and other items add one unit. For example, 3 chips worth 5 each plus a card worth 20
    /// gives 35.
    /// </summary>
    private void RefreshDetail()
    {
        int meltCount = meltDataList.Count;
        SetMeltCount(meltCount);
        //解魂
        btnMelt.isEnabled = (meltCount > 0);
        
        lblTotalSoulStone.text = Singleton<PlayerInforMgr>.Instance.playerInfo.soulStone.ToString();
        // The first tip shows with an empty selection and the second with any picks, so exactly
        // one of them is visible.
        lblTip1.SetActive(meltDataList.Count == 0);
        lblTip2.SetActive(meltDataList.Count > 0);
        int soulStone = 0;
        foreach (RecyleItemData itemData in meltDataList)
        {
            if (itemData.item.IsChip())
            {
                soulStone += itemData.item.count * itemData.GetSoulStone();
            }
            else
            {
                soulStone += 1 * itemData.GetSoulStone();
            }
        }
        ShowRewardItemList(soulStone);
    }

    private void OnRecyleItemSelected(RecyleItemData itemData, bool _selected)
    {
        RecyleItemGroup group = itemListView.GetItemGroup(itemData);
        if (group != null)
        {
            group.SetSelectedFlag(_selected);
            group.SetCount(ItemMgr.GetItemCount(itemData.item.ItemType, itemData.item.ItemID), 0);
        }
    }

    /// <summary>
    /// Returns false and shows a fading tip once ten items are picked. Callers check before adding,
    /// so the list holds at most ten.
    /// </summary>
    private bool CheckUnRecahMaxCount()
    {
        if (meltDataList.Count >= 10)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("MoreThanMax") });
            return false;
        }

        return true;
    }

    private void SetMeltCount(int _count)
    {
        // Shows picks against the fixed cap of ten, for example 4/10. At 10 the label turns red;
        // otherwise it keeps the original tip color.
        lblMeltNum.text = string.Format("{0}/{1}", _count, 10);
        lblMeltNum.color = _count >= 10 ? Color.red : origColor;
    }
    #endregion

    #region Protocal

    private void S0317_CardSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardSolve.data msg       = _msg.GetPacketData<c2g.S_CardSolve.data>();
        
        // A failed result returns early, leaving the picks and the disabled button as they were.
        if (msg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
            return;

        PlayerMeltEffect(new SellResultData(msg.recycleItem, Recyle_ViewType.Card, Recyle_Type.Melt));
    }

    private void S0318_EquipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EquipSolve.data msg   = _msg.GetPacketData<c2g.S_EquipSolve.data>();
        
        if (msg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
            return;

        PlayerMeltEffect(new SellResultData(msg.recycleItem, Recyle_ViewType.Equip, Recyle_Type.Melt));
        // After an equipment result the owned count is updated as well, because the number of
        // unequipped items has changed.
        RefreshAmount(null);
    }

    private void S031c_CardChipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardChipSolve.data msg   = _msg.GetPacketData<c2g.S_CardChipSolve.data>();
        if (msg.result == core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            PlayerMeltEffect(new SellResultData(msg.recycleItem, Recyle_ViewType.Equip, Recyle_Type.Melt));
        }
    }

    private void S031d_EquipChipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EquipChipSolve.data msg   = _msg.GetPacketData<c2g.S_EquipChipSolve.data>();
        if (msg.result == core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            PlayerMeltEffect(new SellResultData(msg.recycleItem, Recyle_ViewType.Equip, Recyle_Type.Melt));
        }
    }

    private void S0323_CardBatchSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardBatchSolve.data msg = _msg.GetPacketData<c2g.S_CardBatchSolve.data>();
        if (msg.result == core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            PlayerMeltEffect(new SellResultData(msg.recycleItem, Recyle_ViewType.Equip, Recyle_Type.Melt));
        }
    }

    #endregion

    #region wraplist event

    /// <summary>
    /// A click in the list just toggles that item in or out of the selection.
    /// </summary>
    private void OnClickItem(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
        ToggleOnMelt(_group, _itemData);
    }

    /// <summary>
    /// Restores the check mark for a picked item when its cell scrolls into view.
    /// </summary>
    private void OnCardEnterEvent(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
        RecyleItemID key = new RecyleItemID(_itemData.itemType, _itemData.sid);
        if (meltDataList.Contains(_itemData))
        {
            _group.SetSelectedFlag(true);
        }
    }

    private void OnCardOutEvent(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
    }

    private void OnRefreshListView()
    {
        // Shows the empty-list sprite when the current view has no items.
        sptIfNoEquip.gameObject.SetActive(itemListView.wrapData.Count == 0);
    }

    /// <summary>
    /// Chip add and remove notices rebuild the list so the shown chip counts stay current.
    /// </summary>
    private void OnAddCardchip(RenreVio.NetworkPacket _msg)
    {
        itemListView.RefreshListView();
    }

    private void OnDelCardchip(RenreVio.NetworkPacket _msg)
    {
        itemListView.RefreshListView();
    }

    private void OnAddEquipchip(RenreVio.NetworkPacket _msg)
    {
        itemListView.RefreshListView();
    }

    private void OnDelEquipchip(RenreVio.NetworkPacket _msg)
    {
        itemListView.RefreshListView();
    }

    /// <summary>
    /// Keeps the owned soul stone total current when the player's soul stone changes.
    /// </summary>
    private void OnPlayerSoulStoneChange(RenreVio.NetworkPacket _msg)
    {
        lblTotalSoulStone.text = Singleton<PlayerInforMgr>.Instance.playerInfo.soulStone.ToString();
    }
    #endregion
}
