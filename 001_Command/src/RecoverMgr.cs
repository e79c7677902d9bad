/*
 * RecyleMgr registers network handlers for dismantle, chip, batch, rebirth, recycle and composite
 * replies, and offers a sender for each request; Clear removes the same handlers that Init adds.
 * The handlers only show the result name when the server reports failure. RecyleItemID and
 * RecyleItemData are equality keys for selected items, and RecyleItemData also works out price and
 * soul stones. SellResultData turns a server recycle result into an ordered reward list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecyleMgr : Singleton<RecyleMgr>
{
    public void Init()
    {
        // The sub id matches the hex suffix of each handler's name: S0317 is 0x17 = 23, and S031c
        // is 0x1c = 28.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 23, new ProtolHandler.NetMessageHandler(S0317_CardSolve), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 24, new ProtolHandler.NetMessageHandler(S0318_EquipSolve), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 28, new ProtolHandler.NetMessageHandler(S031c_CardChipSolve), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 29, new ProtolHandler.NetMessageHandler(S031d_EquipChipSolve), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 35, new ProtolHandler.NetMessageHandler(S0323_CardBatchSolve), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 25, new ProtolHandler.NetMessageHandler(S0319_CardRebirth), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 30, new ProtolHandler.NetMessageHandler(S031e_EquipRebirth), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 26, new ProtolHandler.NetMessageHandler(S031a_RecycleItem), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 27, new ProtolHandler.NetMessageHandler(S031b_CompositeItem), true);
    }

    public void Clear()
    {
        // A fresh delegate built from the same instance method compares equal to the one
        // registered in Init, which is how it identifies that handler.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 23, new ProtolHandler.NetMessageHandler(S0317_CardSolve));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 24, new ProtolHandler.NetMessageHandler(S0318_EquipSolve));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 28, new ProtolHandler.NetMessageHandler(S031c_CardChipSolve));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 29, new ProtolHandler.NetMessageHandler(S031d_EquipChipSolve));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 35, new ProtolHandler.NetMessageHandler(S0323_CardBatchSolve));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 25, new ProtolHandler.NetMessageHandler(S0319_CardRebirth));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 30, new ProtolHandler.NetMessageHandler(S031e_EquipRebirth));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 26, new ProtolHandler.NetMessageHandler(S031a_RecycleItem));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 27, new ProtolHandler.NetMessageHandler(S031b_CompositeItem));
    }

    #region 收包
    /// <summary>
    /// A non-success result is shown by its enum name; on success nothing further happens here.
    /// </summary>
    private void S0317_CardSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardSolve.data retMsg = _msg.GetPacketData<c2g.S_CardSolve.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S0318_EquipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EquipSolve.data retMsg = _msg.GetPacketData<c2g.S_EquipSolve.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S031c_CardChipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardChipSolve.data retMsg = _msg.GetPacketData<c2g.S_CardChipSolve.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S031d_EquipChipSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EquipChipSolve.data retMsg = _msg.GetPacketData<c2g.S_EquipChipSolve.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S0323_CardBatchSolve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardBatchSolve.data retMsg = _msg.GetPacketData<c2g.S_CardBatchSolve.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S0319_CardRebirth(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardRebirth.data retMsg = _msg.GetPacketData<c2g.S_CardRebirth.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S031e_EquipRebirth(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EquipRebirth.data retMsg = _msg.GetPacketData<c2g.S_EquipRebirth.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S031a_RecycleItem(RenreVio.NetworkPacket _msg)
    {
        c2g.S_RecycleItem.data retMsg = _msg.GetPacketData<c2g.S_RecycleItem.data>();
        if (retMsg.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }

    private void S031b_CompositeItem(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CompositeItem.data retMsg = _msg.GetPacketData<c2g.S_CompositeItem.data>();
        // Compositing is checked against ItemCompositeResult, not the recycle result enum.
        if (retMsg.result != core.ProtoEnum.ItemCompositeResult.ITEM_COMPOSITE_SUCCESS)
        {
            GameMessage.ShowMessage(retMsg.result.ToString());
            return;
        }
    }
    #endregion

    #region 发包
    public void Send_C0317_CardSolve(long _sid)
    {
        // The long sid is cast to int for the packet, so values outside int range wrap.
        Launch.session.Send(make_C0317_CardSolve.Make((int)_sid));
    }

    public void Send_C0318_EquipSolve(long _sid)
    {
        Launch.session.Send(make_C0318_EquipSolve.Make((int)_sid));
    }

    public void Send_C031c_CardChipSolve(List<int> chipIds, List<int> chipCounts)
    {
        Launch.session.Send(make_C031c_CardChipSolve.Make(chipIds, chipCounts));
    }

    /// <summary>
    /// Builds the 031d equip chip request, which S031d_EquipChipSolve answers.
    /// </summary>
    public void Send_C031c_EquipChipSolve(List<int> chipIds, List<int> chipCounts)
    {
        Launch.session.Send(make_C031d_EquipChipSolve.Make(chipIds, chipCounts));
    }

    public void Send_C0323_CardBatchSolve(List<int> cardSIDs, List<int> equipSIDs, List<int> cardChipIds, List<int> cardChipCounts, List<int> equipChipIds, List<int> equipChipCounts)
    {
        Launch.session.Send(make_C0323_CardBatchSolve.Make(cardSIDs, equipSIDs, cardChipIds, cardChipCounts, equipChipIds, equipChipCounts));
    }

    public void Send_C0319_CardRebirth(long _sid, int _gotTypeValue)
    {
        // The gotTypeValue argument goes into the packet unchanged alongside the int-cast sid.
        Launch.session.Send(make_C0319_CardRebirth.Make((int)_sid,_gotTypeValue));
    }

    public void Send_C031e_EquipRebirth(long _sid)
    {
        Launch.session.Send(make_C031e_EquipRebirth.Make((int)_sid));
    }

    public void Send_C031a_RecycleItem(List<int> _cardSIdList, List<int> _equipSIdList)
    {
        Launch.session.Send(make_C031a_RecycleItem.Make(_cardSIdList, _equipSIdList));
    }

    public void Send_C031b_CompositeItem(List<int> _runeIdList, List<int> _equipSIdList)
    {
        Launch.session.Send(make_C031b_CompositeItem.Make(_runeIdList, _equipSIdList));
    }
    #endregion
}

/// <summary>
/// An equality key made of item type and sid, so the same sid under two types stays distinct. The
/// hash XORs the two field hashes, so equal keys always hash equally.
/// </summary>
public struct RecyleItemID
{
    public long sid;
    public Recyle_ItemType itemType;
    public RecyleItemID(Recyle_ItemType _itemType ,long _sid)
    {
        sid = _sid;
        itemType = _itemType;

    }

    public override bool Equals(object _obj)
    {
        if (_obj is RecyleItemID)
        {
            RecyleItemID _Recycle = (RecyleItemID)_obj;
            return this.sid == _Recycle.sid && this.itemType == _Recycle.itemType;
        }
        else
        {
            return false;
        }
    }

    public override int GetHashCode()
    {
        return this.sid.GetHashCode() ^ this.itemType.GetHashCode();
    }

}

/// <summary>
/// One selected recycle item. Equality compares sid, type and the reward's ItemID.
/// </summary>
public class RecyleItemData
{
    public long sid;
    public Recyle_ItemType itemType;
    public RewardStruct item;

    public RecyleItemData(Recyle_ItemType _itemType, RewardStruct _item, long _sid)
    {
        this.itemType = _itemType;
        this.sid = _sid;
        this.item = _item;
    }

    public override bool Equals(object _obj)
    {
        if (_obj is RecyleItemData)
        {
            // The preceding is-check means this cast cannot yield null.
            RecyleItemData _Recycle = _obj as RecyleItemData;
            return this.sid == _Recycle.sid && this.itemType == _Recycle.itemType && this.item.ItemID == _Recycle.item.ItemID;
        }
        else
        {
            return false;
        }

    }

    public override int GetHashCode()
    {
        return this.sid.GetHashCode() ^ this.itemType.GetHashCode() ^ this.item.GetHashCode();
    }

    #region 价格计算

    /// <summary>
    /// Cards use the table sell price for their item type and id. Equipment looks up the live
    /// EquipInfo by sid and scales its sell price by EquipRecycleGoldFactor, truncating to int: 250
    /// × 0.6 = 150. Chips, and equipment that is not found, give 0.
    /// </summary>
    public int GetPrice()
    {
        int _price = 0;
        if (this.itemType == Recyle_ItemType.Card)
        {
            _price = RefUniformItem.GetItemSell(item.ItemType, item.ItemID);
        }
        else if (this.itemType == Recyle_ItemType.Equip)
        {
            EquipInfo info = Singleton<ItemMgr>.Instance.GetEquipInfo(this.sid);
            if (info != null)
            {
                _price = (int)(RefUniformItem.GetEquipSell(info) * Singleton<GeneralDefine>.Instance.EquipRecycleGoldFactor);
            }
        }
        return _price;
    }

    /// <summary>
    /// Reads the soul stone value from the table matching the item type, and returns 0 for any
    /// other type.
    /// </summary>
    public int GetSoulStone()
    {
        switch (this.itemType)
        {
            case Recyle_ItemType.Card:
                return RefCard.GetCardData(item.ItemID).SoulStone;
            case Recyle_ItemType.CardChip:
                return RefCardChip.GetRefCardChip(item.ItemID).SoulStone;
            case Recyle_ItemType.Equip:
                return RefEquipInfo.GetRefEquip(item.ItemID).SoulStone;
            case Recyle_ItemType.EquipChip:
                return RefEquipChip.GetRef(item.ItemID).SoulStone;
        }
        return 0;
    }

    /// <summary>
    /// Returns how many of this item the player holds, by item type and id.
    /// </summary>
    public int GetChipCount()
    {
        return ItemMgr.GetItemCount(item.ItemType, item.ItemID);
    }

    #endregion

    public string GetName()
    {
        return item.itemName;
    }

}

/// <summary>
/// The constructor builds itemList in a fixed order: gold, exp dust, card, soul stones, evolve
/// stones, then runes. Amounts of zero are left out.
/// </summary>
public class SellResultData
{
    public core.RecycleItemInfo.data itemInfo;
    public Recyle_ViewType viewType;
    public Recyle_Type type;

    public List<RewardStruct> itemList = new List<RewardStruct>();

    public SellResultData(core.RecycleItemInfo.data _itemInfo, Recyle_ViewType _viewType, Recyle_Type _type)
    {
        itemInfo = _itemInfo;
        viewType = _viewType;
        type = _type;
        itemList.Clear();

        if (itemInfo.gold > 0)
        {
            itemList.Add(new RewardStruct(PrizeType.Gold, 0, itemInfo.gold));
        }

        if (itemInfo.expDust > 0)
        {
            itemList.Add(new RewardStruct(PrizeType.ExpDust, 0, itemInfo.expDust));
        }

        if (itemInfo.refId != 0)
        {
            // The card reward is 1 plus refCount; for example, refCount 2 gives 3 cards.
            int _count = 1 + itemInfo.refCount;
            itemList.Add(new RewardStruct(PrizeType.Card, itemInfo.refId, _count));
        }

        if (itemInfo.soulCrystalCount > 0)
        {
            itemList.Add(new RewardStruct(PrizeType.SoulStone, 0, itemInfo.soulCrystalCount));
        }

        if (itemInfo.evolveStoneCount > 0)
        {
            itemList.Add(new RewardStruct(PrizeType.Item, 100, itemInfo.evolveStoneCount));
        }

        // runeCountList is read at the same index as runeIdList, so it must be at least as long or
        // indexing throws.
        for (int i = 0; i < itemInfo.runeIdList.Count; i++)
        {
            itemList.Add(new RewardStruct(PrizeType.Rune,itemInfo.runeIdList[i], itemInfo.runeCountList[i]));
        }
    }

    /// <summary>
    /// Leaves every field at its default, with an empty itemList.
    /// </summary>
    public SellResultData()
    {
    }
}
