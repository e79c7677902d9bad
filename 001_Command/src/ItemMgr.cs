/*
 * Keeps the client's copy of the player's bag and answers questions about it. Server packets
 * registered in Init fill dictionaries of items, card chips, equip chips, equips and runes, then
 * broadcast WinMsg updates so windows redraw. The query methods build reward lists, counts,
 * filtered and sorted equip lists, names, icons and qualities from those dictionaries and the Ref
 * tables. The Send_ methods only post requests, and local state changes when the server's reply
 * packets arrive. RefreshEquip also keeps each hero's suit bookkeeping in step with equip
 * ownership. New-item flags are kept in memory and in LocalSave, keyed by player.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RenreVio;
using c2g;
using core;
using core.ProtoEnum;

/// <summary>
/// Used as one shared instance through Singleton&lt;ItemMgr&gt;. Several methods reach it through
/// Singleton&lt;ItemMgr&gt;.Instance instead of this, so they always read and write the shared
/// instance's dictionaries.
/// </summary>
public class ItemMgr : Singleton<ItemMgr>
{
    static public System.Action<RefSuitAttribute> onActivitedNewSuitAttr;

    private int sparchipCount = 0;

    /// <summary>
    /// Keyed by item id, with one ItemInfo per id that carries a running count. RefreshItem and
    /// OnAddItem create entries, and OnDelItem removes an entry once its count reaches 0.
    /// </summary>
    public Dictionary<int, ItemInfo> itemList = new Dictionary<int, ItemInfo>();
    /// <summary>
    /// Keyed by chipId. List packets store the received data objects themselves, and later add and
    /// delete packets change their count in place.
    /// </summary>
    public Dictionary<int, core.CardchipInfo.data> cardchipList = new Dictionary<int, core.CardchipInfo.data>();
    /// <summary>
    /// Keyed by chipId, like cardchipList. An entry is removed whenever an add or delete leaves its
    /// count at 0 or below.
    /// </summary>
    public Dictionary<int, core.EquipchipInfo.data> equipChipList = new Dictionary<int, core.EquipchipInfo.data>();
    /// <summary>
    /// Keyed by the server sid, so each entry is one physical equip and several entries can share a
    /// reference EquipId. equipCardId is the wearing hero's sid, with 0 meaning unworn, and
    /// cellIndex is the slot on that hero.
    /// </summary>
    Dictionary<long, EquipInfo> equipList = new Dictionary<long, EquipInfo>();
    /// <summary>
    /// Holds runes and rune chips together under runeId. Readers split them through RefRune:
    /// GetRuneList and GetRuneChipList use RuneType, the New Item checks use IsChip.
    /// </summary>
    public Dictionary<int, core.RuneInfo.data> runeList = new Dictionary<int, core.RuneInfo.data>();
    /// <summary>
    /// The key is the player id text with the uniform item id appended, so player 1234 and uniform
    /// id 56 give "123456". The value is the uniform id. Entries are only added by CheckIsNew and
    /// only removed by SetItemCheck.
    /// </summary>
    public Dictionary<string, int> newItemList = new Dictionary<string, int>();

    public int SparchipCount
    {
        get
        {
            return sparchipCount;
        }
    }

    /// <summary>
    /// Binds each (main id, sub id) pair to its handler. The literals mix bases: 49–52 are
    /// 0x31–0x34, 70 is 0x46, 80–81 are 0x50–0x51, 100 is 0x64, 104 is 0x68 and 16 is 0x10. Packets
    /// that arrive before this call reach none of these handlers.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 1, OnGetItemList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x02, OnAddItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x03, OnDelItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x04, OnSellItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 6, OnSelectItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x11, OnGetEquipchipList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x12, OnAddEquipchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x13, OnDelEquipchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 49, OnGetCardchipList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 50, OnAddCardchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 51, OnDelCardchip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 52, OnSynthesisCard);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x45, OnGetEquipList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 70, OnSynthesisEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x47, OnPutonEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x48, OnTakedownEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x49, OnEnhanceEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x4a, OnAddEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x4b, OnDelEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x4c, OnUpdateEquipInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 80, OnS0850_PutonEquipSpecial);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 81, OnS0851_TakedownEquipList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x61, OnRuneList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x62, OnSynthesisRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x63, OnPutonRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 100, OnCardQualityUpWithRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x65, OnAddRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x66, OnDelRune);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 0x67, OnDelRuneList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x8, 104, OnUpdateCardRuneList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x11, 16, S1110_WashEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(0x11, 0x11, S1111_WashEquipAccept);
    }

    /// <summary>
    /// Has to name exactly the same pairs and delegates as Init, or a handler stays bound after
    /// teardown.
    /// </summary>
    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 1, OnGetItemList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x02, OnAddItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x03, OnDelItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x04, OnSellItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 6, OnSelectItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x11, OnGetEquipchipList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x12, OnAddEquipchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x13, OnDelEquipchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 49, OnGetCardchipList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 50, OnAddCardchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 51, OnDelCardchip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 52, OnSynthesisCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x45, OnGetEquipList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 70, OnSynthesisEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x47, OnPutonEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x48, OnTakedownEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x49, OnEnhanceEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x4a, OnAddEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x4b, OnDelEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x4c, OnUpdateEquipInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 80, OnS0850_PutonEquipSpecial);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 81, OnS0851_TakedownEquipList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x61, OnRuneList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x62, OnSynthesisRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x63, OnPutonRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 100, OnCardQualityUpWithRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x65, OnAddRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x66, OnDelRune);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 0x67, OnDelRuneList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x8, 104, OnUpdateCardRuneList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x11, 16, S1110_WashEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(0x11, 0x11, S1111_WashEquipAccept);
    }

    /// <summary>
    /// Entries whose refItem is null are left out, so an item id missing from the RefItem table
    /// never shows in this list.
    /// </summary>
    public List<RewardStruct> GetItemList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (ItemInfo info in this.itemList.Values)
        {
            if ((info != null) && (info.refItem != null))
            {
                RewardStruct item = new RewardStruct(PrizeType.Item, info.refItem.ID, info.count);
                result.Add(item);
            }
        }
        return result;
    }

    public List<RewardStruct> GetCardChipList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (core.CardchipInfo.data data in this.cardchipList.Values)
        {
            if (data != null)
            {
                RewardStruct item = new RewardStruct(PrizeType.Cardchip, data.chipId, data.count);
                result.Add(item);
            }
        }
        return result;
    }

    public List<RewardStruct> GetEquipChipList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (core.EquipchipInfo.data data in this.equipChipList.Values)
        {
            if (data != null)
            {
                RewardStruct item = new RewardStruct(PrizeType.Equipchip, data.chipId, data.count);
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Adds one RewardStruct with count 1 per physical equip, worn or not. Three copies of one
    /// EquipId therefore appear as three entries, not one entry of 3.
    /// </summary>
    public List<RewardStruct> GetEquipList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (EquipInfo info in this.equipList.Values)
        {
            if (info != null)
            {
                RewardStruct item = new RewardStruct(info, 1);
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Runes with no RefRune entry are left out here and in GetRuneChipList. Only the RuneType.Rune
    /// ones are kept, and the chip type goes to GetRuneChipList.
    /// </summary>
    public List<RewardStruct> GetRuneList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (core.RuneInfo.data data in this.runeList.Values)
        {
            if (data != null)
            {
                RefRune refData = RefRune.GetRef(data.runeId);
                if (((refData != null) && (refData.RuneType == RuneMaterialType.Rune)))
                {
                    RewardStruct item = new RewardStruct(PrizeType.Rune, data.runeId, data.count);
                    result.Add(item);
                }
            }
        }
        return result;
    }

    public List<RewardStruct> GetRuneChipList()
    {
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (core.RuneInfo.data data in this.runeList.Values)
        {
            if (data != null)
            {
                RefRune refData = RefRune.GetRef(data.runeId);
                if (((refData != null) && (refData.RuneType == RuneMaterialType.RuneChip)))
                {
                    RewardStruct item = new RewardStruct(PrizeType.Rune, data.runeId, data.count);
                    result.Add(item);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Only unworn, unenhanced and unwashed equips count. They are grouped by EquipId into one
    /// RewardStruct each: three plain unworn copies of EquipId 2001 give a single entry with count
    /// 3.
    /// </summary>
    public List<RewardStruct> GetDonateEquipList()
    {
        Dictionary<int, RewardStruct> list = new Dictionary<int, RewardStruct>();
        foreach (EquipInfo equip in this.equipList.Values)
        {
            // Any of the three conditions excludes the equip. An enhanced copy lying in the bag is
            // skipped just like a worn one.
            if (((equip.equipCardId != 0L) || (equip.enhanceLevel > 0)) || equip.HasWashed())
            {
                continue;
            }
            RewardStruct st = null;
            if (!list.TryGetValue(equip.refEquip.EquipId, out st))
            {
                st = new RewardStruct(PrizeType.Equip, equip.refEquip.EquipId, 0);
                list.Add(equip.refEquip.EquipId, st);
            }
            st.count++;
        }
        return new List<RewardStruct>(list.Values);
    }

    /// <summary>
    /// Creates the ItemInfo on first sight and then lets SetData overwrite its fields from the
    /// packet. Any existing count is replaced, not added to.
    /// </summary>
    private void RefreshItem(core.ItemInfo.data _data)
    {
        ItemInfo item = null;
        if (!this.itemList.TryGetValue(_data.itemId, out item))
        {
            item = new ItemInfo();
            this.itemList.Add(_data.itemId, item);
        }

        // Fires GetEvolveStone every time item id 100 is refreshed, which includes a full list
        // rebuild in OnGetItemList.
        if (_data.itemId == 100)
        {
            WinMsg.SendMsg(WinMsgType.GetEvolveStone, new object[] { 0 });
        }

        item.SetData(_data);
    }

    /// <summary>
    /// Applies one server equip record and moves the equip's suit part between heroes when its
    /// owner or slot changes. The reference equip's SuitID is read before the dictionary is
    /// touched, and the owner and cell are captured before SetData overwrites them.
    /// </summary>
    private void RefreshEquip(core.EquipInfo.data _data)
    {
        EquipInfo equipInfo = null;
        RefEquipInfo equip = RefEquipInfo.GetRefEquip(_data.refId);

        // 看这个武装是否存在，不存在的话新建
        int suitId = equip.SuitID;
        int old_equipCardId = 0;
        int new_equipCardId = 0;
        int old_cellIndex = 0;
        
        if (!this.equipList.TryGetValue(_data.sId, out equipInfo))
        {
            equipInfo = new EquipInfo();
            this.equipList.Add(_data.sId, equipInfo);
        }

        // These two values have to be read before SetData. Afterwards equipInfo already holds the
        // new owner and cell, and no change could be detected.
        old_cellIndex = equipInfo.cellIndex;
        old_equipCardId = (int)equipInfo.equipCardId;
        
        // 把新数据设置进去
        equipInfo.SetData(_data);
        new_equipCardId = (int)_data.equipCardId;

        // 如果这个武装是一个没有套装的，那么就不需要修改套装属性
        if (suitId == 0) return;

        // 看操作的类型，决定是在英雄身上加减套装属性
        bool oldEquipOn = false;
        // A normal piece leaves its old owner only when the owner changes. A Special piece also
        // leaves when its cell changes: hero 12 moving a charm from cell 5 to cell 6 gives
        // oldEquipOn true, so the part is removed from 12 and then added back to 12 below.
        if (equip.Index != EquipType.Special)
        {
            oldEquipOn = old_equipCardId != 0 && (old_equipCardId != new_equipCardId);
        }
        else
            oldEquipOn = old_equipCardId != 0 && (old_equipCardId != new_equipCardId || old_cellIndex != equipInfo.cellIndex);
        
        // A piece counts as newly worn when it has an owner now and either had none before or was
        // taken off above. For example, owner 0 becoming 12 adds the suit part to hero 12; owner 12
        // becoming 15 removes it from hero 12 and adds it to hero 15.
        bool newEquipOn = new_equipCardId != 0 && (old_equipCardId == 0 || oldEquipOn);

        // The removal runs before the addition, so a piece that stays on the same hero is never
        // counted twice while it moves. Owners not found by CardListMgr are skipped.
        if (oldEquipOn == true)
        {
            CardInfo ownnerCard = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(old_equipCardId);
            if (ownnerCard != null)
            {
                ownnerCard.RemoveCardSuitEquip(suitId, _data.refId);

                ownnerCard.RefreshSuitAttrs();
            }
        }

        // RefreshSuitAttrs is called on each touched hero after its suit count changes, so both
        // the old and the new owner recompute their suit bonuses.
        if (newEquipOn == true)
        {
            CardInfo ownerCard = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(new_equipCardId);
            if (ownerCard != null)
            {
                ownerCard.AddCardSuitEquip(suitId, _data.refId);

                ownerCard.RefreshSuitAttrs();
            }
        }
    }

    private void DeleteEquip(long _sid)
    {
        this.equipList.Remove(_sid);
    }

    /// <summary>
    /// Returns 0 for item ids not held. The static GetItemCount(PrizeType, int) forwards Item
    /// lookups here.
    /// </summary>
    public int GetItemCount(int _itemId)
    {
        ItemInfo item = null;
        if (!this.itemList.TryGetValue(_itemId, out item))
            return 0;
        return item.count;
    }

    /// <summary>
    /// Counts every copy of the reference EquipId, worn ones included. GetExchangeEquipCount is the
    /// variant that leaves worn copies out.
    /// </summary>
    public int GetEquipCount(int _refId)
    {
        int retVal = 0;
        foreach (EquipInfo info in this.equipList.Values)
        {
            if (info.refEquip.EquipId == _refId)
                retVal++;
        }
        return retVal;
    }

    /// <summary>
    /// Returns 0 when the rune id is absent. Because entries are removed at count 0 or below, a
    /// present entry normally holds a positive count.
    /// </summary>
    public int GetRuneCount(int _runeId)
    {
        core.RuneInfo.data rune = null;
        if (!this.runeList.TryGetValue(_runeId, out rune))
            return 0;
        return rune.count;
    }

    public int GetCardChipCount(int _id)
    {
        core.CardchipInfo.data chip = null;
        if (!this.cardchipList.TryGetValue(_id, out chip))
            return 0;
        return chip.count;
    }

    public int GetEquipChipCount(int _id)
    {
        core.EquipchipInfo.data chip = null;
        if (!this.equipChipList.TryGetValue(_id, out chip))
            return 0;
        return chip.count;
    }

    /// <summary>
    /// Counts the unworn equips of one reference EquipId: the ones an exchange may take.
    /// </summary>
    public int GetExchangeEquipCount(int _refId)
    {
        int retVal = 0;
        foreach (EquipInfo info in this.equipList.Values)
        {
            if (info.refEquip.EquipId == _refId && info.equipCardId == 0)
                retVal++;
        }
        return retVal;
    }

    /// <summary>
    /// Returns null for an unknown sid, since TryGetValue leaves the out variable at its default.
    /// </summary>
    public EquipInfo GetEquipInfo(long _sid)
    {
        EquipInfo equip = null;
        this.equipList.TryGetValue(_sid, out equip);
        return equip;
    }

    /// <summary>
    /// The equipCardId != 0 check stops a call with _cardSid 0 from matching an unworn equip whose
    /// cellIndex happens to equal _cellIndex. The first match in dictionary order is returned.
    /// </summary>
    public EquipInfo GetEquipInfo(long _cardSid, int _cellIndex)
    {
        foreach (EquipInfo equip in this.equipList.Values)
        {
            if ((equip.equipCardId == _cardSid)
                && (equip.cellIndex == _cellIndex) 
                && (equip.equipCardId != 0))
                return equip;
        }
        return null;
    }

    /// <summary>
    /// Matches on owner sid only. Passing 0 returns every unworn equip.
    /// </summary>
    public List<EquipInfo> GetHeroEquip(long _cardSid)
    {
        List<EquipInfo> retList = new List<EquipInfo>();
        foreach (EquipInfo info in this.equipList.Values)
        {
            if (info.equipCardId == _cardSid)
                retList.Add(info);
        }
        return retList;
    }

    public List<EquipInfo> GetAllEquipsByType(EquipType _equipType)
    {
        List<EquipInfo> retList = new List<EquipInfo>();
        foreach (var info in this.equipList.Values)
        {
            if (info.refEquip.Index == _equipType)
                retList.Add(info);
        }
        return retList;
    }

    /// <summary>
    /// Builds a fresh list on each call, so callers may sort or change it without touching
    /// equipList.
    /// </summary>
    public List<EquipInfo> GetUnequipedEquipsByType(EquipType _equipType)
    {
        List<EquipInfo> retList = new List<EquipInfo>();
        foreach (var info in this.equipList.Values)
        {
            if ((info.equipCardId == 0) && (info.refEquip.Index == _equipType))
                retList.Add(info);
        }
        return retList;
    }

    /// <summary>
    /// Sums one scan of equipList per EquipType value, None included. Equips with a type value
    /// outside the enum are never counted, and the cost is the number of types times the number of
    /// equips.
    /// </summary>
    public int GetAllUnEquipedCount()
    {
        int retVal = 0;
        Type type = typeof(EquipType);
        System.Array array = System.Enum.GetValues(type);
        foreach (var item in array)
        {
            EquipType _type = (EquipType)item;
            var list = this.GetUnequipedEquipsByType(_type);
            retVal += list.Count;

        }
        return retVal;
    }

    /// <summary>
    /// Puts the strongest unworn equip into each of the six cells whenever it beats the piece
    /// already in that cell. The requests are only sent here and equipList does not change until
    /// the server replies, so cell 6 has to remove the charm already chosen for cell 5 by hand.
    /// </summary>
    public void AutoMatchingEquip(int _cardSid)
    {
        List<EquipInfo> equipList = new List<EquipInfo>();
        EquipInfo selectedSpecialEquip = null;
        //选择武器，护腿，铠甲，头盔等
        //选择一件特殊护身符，选择另外一件特殊护身符
        for (int cellIndex = 1; cellIndex < 7; cellIndex++)
        {
            EquipType equipType = CellIndexToEquipType(cellIndex);

            // Cells 1–4 each get a fresh list from GetUnequipedEquipsByType. Cell 5 copies its
            // list, and cell 6 reuses that same sorted list, with the charm chosen for cell 5
            // taken out when one was chosen.
            if(cellIndex < 5)
                equipList = Singleton<ItemMgr>.Instance.GetUnequipedEquipsByType(equipType);
            else if(cellIndex == 5)
                equipList = new List<EquipInfo>(Singleton<ItemMgr>.Instance.GetUnequipedEquipsByType(equipType));
            else if(cellIndex == 6 && selectedSpecialEquip != null) //移除特殊护身符1，已选择的防止有同样的装备匹配上
                equipList.Remove(selectedSpecialEquip);

            // An empty list skips the cell. If cell 5 had no unworn Special equips, cell 6 sees
            // the same empty list and is skipped too.
            if (equipList.Count == 0) continue;

            // ComparerEquipInfo sorts by power from high to low, so index 0 is the strongest
            // candidate.
            equipList.Sort(ComparerEquipInfo);

            EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(_cardSid, cellIndex);
            // Example: two unworn charms of power 300 and 200 and nothing worn in cells 5 and 6.
            // Cell 5 sends the 300 charm and remembers it. Cell 6 removes it, leaving [200], and
            // sends that one.
            if ((eq == null) || (eq.GetPower() < equipList[0].GetPower()))
            {
                if (cellIndex == 5)
                    selectedSpecialEquip = equipList[0];
                Singleton<ItemMgr>.Instance.Send_PutonEquip(equipList[0].sId, _cardSid);
            }
                
        }
    }

    /// <summary>
    /// Only unworn, unenhanced and unwashed equips of quality above 3 can be melted. Quality 3 and
    /// below belongs to GetCanSellEquipList, so every unworn equip falls into exactly one of the
    /// two quality bands.
    /// </summary>
    public List<EquipInfo> GetCanMeltEquipList()
    {
        List<EquipInfo> result = new List<EquipInfo>();
        foreach (EquipInfo eq in this.equipList.Values)
        {
            if ((int)eq.refEquip.Quality <= 3)
                continue; 

            if (eq.equipCardId != 0)
                continue;

            if (eq.enhanceLevel > 0)
                continue;

            if (eq.HasWashed())
                continue;

            result.Add(eq);
        }

        result.Sort(EquipInfo.Sort_Recyle_Melt);

        return result;
    }

    /// <summary>
    /// Every held card chip can be melted. The list is only reordered by Sort_Recyle_Melt_Chip.
    /// </summary>
    public List<RewardStruct> GetCanMeltCardChipList()
    {
        List<RewardStruct> result = this.GetCardChipList();
        result.Sort(RewardStruct.Sort_Recyle_Melt_Chip);
        return result;
    }

    public List<RewardStruct> GetCanMeltEquipChipList()
    {
        List<RewardStruct> result = this.GetEquipChipList();
        result.Sort(RewardStruct.Sort_Recyle_Melt_Chip);
        return result;
    }

    /// <summary>
    /// Unworn equips of quality 3 or lower. Unlike melting, enhanced or washed pieces are still
    /// allowed here.
    /// </summary>
    public List<EquipInfo> GetCanSellEquipList()
    {
        List<EquipInfo> result = new List<EquipInfo>();
        foreach (EquipInfo eq in this.equipList.Values)
        {
            if ((int)eq.refEquip.Quality > 3)
                continue;

            if (eq.equipCardId != 0)
                continue;

            result.Add(eq);
        }

        result.Sort(EquipInfo.Sort_Recyle_Sell);

        return result;

    }

    /// <summary>
    /// Only unworn equips that were washed or enhanced at least once qualify, so a plain copy never
    /// appears here.
    /// </summary>
    public List<EquipInfo> GetCanRecastEquipList()
    {
        List<EquipInfo> result = new List<EquipInfo>();
        foreach (EquipInfo eq in this.equipList.Values)
        {
            if (eq.equipCardId != 0)
                continue;

            if (eq.HasWashed() || eq.enhanceLevel > 0)
            {
                result.Add(eq);
            }
        }

        result.Sort(EquipInfo.Sort_Recyle_Sell);

        return result;
    }

    /// <summary>
    /// Takes the rune-type entries from GetRuneList, which already leaves chips out, and keeps
    /// those whose quality is below 3.
    /// </summary>
    public List<RewardStruct> GetCanMergeRuneList()
    {
        List<RewardStruct> result = new List<RewardStruct>();

        List<RewardStruct> runeList = GetRuneList();
        foreach (RewardStruct each in runeList)
        {
            if (each.quality >= 3)
                continue;

            result.Add(each);
        }

        result.Sort(RewardStruct.Sort_Recyle_Melt_Chip);

        return result;
    }

    /// <summary>
    /// Keeps unworn, unenhanced equips of quality 3 and above, so quality 3 appears both here and
    /// in the sell list.
    /// </summary>
    public List<EquipInfo> GetCanMergeEquipList()
    {
        List<EquipInfo> result = new List<EquipInfo>();
        foreach (EquipInfo eq in this.equipList.Values)
        {
            if (eq.enhanceLevel > 0)
                continue;

            if ((int)eq.refEquip.Quality >= 3 && eq.equipCardId == 0)
                result.Add(eq);
        }

        result.Sort(EquipInfo.Sort_Recyle_Sell);

        return result;
    }

    /// <summary>
    /// True when the hero already wears any piece of the same suit, including _eq itself if it is
    /// worn by that hero. Equips without a suit (SuitID 0) always give false.
    /// </summary>
    public static bool IsEquipedSuitPart(long _cardSid, EquipInfo _eq)
    {
        if (_eq.refEquip.SuitID == 0)
            return false;

        List<EquipInfo> equiped = Singleton<ItemMgr>.Instance.GetHeroEquip(_cardSid);
        foreach(EquipInfo eq in equiped)
        {
            if (eq.refEquip.SuitID == 0)
                continue;

            if (eq.refEquip.SuitID == _eq.refEquip.SuitID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Rate and level variants of one stat share the same label, so CritRate and CritLevel both
    /// show the "Prop_CritLevel" text. Unlisted types give an empty string.
    /// </summary>
    public static string GetAttributeName(BuffType buffType)
    {
        switch (buffType)
        {
            case BuffType.MaxHp:
                return GameMessage.GetLang("Prop_MaxHp");
            case BuffType.Percision:
            case BuffType.PercisionLevel:
                return GameMessage.GetLang("Prop_PercisionLevel");
            case BuffType.CritResistRate:
            case BuffType.CritResistLevel:
                return GameMessage.GetLang("Prop_CritResistLevel");
            case BuffType.Parry:
            case BuffType.ParryLevel:
                return GameMessage.GetLang("Prop_ParryLevel");
            case BuffType.Dodge:
            case BuffType.DodgeLevel:
                return GameMessage.GetLang("Prop_DodgeLevel");
            case BuffType.CritRate:
            case BuffType.CritLevel:
                return GameMessage.GetLang("Prop_CritLevel");
            case BuffType.Defend:
                return GameMessage.GetLang("Prop_Defend");
            case BuffType.Attack:
                return GameMessage.GetLang("Prop_Attack");
            case BuffType.DamagePer:
                return GameMessage.GetLang("Prop_TeamSkillDamagePer");
            case BuffType.DefensePer:
                return GameMessage.GetLang("Prop_TeamSkillDefensePer");
            case BuffType.BreakParry:
            case BuffType.BreakParryLevel:
                return GameMessage.GetLang("Prop_BreakParryLevel");
            case BuffType.CritDamage:
                return GameMessage.GetLang("Prop_CritDamage");
            case BuffType.HpLeech:
                return GameMessage.GetLang("Prop_HpLeech");
            case BuffType.AtkSpeed:
                return GameMessage.GetLang("Prop_AtkSpeed");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Flat stats print the raw value. The three percentage stats are stored in hundredths, so 1550
    /// prints as "15.5%" and 200 as "2%". Other types give an empty string.
    /// </summary>
    public static string GetRuneAttributeValue(BuffType buffType, int Value)
    {
        switch (buffType)
        {
            case BuffType.CritLevel:
            case BuffType.CritResistLevel:
            case BuffType.DodgeLevel:
            case BuffType.PercisionLevel:
            case BuffType.ParryLevel:
            case BuffType.BreakParryLevel:
            case BuffType.MaxHp:
            case BuffType.Attack:
            case BuffType.Defend:
                return Value.ToString();               
            case BuffType.HpLeech:
            case BuffType.AtkSpeed:
            case BuffType.CritDamage:
                return Value / 100f + "%";   
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Equip chips and card chips always count as chips. A rune counts only when its RefRune says
    /// so, and an unknown rune id gives false.
    /// </summary>
    static public bool IsChip(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.Equipchip:
            case PrizeType.Cardchip: return true;
            case PrizeType.Rune:
                RefRune refData = RefRune.GetRef(_id);
                return refData == null ? false : refData.IsChip();
            default:
                return false;
        }
    }

    /// <summary>
    /// Currency types take a fixed icon from GeneralDefine. Table-backed types look up their Ref
    /// row and give an empty string when the id is missing. Cards use their model's icon instead of
    /// a card icon field.
    /// </summary>
    static public string GetItemIconID(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.Dollar:       return Singleton<GeneralDefine>.Instance.DollarIcon;
            case PrizeType.Gold:         return Singleton<GeneralDefine>.Instance.GoldIcon;
            case PrizeType.Friendship:   return Singleton<GeneralDefine>.Instance.Friendshipcon;
            case PrizeType.Crystal:      return Singleton<GeneralDefine>.Instance.CrystalIcon;
            case PrizeType.Activity:     return Singleton<GeneralDefine>.Instance.ActivityIcon;
            case PrizeType.TeamExp:      return Singleton<GeneralDefine>.Instance.TeamExpIcon;
            case PrizeType.Fame:         return Singleton<GeneralDefine>.Instance.FameIcon;
            case PrizeType.DreamCoin:    return Singleton<GeneralDefine>.Instance.DreamCoin;
            case PrizeType.SoulStone:    return Singleton<GeneralDefine>.Instance.SoulStoneIcon;
            case PrizeType.ExpDust:      return Singleton<GeneralDefine>.Instance.ExpDustIcon;
            case PrizeType.GuildDonate:  return Singleton<GeneralDefine>.Instance.GuildDonate;
            case PrizeType.FlameGold:    return Singleton<GeneralDefine>.Instance.FlameGold;
            case PrizeType.VipExp:       return Singleton<GeneralDefine>.Instance.VipExp;
            case PrizeType.Item:
                RefItem refItem = RefItem.GetRefItem(_id);
                if (refItem == null)
                    return string.Empty;
                return refItem.IconID;
            case PrizeType.Card:
                RefCard refCard = RefCard.GetCardData(_id);
                if (refCard == null)
                    return string.Empty;
                return RefModel.GetModel(refCard.ModelID).GetIconID();
            case PrizeType.Equip:
                RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(_id);
                if (refEquip == null)
                    return string.Empty;
                return refEquip.Icon;
            case PrizeType.Equipchip:
                RefEquipChip refEquipChip = RefEquipChip.GetRef(_id);
                if (refEquipChip == null)
                    return string.Empty;
                return refEquipChip.Icon;
            case PrizeType.Cardchip:
                RefCardChip refCardChip = RefCardChip.GetRefCardChip(_id);
                if (refCardChip == null)
                    return string.Empty;
                return refCardChip.IconID;
            case PrizeType.Rune:
                RefRune refRune = RefRune.GetRef(_id);
                if (refRune == null)
                    return string.Empty;
                return refRune.Icon;
        }
        return string.Empty;
    }

    /// <summary>
    /// Currencies come from PlayerInforMgr, GuildDonate from GuildMgr, and held goods from the
    /// instance counters above. Dollar and any type without a case, Fame among them, give 0.
    /// </summary>
    static public int GetItemCount(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.Dollar: break;
            case PrizeType.Gold:            return Singleton<PlayerInforMgr>.Instance.playerInfo.money;
            case PrizeType.Friendship:      return Singleton<PlayerInforMgr>.Instance.playerInfo.friendPoint;
            case PrizeType.Crystal:         return Singleton<PlayerInforMgr>.Instance.playerInfo.crystal;
            case PrizeType.Activity:        return Singleton<PlayerInforMgr>.Instance.playerInfo.activity;
            case PrizeType.GuildDonate:     return Singleton<GuildMgr>.Instance.memberInfo.leftDonate;
            case PrizeType.FlameGold:       return Singleton<PlayerInforMgr>.Instance.playerInfo.flameGold;
            case PrizeType.TeamExp:         return Singleton<PlayerInforMgr>.Instance.playerInfo.exp;
            case PrizeType.ExpDust:         return Singleton<PlayerInforMgr>.Instance.playerInfo.expDust;
            case PrizeType.Item:            return Singleton<ItemMgr>.Instance.GetItemCount(_id);
            case PrizeType.Card:            return Singleton<CardListMgr>.Instance.GetCardCount(_id);
            case PrizeType.Equip:           return Singleton<ItemMgr>.Instance.GetEquipCount(_id);
            case PrizeType.Equipchip:       return Singleton<ItemMgr>.Instance.GetEquipChipCount(_id);
            case PrizeType.Cardchip:        return Singleton<ItemMgr>.Instance.GetCardChipCount(_id);
            case PrizeType.DreamCoin:       return Singleton<PlayerInforMgr>.Instance.playerInfo.dreamCoins;
            case PrizeType.SoulStone:       return Singleton<PlayerInforMgr>.Instance.playerInfo.soulStone;
            case PrizeType.Rune:            return Singleton<ItemMgr>.Instance.GetRuneCount(_id);
        }
        return 0;
    }
    /// <summary>
    /// How much of a prize the player can spend: worn equips are kept out, every other type
    /// counts as held.
    /// </summary>
    static public int GetConsumeCount(PrizeType _type, int _id)
    {
        if (_type == PrizeType.Equip)
            return Singleton<ItemMgr>.Instance.GetExchangeEquipCount(_id);
        return GetItemCount(_type, _id);
    }

    /// <summary>
    /// The wash count is read as the held count of item id 93.
    /// </summary>
    static public int GetEquipWashNum()
    {
        return GetItemCount(PrizeType.Item, 93);
    }
    /// <summary>
    /// Types that break out of the switch, or have no case, end with an empty string, as does a
    /// missing Ref row.
    /// </summary>
    static public string GetItemDescribe(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.Dollar: break;
            case PrizeType.Gold:        return GameMessage.GetLang("GoldDesc");
            case PrizeType.Friendship: break;
            case PrizeType.Crystal:     return GameMessage.GetLang("CrystalDesc");
            case PrizeType.Activity: break;
            case PrizeType.TeamExp: break;
            case PrizeType.ExpDust:     return GameMessage.GetLang("ExpDustDesc");
            case PrizeType.GuildDonate: return GameMessage.GetLang("GuildDonateDesc");
            case PrizeType.Item:
                RefItem refItem = RefItem.GetRefItem(_id);
                if (refItem == null)
                    return string.Empty;
                return refItem.GetDescription();
            case PrizeType.Card:
                RefCard refCard = RefCard.GetCardData(_id);
                if (refCard == null)
                    return string.Empty;
                return refCard.GetDescription();
            case PrizeType.Equip:
                RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(_id);
                if (refEquip == null)
                    return string.Empty;
                return refEquip.GetDescription();
            case PrizeType.Equipchip:
                RefEquipChip refEquipChip = RefEquipChip.GetRef(_id);
                if (refEquipChip == null)
                    return string.Empty;
                return refEquipChip.GetDescription();
            case PrizeType.Cardchip:
                RefCardChip refCardChip = RefCardChip.GetRefCardChip(_id);
                if (refCardChip == null)
                    return string.Empty;
                return refCardChip.GetDescription();
            case PrizeType.DreamCoin:   return GameMessage.GetLang("DreamCoinDesc");
            case PrizeType.Fame:        return GameMessage.GetLang("FameDesc");
            case PrizeType.SoulStone:   return GameMessage.GetLang("SoulStoneDesc");
            case PrizeType.Rune:        return RefRune.GetDesc(_id);
        }
        return string.Empty;
    }
    static public string GetItemName(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.Dollar: break;
            case PrizeType.Gold:        return GameMessage.GetLang("$Win_BossLevelResult_Gold");
            case PrizeType.Friendship: break;
            case PrizeType.Crystal:     return GameMessage.GetLang("$crystal");
            case PrizeType.Activity: break;
            case PrizeType.TeamExp: break;
            case PrizeType.ExpDust:     return GameMessage.GetLang("ExpDust");
            case PrizeType.GuildDonate: return GameMessage.GetLang("GuildDonate");
            case PrizeType.Item:
                RefItem refItem = RefItem.GetRefItem(_id);
                if (refItem == null)
                    return string.Empty;
                return refItem.GetName();
            case PrizeType.Card:
                RefCard refCard = RefCard.GetCardData(_id);
                if (refCard == null)
                    return string.Empty;
                return refCard.GetName();
            case PrizeType.Equip:
                RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(_id);
                if (refEquip == null)
                    return string.Empty;
                return refEquip.GetName();
            case PrizeType.Equipchip:
                RefEquipChip refEquipChip = RefEquipChip.GetRef(_id);
                if (refEquipChip == null)
                    return string.Empty;
                return refEquipChip.GetName();
            case PrizeType.Cardchip:
                RefCardChip refCardChip = RefCardChip.GetRefCardChip(_id);
                if (refCardChip == null)
                    return string.Empty;
                return refCardChip.GetName();
            case PrizeType.DreamCoin:   return GameMessage.GetLang("DreamCoin");
            case PrizeType.Fame:        return GameMessage.GetLang("Fame");
            case PrizeType.SoulStone:   return GameMessage.GetLang("SoulStone");
            case PrizeType.Rune:
                RefRune refRune = RefRune.GetRef(_id);
                if (refRune == null)
                    return string.Empty;
                return refRune.GetName();
        }
        return string.Empty;
    }

    /// <summary>
    /// Currencies give 0. Table-backed types give their Ref quality, and a missing row or a type
    /// without a case gives 1.
    /// </summary>
    static public int GetItemQuality(PrizeType _type, int _id)
    {
        switch (_type)
        {
            case PrizeType.None:
            case PrizeType.Dollar:
            case PrizeType.Gold:
            case PrizeType.Friendship:
            case PrizeType.Crystal:
            case PrizeType.Activity:
            case PrizeType.TeamExp:
            case PrizeType.DreamCoin:
            case PrizeType.SoulStone:
            case PrizeType.ExpDust:
            case PrizeType.GuildDonate:
                return 0;
            case PrizeType.Item:
                RefItem refItem = RefItem.GetRefItem(_id);
                if (refItem != null)
                    return refItem.Quality;
                break;
            case PrizeType.Card:
                // Cards are graded by their top star level. With highStar 7, a StarLevel[1] of 7
                // gives 5, 6 gives 4 and anything else gives 3. Turning on openMaxStarAight moves
                // those thresholds up by one.
                int highStar = Singleton<VersionMgr>.Instance.openMaxStarAight ? 8 : 7;
                RefCard refCard = RefCard.GetCardData(_id);
                if (refCard != null && refCard.StarLevel.Count >= 2)
                    return refCard.StarLevel[1] == highStar ? 5 : refCard.StarLevel[1] == highStar - 1 ? 4 : 3;
                break;
            case PrizeType.Equip:
                RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(_id);
                if (refEquip != null)
                    return (int)refEquip.Quality;
                break;
            case PrizeType.Equipchip:
                RefEquipChip refEquipChip = RefEquipChip.GetRef(_id);
                if (refEquipChip != null)
                    return refEquipChip.Quality;
                break;
            case PrizeType.Cardchip:
                RefCardChip refCardChip = RefCardChip.GetRefCardChip(_id);
                if (refCardChip != null)
                    return refCardChip.Quality;
                break;
            case PrizeType.Rune:
                RefRune refRune = RefRune.GetRef(_id);
                if (refRune == null)
                    return 1;
                return (int)refRune.Quality;
        }
        return 1;
    }
    /// <summary>
    /// Counted goods print the "Number" label followed by the count. Cards print their level.
    /// Equips and equip chips print up to two attribute totals.
    /// </summary>
    static public string GetItemInfo(PrizeType _type, int _id, int _count)
    {
        switch (_type)
        {
            case PrizeType.None:
            case PrizeType.Dollar:
            case PrizeType.Gold:
            case PrizeType.Friendship:
            case PrizeType.Crystal:
            case PrizeType.Activity:
            case PrizeType.TeamExp:
            case PrizeType.Item:
            case PrizeType.Cardchip:
            case PrizeType.DreamCoin:
            case PrizeType.SkillPoint:
            case PrizeType.SoulStone:
            case PrizeType.EvolveStone:
            case PrizeType.Fame:
            case PrizeType.Rune:
            case PrizeType.ExpDust:
            case PrizeType.GuildDonate:
            case PrizeType.Other:
                return GameMessage.GetLang("Number") + _count;
            case PrizeType.Card:
                return GameMessage.GetLang("Level") + RefCard.GetCardData(_id).CardLevel;
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    List<string> result = new List<string>();
                    // Each total is UpValue plus BaseValue for that attribute, so base 100 and up
                    // 20 print as the prop name followed by "+120". The two parts are joined with
                    // three spaces, and the loop stops early when the equip has fewer than two
                    // attributes.
                    for (int i = 0; i < 2; i++)
                    {
                        if (i >= equip.AttributeType.Count)
                            break;

                        int value = equip.UpValue[i] + equip.BaseValue[i];
                        BuffType buffType = equip.AttributeType[i];
                        result.Add(string.Format("{0}+{1}", GeneralDefine.GetPropName(buffType), value));
                    }
                    return string.Join("   ", result.ToArray());
                }

            case PrizeType.Equipchip:
                {
                    RefEquipChip piece = RefEquipChip.GetRef(_id);
                    // An equip chip is described through the equip it belongs to, found by its
                    // EquipID.
                    RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(piece.EquipID);
                    List<string> result = new List<string>();
                    for (int i = 0; i < 2; i++)
                    {
                        if (i >= refEquip.AttributeType.Count)
                            break;

                        int value = refEquip.UpValue[i] + refEquip.BaseValue[i];
                        BuffType buffType = refEquip.AttributeType[i];
                        result.Add(string.Format("{0}+{1}", GeneralDefine.GetPropName(buffType), value));
                    }
                    return string.Join("   ", result.ToArray());
                }
        }
        return string.Empty;
    }

    /// <summary>
    /// Currencies are checked by PlayerInforMgr, which handles its own message. Other goods compare
    /// GetItemCount against _count. On a shortfall with _pop set, a fading tip names the good, with
    /// a space before the "NoEnoughtNum" text only when enSpace is on.
    /// </summary>
    static public bool CheckItemCount(PrizeType _type, int _count, int _id = 0, bool _pop = true)
    {
        if (Singleton<GeneralDefine>.Instance.IsCurrency(_type))
            return Singleton<PlayerInforMgr>.Instance.CheckCurrency(_type, _count, _pop);
        if (GetItemCount(_type, _id) >= _count)
            return true;
        if (_pop)
        {
            if (Singleton<VersionMgr>.Instance.enSpace)
            {
                BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GetItemName(_type, _id) + " " +
                GameMessage.GetLang("NoEnoughtNum"));
            }
            else
                BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GetItemName(_type, _id) +
                    GameMessage.GetLang("NoEnoughtNum"));
        }
        return false;
    }

    /// <summary>
    /// Sorts by power from high to low (_eq2 is compared against _eq1), with ties by ascending
    /// EquipId. Powers 500, 500, 300 with ids 9 and 4 on the two 500s give id 4, then id 9, then
    /// the 300.
    /// </summary>
    static public int ComparerEquipInfo(EquipInfo _eq1, EquipInfo _eq2)
    {
        int value = _eq2.GetPower().CompareTo(_eq1.GetPower());
        if (value == 0)
        {
            value = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
        }
        return value;
    }

    /// <summary>
    /// Arranges equips for one hero's picker: the hero's own worn pieces, then unworn pieces of
    /// suits the hero already wears, then unworn fated pieces, then pieces worn by other heroes,
    /// then everything else. Each group is sorted by ComparerEquipInfo. A null card or list gives
    /// null.
    /// </summary>
    static public List<EquipInfo> GetSortedEquipList(CardInfo _card, List<EquipInfo> _origList)
    {
        if (_card == null || _origList == null)
            return null;

        List<EquipInfo> equipedByThis = new List<EquipInfo>();
        List<EquipInfo> fated = new List<EquipInfo>();
        List<EquipInfo> suiter = new List<EquipInfo>();
        List<EquipInfo> equipedByOthers = new List<EquipInfo>();
        List<EquipInfo> others = new List<EquipInfo>();
        List<int> fatedList = _card.cardData.GetCardFateEquipList();

        // Ownership is tested first, then fate, then suit. A worn fated piece therefore lands in a
        // worn group, and an unworn piece that is both fated and part of a worn suit lands in
        // fated.
        for (int i = 0; i < _origList.Count; ++i)
        {
            EquipInfo eq = _origList[i];
            if (eq.equipCardId != 0)
            {
                if (eq.equipCardId == _card.sId)
                    equipedByThis.Add(eq);
                else
                    equipedByOthers.Add(eq);
            }
            else if (fatedList.Contains(eq.refEquip.EquipId))
            {
                fated.Add(eq);
            }
            else if (IsEquipedSuitPart(_card.sId, eq))
            {
                suiter.Add(eq);
            }
            else
            {
                others.Add(eq);
            }
        }
        equipedByThis.Sort(ComparerEquipInfo);
        fated.Sort(ComparerEquipInfo);
        suiter.Sort(ComparerEquipInfo);
        equipedByOthers.Sort(ComparerEquipInfo);
        others.Sort(ComparerEquipInfo);

        // The groups are added in a different order from their classification: suit pieces come
        // before fated pieces in the result.
        equipedByThis.AddRange(suiter);
        equipedByThis.AddRange(fated);

        equipedByThis.AddRange(equipedByOthers);

        equipedByThis.AddRange(others);
        return equipedByThis;
    }

    /// <summary>
    /// Cells 1–4 each take one equip type. Cells 5 and 6 both take Special, and any other index
    /// maps to None.
    /// </summary>
    static public EquipType CellIndexToEquipType(int _cellIndex)
    {
        switch (_cellIndex)
        {
            case 1: return EquipType.Weapon;
            case 2: return EquipType.Armor;
            case 3: return EquipType.Helmet;
            case 4: return EquipType.Trousers;
            case 5:
            case 6: return EquipType.Special;
            default: return EquipType.None;
        }
    }

    /// <summary>
    /// Checks whether needCount of a rune can be made from what is held, recursing into materials
    /// that can be merged themselves. A rune with no materials gives false, so a short base
    /// material ends the recursion with false.
    /// </summary>
    public bool CanMergeRuneEnough(int runeId, int needCount)
    {
        RefRune refRune = RefRune.GetRef(runeId);
        if (refRune == null)
            return false;

        int materialTypes = refRune.CostMaterialList.Count;

        if (materialTypes == 0)
            return false;

        // The gold cost grows with the count: CostGold 500 and needCount 3 need at least 1500
        // money.
        if (Singleton<PlayerInforMgr>.Instance.playerInfo.money < refRune.CostGold * needCount)
            return false;

        for (int i = 0; i < materialTypes; ++i)
        {
            int materialId = refRune.CostMaterialList[i];
            int costCount = refRune.CostCountList[i] * needCount;
            int curCount = Singleton<ItemMgr>.Instance.GetRuneCount(materialId);
            if (curCount < costCount)
            {
                // Only the shortfall is merged further. If 2 of a rune need 3 of material A each,
                // the cost is 6; with 4 held, the method asks whether 2 of A can be merged.
                if (!CanMergeRuneEnough(materialId, (costCount - curCount)))
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Builds the same key as CheckIsNew, so an id is new only while it stays in the in-memory list
    /// for the current player.
    /// </summary>
    public bool CheckItemIsNew(int uniformItemId)
    {
        return Singleton<ItemMgr>.Instance.newItemList.ContainsKey(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId);
    }

    /// <summary>
    /// Clears the in-memory flag only. The LocalSave key written by CheckIsNew stays, so CheckIsNew
    /// will not mark the same id new again for this player.
    /// </summary>
    public void SetItemCheck(int uniformItemId)
    {
        if (Singleton<ItemMgr>.Instance.newItemList.ContainsKey(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId))
        {
            Singleton<ItemMgr>.Instance.newItemList.Remove(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId);
        }
    }

    /// <summary>
    /// A missing rune gives a new zero-count object that is not added to runeList, so changes made
    /// to it are lost.
    /// </summary>
    public core.RuneInfo.data GetRuneInfo(int runeId)
    {
        core.RuneInfo.data rune = null;
        if (!this.runeList.TryGetValue(runeId, out rune))
        {
            rune = new core.RuneInfo.data();
            rune.runeId = runeId;
            rune.count = 0;
        }

        return rune;
    }

    /// <summary>
    /// True when some empty rune cell could take its required rune now: it is held or can be merged
    /// once, and the hero's level reaches NeedLevel. Filled cells (id other than 0) are skipped.
    /// </summary>
    public bool HasRuneToHero(CardInfo cardInfo)
    {
        if (cardInfo == null)
            return false;

        int maxCell = cardInfo.equipRuneId.Count;
        for (int cellIndex = 0; cellIndex < maxCell; ++cellIndex)
        {
            int runeId = cardInfo.equipRuneId[cellIndex];

            if (runeId != 0)
                continue;

            int needRuneId = cardInfo.cardData.GetNeedRuneId(cardInfo.quality, cellIndex);

            RefRune needRef = RefRune.GetRef(needRuneId);

            // A required rune id missing from RefRune stops the whole check with false, even if a
            // later cell would qualify.
            if(needRef == null)
                return false;

            if (Singleton<ItemMgr>.Instance.GetRuneCount(needRuneId) == 0 &&
                !Singleton<ItemMgr>.Instance.CanMergeRuneEnough(needRuneId, 1))
                continue;

            if (needRef.NeedLevel > cardInfo.level)
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true when the count of unworn equips has reached limitEquipNum, meaning the bag is
    /// full. With _pop set, a prompt offers PopToBuyEquipNum or a jump to the recycle window on its
    /// Sell tab.
    /// </summary>
    public bool CheckEquipLimit(bool _pop = true)
    {
        if (Singleton<ItemMgr>.Instance.GetAllUnEquipedCount() >= Singleton<GameSettingMgr>.Instance.limitEquipNum)
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Equip_Full"),               //TITLE
                GameMessage.GetLang("$Win_Lose_Expansion"),                                 //SUBTITLE
                GameMessage.GetLang("$Win_ShopMarket_TagReclye"),                      //CANCEL
                Singleton<PlayerInforMgr>.Instance.PopToBuyEquipNum,                      //OK
                () =>
                {
                    //跳转到回收
                    BaseWindowWrapper<RecyleWindow>.instance.sellGroup.OnSetTgeItemType();
                    BaseWindowWrapper<RecyleWindow>.instance.DefaultOpen(Recyle_Type.Sell);
                }
                );
            }
            return true;
        }
        return false;
    }
    #region ReceiveServerMessage

    /// <summary>
    /// Rebuilds itemList from scratch. Items absent from the packet disappear, and one
    /// UpdateUniformItem message follows the rebuild.
    /// </summary>
    void OnGetItemList(NetworkPacket _msg)
    {
        c2g.S_ItemList.data data = _msg.GetPacketData<c2g.S_ItemList.data>();
        itemList.Clear();
        for (int i = 0; i < data.list.Count; ++i)
        {
            RefreshItem(data.list[i]);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item });
    }

    /// <summary>
    /// Adds to the running count rather than replacing it. A new entry gets its refItem directly
    /// instead of going through SetData, and gainTime is overwritten on every add.
    /// </summary>
    void OnAddItem(NetworkPacket _msg)
    {
        c2g.S_AddItem.data data = _msg.GetPacketData<c2g.S_AddItem.data>();
        ItemInfo item = null;
        if (!this.itemList.TryGetValue(data.itemId, out item))
        {
            item = new ItemInfo();
            item.refItem = RefItem.GetRefItem(data.itemId);
            this.itemList.Add(data.itemId, item);
        }
        item.gainTime = data.gainTimeS;
        item.count += data.count;

        if (data.itemId == 100)
        {
            WinMsg.SendMsg(WinMsgType.GetEvolveStone, new object[] { 0 });
        }

        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item });

        // Runs after the update broadcast, so the new flag is set after windows first redraw for
        // this change.
        CheckIsNew(PrizeType.Item,data.itemId);
    }
    /// <summary>
    /// Marks an id new only if neither the in-memory list nor LocalSave has the player-scoped key.
    /// Writing the LocalSave key means each id is flagged once per player on this device.
    /// </summary>
    void CheckIsNew(PrizeType type,int itemId)
    {
        int uniformItemId = RefUniformItem.GetUniformItemId(type, itemId);
        if (!Singleton<ItemMgr>.Instance.newItemList.ContainsKey(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId) &&
           !LocalSave.HasKey(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId))
        {
            Singleton<ItemMgr>.Instance.newItemList.Add(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId, uniformItemId);
            LocalSave.SetString(Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString() + uniformItemId, "1");
        }
    }

    /// <summary>
    /// Subtracting more than is held stops at 0 through Mathf.Max: 3 held minus 5 gives 0, and the
    /// entry is removed. Unknown ids change nothing, but the update message is still sent.
    /// </summary>
    void OnDelItem(NetworkPacket _msg)
    {
        c2g.S_DelItem.data data = _msg.GetPacketData<c2g.S_DelItem.data>();
        ItemInfo item = null;
        if (this.itemList.TryGetValue(data.itemId, out item))
        {
            item.count = Mathf.Max(0, item.count - data.count);
            if (item.count == 0)
                this.itemList.Remove(data.itemId);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item });
    }

    /// <summary>
    /// The gold shown is computed locally as Price times count from RefUniformItem: price 50 and
    /// count 3 show 150 gold in the reward window. An unknown item id shows nothing.
    /// </summary>
    void OnSellItem(NetworkPacket _msg)
    {
        c2g.S_SellItem.data data = _msg.GetPacketData<c2g.S_SellItem.data>();
        if (data.res == GeneralErrorResult.GENERAL_SUCCESS)
        {
            RefUniformItem refitem = RefUniformItem.GetRef(data.itemId);
            if (refitem == null)
                return;

            RewardStruct st = new RewardStruct(PrizeType.Gold, 0, refitem.Price * data.count);
            List<RewardStruct> getSts = new List<RewardStruct>();
            getSts.Add(st);
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(getSts);
        }
        else
        {
            GameMessage.ShowMessage("SellFail");
        }
    }

    /// <summary>
    /// On success the prize list goes to the chest-opening window. On failure the result code's
    /// enum name is passed to ShowMessage.
    /// </summary>
    void OnSelectItem(NetworkPacket _msg)
    {
        c2g.S_SelectItem.data data = _msg.GetPacketData<c2g.S_SelectItem.data>();
        if (data.res == GeneralErrorResult.GENERAL_SUCCESS)
        {
            BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(data.prizeList, null);
        }
        else
        {
            GameMessage.ShowMessage(data.res.ToString());

        }
    }

    #endregion

    #region PieceBag

    /// <summary>
    /// Replaces the whole list. The received objects themselves become the stored entries, and a
    /// chipId repeated in the packet makes Dictionary.Add throw.
    /// </summary>
    void OnGetEquipchipList(NetworkPacket _msg)
    {
        c2g.S_EquipchipList.data data = _msg.GetPacketData<c2g.S_EquipchipList.data>();
        equipChipList.Clear();
        foreach(core.EquipchipInfo.data chip in data.list)
        {
            equipChipList.Add(chip.chipId, chip);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip });
    }

    /// <summary>
    /// The packet count is added to an existing entry, which is removed if the total drops to 0 or
    /// below. An unseen chipId is stored with the packet count as it stands.
    /// </summary>
    void OnAddEquipchip(NetworkPacket _msg)
    {
        c2g.S_AddEquipchip.data data = _msg.GetPacketData<c2g.S_AddEquipchip.data>();
        core.EquipchipInfo.data chip = null;
        if (this.equipChipList.TryGetValue(data.chipId, out chip))
        {
            chip.count = chip.count + data.count;
            if (chip.count <= 0)
            {
                this.equipChipList.Remove(data.chipId);
            }
        }
        else
        {
            chip = new core.EquipchipInfo.data();
            chip.chipId = data.chipId;
            chip.count = data.count;
            this.equipChipList.Add(chip.chipId, chip);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip });
        CheckIsNew(PrizeType.Equipchip, data.chipId);
    }

    /// <summary>
    /// Removes the entry once the count reaches 0 or below. Unknown chip ids are ignored, but the
    /// update is still broadcast.
    /// </summary>
    void OnDelEquipchip(NetworkPacket _msg)
    {
        c2g.S_DelEquipchip.data data = _msg.GetPacketData<c2g.S_DelEquipchip.data>();
        core.EquipchipInfo.data chip = null;
        if (this.equipChipList.TryGetValue(data.chipId, out chip))
        {
            chip.count = chip.count - data.count;
            if (chip.count <= 0)
            {
                this.equipChipList.Remove(data.chipId);
            }
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip });
    }

    void OnGetCardchipList(NetworkPacket _msg)
    {
        c2g.S_CardchipList.data data = _msg.GetPacketData<c2g.S_CardchipList.data>();
        cardchipList.Clear();
        foreach (core.CardchipInfo.data chip in data.list)
        {
            cardchipList.Add(chip.chipId, chip);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip });
    }

    /// <summary>
    /// A new entry starts from the default count and then takes the packet count through +=, which
    /// gives the same result as assigning it.
    /// </summary>
    void OnAddCardchip(NetworkPacket _msg)
    {
        c2g.S_AddCardchip.data data = _msg.GetPacketData<c2g.S_AddCardchip.data>();
        core.CardchipInfo.data chip = null;
        if (!this.cardchipList.TryGetValue(data.chipId, out chip))
        {
            chip = new core.CardchipInfo.data();
            chip.chipId = data.chipId;
            this.cardchipList.Add(data.chipId, chip);
        }
        chip.count += data.count;
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip });
        CheckIsNew(PrizeType.Cardchip, data.chipId);
    }

    void OnDelCardchip(NetworkPacket _msg)
    {
        c2g.S_DelCardchip.data data = _msg.GetPacketData<c2g.S_DelCardchip.data>();
        core.CardchipInfo.data chip = null;
        if (this.cardchipList.TryGetValue(data.chipId, out chip))
        {
            chip.count = chip.count - data.count;
            if (chip.count <= 0)
                this.cardchipList.Remove(data.chipId);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip });
    }

    /// <summary>
    /// Success leaves state alone here. Failures show the result code's enum name.
    /// </summary>
    void OnSynthesisCard(NetworkPacket _msg)
    {
        c2g.S_SynthesisCard.data data = _msg.GetPacketData<c2g.S_SynthesisCard.data>();
        switch (data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                break;
            default:
                GameMessage.ShowMessage(data.res.ToString());
                break;
        }
    }

    /// <summary>
    /// Rebuilds equipList through RefreshEquip. Every entry is new, so its old owner is 0 and each
    /// worn suit piece is added to its hero's suit count again. No WinMsg is sent.
    /// </summary>
    void OnGetEquipList(NetworkPacket _msg)
    {
        c2g.S_EquipList.data data = _msg.GetPacketData<c2g.S_EquipList.data>();
        this.equipList.Clear();
        for (int i = 0; i < data.lst.Count; ++i)
        {
            RefreshEquip(data.lst[i]);
        }
    }

    void OnSynthesisEquip(NetworkPacket _msg)
    {
        c2g.S_SynthesisEquip.data data = _msg.GetPacketData<c2g.S_SynthesisEquip.data>();
        switch (data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                break;
            default:
                GameMessage.ShowMessage(data.res.ToString());
                break;
        }
    }

    /// <summary>
    /// Reads the reply but changes no state. In this class, ownership in equipList changes only
    /// through RefreshEquip, OnS0851_TakedownEquipList and DeleteEquip.
    /// </summary>
    void OnPutonEquip(NetworkPacket _msg)
    {
        c2g.S_PutonEquip.data data = _msg.GetPacketData<c2g.S_PutonEquip.data>();
        if (!data.success)
            return;
    }

    void OnTakedownEquip(NetworkPacket _msg)
    {
        c2g.S_TakedownEquip.data data = _msg.GetPacketData<c2g.S_TakedownEquip.data>();
        if (!data.success)
            return;
    }

    void OnEnhanceEquip(NetworkPacket _msg)
    {
        c2g.S_EnhanceEquip.data data = _msg.GetPacketData<c2g.S_EnhanceEquip.data>();
        switch (data.res)
        {
            case EnhanceEquipResult.ENHANCE_EQUIP_SUCCESS:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// New equips go through RefreshEquip, so an equip that arrives already worn adds its suit part
    /// to its owner.
    /// </summary>
    void OnAddEquip(NetworkPacket _msg)
    {
        c2g.S_AddEquip.data data = _msg.GetPacketData<c2g.S_AddEquip.data>();
       RefreshEquip(data.newEquip);
    }

    /// <summary>
    /// Drops the entry by sid without touching any hero's suit bookkeeping.
    /// </summary>
    void OnDelEquip(NetworkPacket _msg)
    {
        c2g.S_DelEquip.data data = _msg.GetPacketData<c2g.S_DelEquip.data>();
       DeleteEquip(data.sId);
    }

    /// <summary>
    /// Owner or cell changes sent here are what move suit parts between heroes.
    /// </summary>
    void OnUpdateEquipInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateEquipInfo.data data = _msg.GetPacketData<c2g.S_UpdateEquipInfo.data>();
        RefreshEquip(data.info);
    }

    void OnS0850_PutonEquipSpecial(NetworkPacket _msg)
    {
        c2g.S_PutonEquipSpecial.data data = _msg.GetPacketData<c2g.S_PutonEquipSpecial.data>();
        if (!data.success)
            return;
    }

    /// <summary>
    /// Sets the owner of each listed sid to 0 in place and skips sids that are not held. This path
    /// does not go through RefreshEquip.
    /// </summary>
    void OnS0851_TakedownEquipList(NetworkPacket _msg)
    {
        c2g.S_TakedownEquipList.data data = _msg.GetPacketData<c2g.S_TakedownEquipList.data>();
        foreach (long sid in data.sId)
        {
            EquipInfo info = Singleton<ItemMgr>.Instance.GetEquipInfo(sid);
            if (info != null)
                info.equipCardId = 0;
        }
    }

    #endregion

    #region RunePageData

    /// <summary>
    /// Replaces runeList with the packet's objects. A runeId repeated in the packet makes
    /// Dictionary.Add throw.
    /// </summary>
    void OnRuneList(NetworkPacket _msg)
    {
        c2g.S_RuneList.data data = _msg.GetPacketData<c2g.S_RuneList.data>();
        runeList.Clear();
        foreach (core.RuneInfo.data rune in data.lst)
        {
            runeList.Add(rune.runeId, rune);
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
    }

    void OnSynthesisRune(NetworkPacket _msg)
    {
        c2g.S_SynthesisRune.data data = _msg.GetPacketData<c2g.S_SynthesisRune.data>();

        if (data.res == GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("SynthesisSuccess");
        }
        else
        {
            GameMessage.ShowMessage(data.res.ToString());
        }
    }

    /// <summary>
    /// Only asks rune views to redraw. Hero rune data changes through OnUpdateCardRuneList.
    /// </summary>
    void OnPutonRune(NetworkPacket _msg)
    {
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
    }

    /// <summary>
    /// The maximum-quality result gets its own message, and every other failure shares
    /// "QualityUpFail".
    /// </summary>
    void OnCardQualityUpWithRune(NetworkPacket _msg)
    {
        c2g.S_CardQualityUpWithRune.data data = _msg.GetPacketData<c2g.S_CardQualityUpWithRune.data>();
        switch (data.result)
        {
            case QualityUpResult.QUALITY_UP_SUCCESS:
                break;
            case QualityUpResult.QUALITY_UP_FULL_QUALITY:
                GameMessage.ShowMessage("QualityUpMax");
                break;
            default:
                GameMessage.ShowMessage("QualityUpFail");
                break;
        }
    }

    /// <summary>
    /// Adds to the running count, then sends UpdateRuneCount for this id before the general update
    /// and the new-item check.
    /// </summary>
    void OnAddRune(NetworkPacket _msg)
    {
        c2g.S_AddRune.data data = _msg.GetPacketData<c2g.S_AddRune.data>();
        core.RuneInfo.data rune = null;
        if (!this.runeList.TryGetValue(data.runeId, out rune))
        {
            rune = new core.RuneInfo.data();
            rune.runeId = data.runeId;
            this.runeList.Add(data.runeId, rune);
        }

        rune.count += data.count;

        WinMsg.SendMsg(WinMsgType.UpdateRuneCount, new object[1] { data.runeId });
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
        CheckIsNew(PrizeType.Rune, data.runeId);
    }

    void OnDelRune(NetworkPacket _msg)
    {
        c2g.S_DelRune.data data = _msg.GetPacketData<c2g.S_DelRune.data>();
        DelOneRune(data.runeId, data.count);
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
    }

    /// <summary>
    /// runeIds and countList are parallel lists read by the same index. Each DelOneRune sends its
    /// own updates, and one more UpdateUniformItem follows the loop.
    /// </summary>
    void OnDelRuneList(NetworkPacket _msg)
    {
        c2g.S_DelRuneList.data data = _msg.GetPacketData<c2g.S_DelRuneList.data>();
        for (int i = 0; i < data.runeIds.Count; ++i)
        {
            DelOneRune(data.runeIds[i], data.countList[i]);
        }

        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
    }

    /// <summary>
    /// The subtraction is not clamped. Any result of 0 or below removes the entry. Missing ids
    /// still trigger both messages.
    /// </summary>
    void DelOneRune(int runeId, int count)
    {
        core.RuneInfo.data rune = null;
        if (this.runeList.TryGetValue(runeId, out rune))
        {
            rune.count = rune.count - count;
            if (rune.count <= 0)
            {
                this.runeList.Remove(runeId);
            }
        }

        WinMsg.SendMsg(WinMsgType.UpdateRuneCount, new object[1] { runeId });
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] { PrizeType.Rune });
    }

    #endregion

    #region New Item
    /// <summary>
    /// Short-circuits in the written order, so later categories are not scanned once a new entry is
    /// found.
    /// </summary>
    public bool BagHasNew()
    {

   return RuneHasNew() || RuneChipHasNew()|| ItemHasNew() || CardChipHasNew()|| EquipchipHasNew();
    }
    /// <summary>
    /// Runes without a Ref row are skipped. Only non-chip runes are checked here, and
    /// RuneChipHasNew takes the rest.
    /// </summary>
    public bool RuneHasNew()
    {
       foreach (core.RuneInfo.data data in runeList.Values)
        {
            RefRune refData = RefRune.GetRef(data.runeId);
            if (refData == null)
                continue;
            if (refData.IsChip() == true)
                continue;

           int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Rune, data.runeId);
            if (Singleton<ItemMgr>.Instance.CheckItemIsNew(uniformItemId))
                return true;
        }

        return false;
    }

    public bool RuneChipHasNew()
    {
        foreach (core.RuneInfo.data data in runeList.Values)
        {
            RefRune refData = RefRune.GetRef(data.runeId);
            if (refData == null)
                continue;
            if (refData.IsChip() == false)
                continue;

            int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Rune, data.runeId);
            if (Singleton<ItemMgr>.Instance.CheckItemIsNew(uniformItemId))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Reads the id through refItem, so each entry here needs a non-null refItem.
    /// </summary>
    public bool ItemHasNew()
    {
        foreach (ItemInfo info in itemList.Values)
        {
            int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Item, info.refItem.ID);
            if (Singleton<ItemMgr>.Instance.CheckItemIsNew(uniformItemId))
                return true;
        }

        return false;
    }

    public bool CardChipHasNew()
    {
        foreach (core.CardchipInfo.data data in cardchipList.Values)
        {
            int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Cardchip, data.chipId);
            if (Singleton<ItemMgr>.Instance.CheckItemIsNew(uniformItemId))
                return true;
        }

        return false;
    }

    public bool EquipchipHasNew()
    {
        foreach (core.EquipchipInfo.data data in equipChipList.Values)
        {
            int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Equipchip, data.chipId);
            if (Singleton<ItemMgr>.Instance.CheckItemIsNew(uniformItemId))
                return true;
        }

        return false;
    }
    #endregion

    #region Replace all Hero's Rune
    /// <summary>
    /// Replaces the hero's whole rune-id list with the packet's list and lets the card recompute
    /// from it.
    /// </summary>
    void OnUpdateCardRuneList(NetworkPacket _msg)
    {
        c2g.S_UpdateCardRuneList.data data = _msg.GetPacketData<c2g.S_UpdateCardRuneList.data>();
        CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)data.sId);
        card.equipRuneId = data.runeIds;
        card.RefreshRune();
    }
    #endregion

    /// <summary>
    /// Only failures are handled, by showing the result code's enum name.
    /// </summary>
    void S1110_WashEquip(NetworkPacket _msg)
    {
        c2g.S_WashEquip.data data = _msg.GetPacketData<c2g.S_WashEquip.data>();
        if (data.result != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.result.ToString());
            return;
        }
    }

    void S1111_WashEquipAccept(NetworkPacket _msg)
    {
    }

    #region RequireAndSend
    // 物品列表
    public void Send_RequireItemList()
    {
        Launch.session.Send(make_C0801_ItemList.Make());
    }
    // 出售物品
    public void Send_SellItem(int _itemId, int _count)
    {
        Launch.session.Send(make_C0804_SellItem.Make(_itemId, _count));
    }
    // 使用物品
    public void Send_UseItem(int _itemId, int _count)
    {
        // The activity cap check runs before the card limit check. When the cap prompt opens, this
        // call returns, and only the prompt's confirm button sends the request.
        if (CheckHpMore(_itemId,_count))
        {
            return;
        }
        if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
            return;
        Launch.session.Send(make_C0805_UseItem.Make(_itemId, _count));
    }

    bool CheckHpMore(int _itemId, int _count)
    {

        // Only items 98 and 103 are checked. Their activity gain is read from the first reward of
        // the item's RewardList.
        if (_itemId == 98 || _itemId == 103)
        {
            RefItem refItem = RefItem.GetRefItem(_itemId);
            if (refItem == null)
                return false;
            int hp = RefReward.GetValue(refItem.RewardList[0], PrizeType.Activity);
            // Example: activity 950 and a gain of 60 with count 1 give 1010, which is above 999,
            // so the prompt opens instead of sending. A count of 0 never triggers it.
            if (Singleton<PlayerInforMgr>.Instance.playerInfo.activity + hp * _count > 999)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(string.Format(GameMessage.GetLang("USE_ACTIVITY_ITEM_TIP"), 999), () =>
                {
                    Launch.session.Send(make_C0805_UseItem.Make(_itemId, _count));
                },
                 () => {});
                return true;
            }
        }
        return false;
    }

    // 选择物品
    public void Send_SelectItem(int _itemId, RewardStruct _select)
    {
        // The card limit is only checked when the chosen reward is a card. The choice is sent as a
        // one-element list holding its UniformID.
        if (_select.ItemType == PrizeType.Card)
        {
            if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
                return;
        }
        List<int> _selectId = new List<int>();
        _selectId.Add(_select.UniformID);
        Launch.session.Send(make_C0806_SelectItem.Make(_itemId, _selectId));
    }
    // 请求装备碎片列表
    public void Send_RequireEquipchipList()
    {
        Launch.session.Send(make_C0811_EquipchipList.Make());
    }
    // 请求武将碎片列表
    public void Send_RequireCardchipList()
    {
        Launch.session.Send(make_C0831_CardchipList.Make());
    }
    // 合成卡牌
    public void Send_SynthesisCard(int _chipID, int _count)
    {
        // Returns without sending when CheckLimitCard reports the card limit.
        if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
            return;
        Launch.session.Send(make_C0834_SynthesisCard.Make(_chipID, _count));
    }
    // 装备列表
    public void Send_RequireEquipList()
    {
        Launch.session.Send(make_C0845_EquipList.Make());
    }
    // 合成装备
    public void Send_SynthesisEquip(int _refid, int _count)
    {
        Launch.session.Send(make_C0846_SynthesisEquip.Make(_refid, _count));
    }
    // 将装备装备到武将
    public void Send_PutonEquip(long _sid, long _cardSid)
    {
        // Sends no cell index. AutoMatchingEquip uses this for every cell, cells 5 and 6 included,
        // and local ownership changes only when the server's equip update arrives.
        Launch.session.Send(make_C0847_PutonEquip.Make(_sid, _cardSid));
    }
    // 将装备从武将身上卸下
    public void Send_TakedownEquip(long _sid)
    {
        Launch.session.Send(make_C0848_TakedownEquip.Make(_sid));
    }
    // 装备升级
    public void Send_EnhanceEquip(long _sid, int _times)
    {
        Launch.session.Send(make_C0849_EnhanceEquip.Make(_sid, _times));
    }
    // 将特殊装备装备到英雄的特殊位置上
    public void Send_0850_PutonEquipSpecial(long _sid, long _cardSid, int _cellIndex)
    {
        Launch.session.Send(make_C0850_PutonEquipSpecial.Make(_sid, _cardSid, _cellIndex));
    }
    // 批量卸下装备
    public void Send_0851_TakedownEquipList(List<long> sidList)
    {
        Launch.session.Send(make_C0851_TakedownEquipList.Make(sidList));
    }
    // 请求符文列表
    public void Send_RuneList()
    {
        Launch.session.Send(make_C0861_RuneList.Make());
    }

    // 合成符文
    public void Send_SynthesisRune(int runeId, int count)
    {
        Launch.session.Send(make_C0862_SynthesisRune.Make(runeId, count));
    }

    // 镶嵌符文
    public void Send_PutonRune(long cardSid, int runeId, int index)
    {
        Launch.session.Send(make_C0863_PutonRune.Make(cardSid, runeId, index));
    }

    // 突破武将
    public void Send_CardQualityUpWithRune(long cardSid)
    {
        Launch.session.Send(make_C0864_CardQualityUpWithRune.Make(cardSid));
    }
    // 洗炼装备
    public void Send_C1110_WashEquip(int _eqSid, EquipWashType _washType, int _times)
    {
        Launch.session.Send(make_C1110_WashEquip.Make(_eqSid, (int)_washType, _times));
    }
    // 洗炼装备接受
    public void Send_C1111_WashEquipAccept(int _eqSid)
    {
        Launch.session.Send(make_C1111_WashEquipAccept.Make(_eqSid));
    }

    /// <summary>
    /// Enchants an equip: _locks holds 1 for each bonus line kept and 0 for each rerolled,
    /// _costType the currency paid; the reply (17,18) goes to the enchanting window.
    /// </summary>
    public void Send_C1112_WashEquip(int _eqSid, List<int> _locks, int _costType)
    {
        Launch.session.Send(make_C1112_EnchantEquip.Make(_eqSid, _locks, _costType));
    }
    #endregion
}
