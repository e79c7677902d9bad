/*
 * Keeps the open bag view in step with inventory changes pushed by the server. Opening registers
 * one handler per message id in group 8 plus the return-key handler, and closing unregisters
 * exactly the same set, so the two lists must be edited together. Each handler first checks
 * whether the active tab (all, items, equipment, chips or runes) shows that kind of entry. Adds go
 * through the proxy's TryAddItem or AddItem. Deletes refresh the count or remove the entry,
 * depending on whether ItemMgr still holds it. Use results are routed to a chest popup or a reward
 * popup.
 */
using System.Collections.Generic;
using UnityEngine;
using core;
using c2g;
using RenreVio;

public class BagWindow : BaseWindowWrapper<BagWindow>
{
    private UIPanel itemPanel;
    private UIPanel panelLeft;
    private UIPanel panelRight;
    /// <summary>
    /// Owns the tab toggles and the visible list that every handler below reads and updates.
    /// </summary>
    private BagItemProxy bagItemProxy;
    private UIButton btnRecyle;

    protected override void OnInitUIControlLogic()
    {
        bagItemProxy = new BagItemProxy(uiPrefab);
        panelLeft = uiPrefab.GetChildControl<UIPanel>("Container_ItemDetial");
        panelRight = uiPrefab.GetChildControl<UIPanel>("Container_BG");
        itemPanel = uiPrefab.GetChildControl<UIPanel>("Container_BG/UISv_Bag/Panel");

        subUIPanels.Add(panelLeft);
        subUIPanels.Add(panelRight);
        subUIPanels.Add(itemPanel);

        btnRecyle = uiPrefab.GetChildControl<UIButton>("Btn_Recyle");
        // The recycle button opens the recycle window directly; UnlockView may also mark it with a
        // guide effect.
        EventDelegate.Set(btnRecyle.onClick, DefaultOpen.OpenRecyleWindow);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        InitMsg();
        // Tells the shared resource bar window to switch to its bag layout whenever this window
        // opens.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Bag);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        bagItemProxy.SelectAll();
        UnlockView();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        ClearMsg();
        // Clears ItemMgr's shared newItemList when the bag closes, so the entries collected since
        // the last visit are dropped.
        Singleton<ItemMgr>.Instance.newItemList.Clear();
    }

    public void InitMsg()
    {
        // Handlers are keyed by the pair (8, sub id). Each pair here must appear with the same
        // callback in ClearMsg; otherwise a callback would keep firing after the window closes.
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 2, OnAddItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 3, OnDelItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 5, OnUseItem);

        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 18, OnAddEquipchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 19, OnDelEquipchip);

        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 50, OnAddCardchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 51, OnDelCardchip);

        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 101, OnAddRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 102, OnDelRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 103, OnDelRuneList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 74, OnAddEquip);
        // The return key is hooked here too, so it has the same open-to-close lifetime as the
        // message handlers.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    public void ClearMsg()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 2, OnAddItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 3, OnDelItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 5, OnUseItem);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 18, OnAddEquipchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 19, OnDelEquipchip);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 50, OnAddCardchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 51, OnDelCardchip);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 101, OnAddRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 102, OnDelRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 103, OnDelRuneList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 74, OnAddEquip);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    private void UnlockView()
    {
        // Marks the recycle button with a guide circle when either function is available but its
        // guide has not run: Rebirth with guide 55, or Merge with guide 56. For example, Merge
        // unlocked with guide 56 not done shows the effect even if Rebirth is still locked.
        if ((Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Rebirth) && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(55)) ||
            (Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Merge) && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(56)))
        {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", btnRecyle.gameObject);
        }
    }


    private void OnAddItem(NetworkPacket _msg)
    {
        c2g.S_AddItem.data msg = _msg.GetPacketData<c2g.S_AddItem.data>();

        // Ids with no RefItem definition are ignored, so they never reach the list.
        RefItem item = RefItem.GetRefItem(msg.itemId);
        if (item == null) { return; }

        // Only change the visible list when the active tab includes this item: the item tab lists
        // every item, usable or not.
        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeItem.value)
        {
            // Builds the entry from ItemMgr's stored ItemInfo, so the shown count is the manager's
            // total for that id.
            ItemInfo info = Singleton<ItemMgr>.Instance.itemList[msg.itemId];
            bagItemProxy.TryAddItem(new RewardStruct(PrizeType.Item, info.refItem.ID, info.count));
        }
    }

    private void OnDelItem(NetworkPacket _msg)
    {
        c2g.S_DelItem.data msg = _msg.GetPacketData<c2g.S_DelItem.data>();

        RefItem item = RefItem.GetRefItem(msg.itemId);
        if (item == null) { return; }

        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeItem.value)
        {
            // A delete may only lower a stack. If ItemMgr still has the id, the entry is refreshed
            // with the remaining count; otherwise it is removed from the list.
            if (Singleton<ItemMgr>.Instance.itemList.ContainsKey(msg.itemId))
            {
                ItemInfo info = Singleton<ItemMgr>.Instance.itemList[msg.itemId];
                bagItemProxy.RefreshItem(new RewardStruct(PrizeType.Item, info.refItem.ID, info.count));
            }
            else
            {
                bagItemProxy.TryDelItem(PrizeType.Item, msg.itemId);
            }
        }
    }

    private void OnAddEquip(NetworkPacket _msg)
    {
        c2g.S_AddEquip.data msg = _msg.GetPacketData<c2g.S_AddEquip.data>();

        RefEquipInfo info = RefEquipInfo.GetRefEquip(msg.newEquip.refId);
        if (info == null) { return; }

        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeEquip.value)
        {
            EquipInfo equipinfo = Singleton<ItemMgr>.Instance.GetEquipInfo(msg.newEquip.sId);
            // Equipment is added with AddItem and a count of 1, because each piece is looked up by
            // its own sId rather than stacked by template id.
            bagItemProxy.AddItem(new RewardStruct(equipinfo, 1));
        }
    }

    /// <summary>
    /// 使用物品并返回奖励信息，（如:抽卡直接弹出获得卡牌展示
    /// </summary>
    /// <param name="_msg"></param>
    private void OnUseItem(NetworkPacket _msg)
    {
        c2g.S_UseItem.data msg = _msg.GetPacketData<c2g.S_UseItem.data>();

        // On any non-success result, only a failure message is shown and no reward window opens.
        if (msg.res != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("UseFail");
            return;
        }

        RefItem item = RefItem.GetRefItem(msg.itemId);
        // Chests and gold or silver boxes pass the raw prize list to the chest-opening window.
        // Every other use converts each prize into a RewardStruct for the generic reward window.
        if (item.ItemUseType == ItemUseType.Chests || item.ItemUseType == ItemUseType.Box_Gold ||
                item.ItemUseType == ItemUseType.Box_Silver)
        {
            BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(msg.prizeList);
        }
        else
        {
            List<RewardStruct> rewardList = new List<RewardStruct>();
            foreach (core.FightPrize.data item2 in msg.prizeList)
            {
                // prizeType is cast to PrizeType and resolved together with prizeID to a reference
                // entry; amount becomes the reward count.
                RefUniformItem reward = RefUniformItem.GetRef((PrizeType)item2.prizeType, item2.prizeID);
                RewardStruct rewardStruct = new RewardStruct(reward, item2.amount);
                rewardList.Add(rewardStruct);
            }
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetCombineData(rewardList);
        }
    }

    private void OnAddEquipchip(NetworkPacket _msg)
    {
        c2g.S_AddEquipchip.data msg = _msg.GetPacketData<c2g.S_AddEquipchip.data>();

        // Equipment chips and card chips both live on the chip tab, so both pairs of handlers
        // check tgeChip.
        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
        {
            core.EquipchipInfo.data info = Singleton<ItemMgr>.Instance.equipChipList[msg.chipId];
            bagItemProxy.TryAddItem(new RewardStruct(PrizeType.Equipchip, info.chipId, info.count));
        }
    }

    private void OnDelEquipchip(NetworkPacket _msg)
    {
        c2g.S_DelEquipchip.data msg = _msg.GetPacketData<c2g.S_DelEquipchip.data>();

        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
        {
            if (Singleton<ItemMgr>.Instance.equipChipList.ContainsKey(msg.chipId))
            {
                core.EquipchipInfo.data info = Singleton<ItemMgr>.Instance.equipChipList[msg.chipId];
                bagItemProxy.RefreshItem(new RewardStruct(PrizeType.Equipchip, info.chipId, info.count));
            }
            else
            {
                bagItemProxy.TryDelItem(PrizeType.Equipchip, msg.chipId);
            }
        }
    }

    private void OnAddCardchip(NetworkPacket _msg)
    {
        c2g.S_AddCardchip.data msg = _msg.GetPacketData<c2g.S_AddCardchip.data>();

        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
        {
            core.CardchipInfo.data info = Singleton<ItemMgr>.Instance.cardchipList[msg.chipId];
            bagItemProxy.TryAddItem(new RewardStruct(PrizeType.Cardchip, info.chipId, info.count));
        }
    }

    private void OnDelCardchip(NetworkPacket _msg)
    {
        c2g.S_DelCardchip.data msg = _msg.GetPacketData<c2g.S_DelCardchip.data>();

        if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
        {
            if (Singleton<ItemMgr>.Instance.cardchipList.ContainsKey(msg.chipId))
            {
                core.CardchipInfo.data info = Singleton<ItemMgr>.Instance.cardchipList[msg.chipId];
                bagItemProxy.RefreshItem(new RewardStruct(PrizeType.Cardchip, info.chipId, info.count));
            }
            else
            {
                bagItemProxy.TryDelItem(PrizeType.Cardchip, msg.chipId);
            }
        }
    }

    private void OnAddRune(NetworkPacket _msg)
    {
        c2g.S_AddRune.data msg = _msg.GetPacketData<c2g.S_AddRune.data>();

        RefRune refRune = RefRune.GetRef(msg.runeId);
        if (refRune == null) { return; }

        // Runes are split between tabs: chip runes appear under the chip tab and other runes under
        // the rune tab. Both branches use the same ItemMgr lookup.
        if (refRune.IsChip())
        {
            if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
            {
                core.RuneInfo.data info = Singleton<ItemMgr>.Instance.runeList[msg.runeId];
                bagItemProxy.TryAddItem(new RewardStruct(PrizeType.Rune, info.runeId, info.count));
            }
        }
        else
        {
            if (bagItemProxy.tgeAll.value || bagItemProxy.tgeRune.value)
            {
                core.RuneInfo.data info = Singleton<ItemMgr>.Instance.runeList[msg.runeId];
                bagItemProxy.TryAddItem(new RewardStruct(PrizeType.Rune, info.runeId, info.count));
            }
        }
    }

    private void OnDelRune(NetworkPacket _msg)
    {
        c2g.S_DelRune.data msg = _msg.GetPacketData<c2g.S_DelRune.data>();

        // Single and batch rune deletes share DelOneRune, so both follow the same tab rules and
        // the same refresh-or-remove rule.
        DelOneRune(msg.runeId);
    }

    private void OnDelRuneList(NetworkPacket _msg)
    {
        c2g.S_DelRuneList.data msg = _msg.GetPacketData<c2g.S_DelRuneList.data>();

        // Each id is handled on its own; an id with no RefRune is skipped without stopping the
        // loop.
        foreach (int id in msg.runeIds)
        {
            DelOneRune(id);
        }
    }

    private void DelOneRune(int runeId)
    {
        // Mirrors OnAddRune's tab split. Within the shown tab, the entry is refreshed if ItemMgr
        // still lists the rune and deleted otherwise. For example, if runeList now holds 3 of that
        // rune, the entry is refreshed to show 3.
        RefRune refRune = RefRune.GetRef(runeId);
        if (refRune == null) { return; }

        if (refRune.IsChip())
        {
            if (bagItemProxy.tgeAll.value || bagItemProxy.tgeChip.value)
            {
                if (Singleton<ItemMgr>.Instance.runeList.ContainsKey(runeId))
                {
                    core.RuneInfo.data info = Singleton<ItemMgr>.Instance.runeList[runeId];
                    bagItemProxy.RefreshItem(new RewardStruct(PrizeType.Rune, runeId, info.count));
                }
                else
                {
                    bagItemProxy.TryDelItem(PrizeType.Rune, runeId);
                }
            }
        }
        else
        {
            if (bagItemProxy.tgeAll.value || bagItemProxy.tgeRune.value)
            {
                if (Singleton<ItemMgr>.Instance.runeList.ContainsKey(runeId))
                {
                    core.RuneInfo.data info = Singleton<ItemMgr>.Instance.runeList[runeId];
                    bagItemProxy.RefreshItem(new RewardStruct(PrizeType.Rune, runeId, info.count));
                }
                else
                {
                    bagItemProxy.TryDelItem(PrizeType.Rune, runeId);
                }
            }
        }
    }
}
