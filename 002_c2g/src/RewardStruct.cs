/// <summary>
/// Carries one reward entry, made of an item type, an item ID and a count, together with the
/// uniform-table row, quality and display name that each constructor resolves up front through
/// RefUniformItem. Entries can be built from a uniform row, a type and ID, an equipment instance
/// (which is also kept) or a card. Chip and merge checks read the rune, card-chip and
/// equipment-chip tables. GetSortNum turns that classification into a numeric key in fixed bands,
/// and Sort_Recyle_Melt_Chip compares by quality and then by ID.
/// </summary>
public class RewardStruct 
{
    /// <summary>
    /// 0 when no uniform-table row was given or none was found.
    /// </summary>
    public int UniformID;
    // 临时存储奖励信息对象
    public PrizeType ItemType;
    public int ItemID;
    public int count;
    public int quality;
    public string itemName;
    /// <summary>
    /// Left null by the default constructor and by the constructor given a null row.
    /// </summary>
    public RefUniformItem uniformData;

    /**装备单独存储字段**/
    public EquipInfo equipInfo;

    public RewardStruct()
    {
    }

    //通过UniformTable
    public RewardStruct(RefUniformItem _refUniformItem, int _count)
    {
        // With a null row, quality falls back to 1 and the type, IDs and name are cleared, but the
        // count is still kept.
        count = _count;

        if (_refUniformItem == null)
        {
            quality = 1;
            UniformID = 0;
            ItemType = PrizeType.None;
            ItemID = 0;
            itemName = string.Empty;
            
        }
        else
        {
            quality = RefUniformItem.GetItemQuality(_refUniformItem.ItemType, _refUniformItem.ItemID);
            UniformID = _refUniformItem.UniformID;
            ItemType = _refUniformItem.ItemType;
            ItemID = _refUniformItem.ItemID;
            itemName = RefUniformItem.GetItemName(ItemType, ItemID);
            uniformData = _refUniformItem;
        }
    }
    public RewardStruct(PrizeType _type, int _itemID, int _count)
    {
        // A missing uniform row only sets UniformID to 0; ItemType, ItemID and count keep the
        // values passed in.
        uniformData = RefUniformItem.GetRef(_type, _itemID);
        UniformID = uniformData != null ? uniformData.UniformID : 0;
        ItemType = _type;
        ItemID = _itemID;
        count = _count;
        quality = RefUniformItem.GetItemQuality(ItemType, ItemID);
        itemName = RefUniformItem.GetItemName(ItemType, ItemID);
    }
    public RewardStruct(EquipInfo _equipInfo, int _count)
    {
        // Uses the equipment's table ID as ItemID, so quality and name come from that table entry,
        // while the specific instance is kept in equipInfo.
        uniformData = RefUniformItem.GetRef(PrizeType.Equip, _equipInfo.refEquip.EquipId);
        UniformID = uniformData != null ? uniformData.UniformID : 0;
        ItemType = PrizeType.Equip;
        ItemID = _equipInfo.refEquip.EquipId;
        count = _count;
        quality = RefUniformItem.GetItemQuality(ItemType, ItemID);
        itemName = RefUniformItem.GetItemName(ItemType, ItemID);
        //装备信息
        equipInfo = _equipInfo;
    }
    public RewardStruct(RefCard _card, int _count)
    {
        //可转化的卡片
        if (!_card.IsAwaken)
        {
            ItemID = _card.ID;
        }
        else
        {
            // An awakened card is rewarded under its ConnectionID, so the uniform row, quality and
            // name all come from that linked ID.
            ItemID = _card.ConnectionID;
        }
        uniformData = RefUniformItem.GetRef(PrizeType.Card, ItemID);
        UniformID = uniformData != null ? uniformData.UniformID : 0;
        ItemType = PrizeType.Card;
        count = _count;
        quality = RefUniformItem.GetItemQuality(ItemType, ItemID);
        itemName = RefUniformItem.GetItemName(ItemType, ItemID);
    }

    public void SetNum(int num)
    {
        count = num;
    }

    ////material ==> rune chip ==> and can Synthesis rune   equip chip
    public bool IsCanMerge()
    {
        // Only rune chips, card chips and equipment chips can merge; every other type returns
        // false.
        bool isResult = false;

        switch (ItemType)
        {
            case PrizeType.Rune:
                {
                    RefRune refRune = RefRune.GetRef(ItemID);
                    if (refRune.IsChip())
                    {
                        // A rune chip's required count comes from the rune that consumes it, found
                        // by looking up this chip's ID in that rune's cost lists.
                        RefRune refRun = refRune.GetChipToRune();

                        if (count >= refRun.GetMergeNeedCount(ItemID))
                        {
                            isResult = true;
                        }
                    }
                }
                break;
            case PrizeType.Cardchip:
                {
                    RefCardChip refRune = RefCardChip.GetRefCardChip(ItemID);
                    if (count >= refRune.ChipCount)
                    {
                        isResult = true;
                    }
                }
                break;
            case PrizeType.Equipchip:
                {
                    RefEquipChip refRune = RefEquipChip.GetRef(ItemID);
                    if (count >= refRune.ChipCount)
                    {
                        isResult = true;
                    }
                }
                break;
        }
        return isResult;
    }
    /// <summary>
    /// Card chips and equipment chips count as chips by type alone, while runes depend on their
    /// row's RuneType.
    /// </summary>
    public bool IsChip()
    {
        bool isResult = false;
        switch (ItemType)
        {
            case PrizeType.Rune:
                RefRune refRune = RefRune.GetRef(ItemID);
                if (refRune.IsChip())
                {
                    isResult = true;
                }
                break;
            case PrizeType.Cardchip:
                isResult = true;
                break;
            case PrizeType.Equipchip:
                isResult = true;
                break;
        }
        return isResult;
    }
    public int GetSortNum()
    {
        // This is the default key for types not handled below. Bands: mergeable card, equipment
        // and rune chips at 10M, 11M and 12M; usable and unusable items at 20M and 25M; runes at
        // 40M; equipment at 50M; unmergeable card, equipment and rune chips at 55M, 57M and 60M.
        int sort = 3500000 + ItemID;
        switch (ItemType)
        {
            case PrizeType.Item:
                {
                    RefItem refItem = RefItem.GetRefItem(ItemID);
                    if (refItem != null)
                    {
                        // Item rows add only their ID, with no quality offset.
                        sort = refItem.CanUse ? 20000000 + refItem.ID : 25000000 + refItem.ID;
                    }
                }
                break;

            /*符文*/
            case PrizeType.Rune:
                {
                    RefRune refRune = RefRune.GetRef(ItemID);
                    if (refRune != null)
                    {
                        // The offset 100000 * (7 - quality) gives higher quality a smaller key
                        // within a band. For example, a mergeable rune chip 201 of quality 3 gets
                        // 12000000 + 201 + 400000 = 12400201.
                        int quality = 100000 * (7 - (int)refRune.Quality);
                        if (refRune.IsChip())
                        {
                            if (IsCanMerge())
                            {
                                sort = 12000000 + ItemID + quality; 
                            }
                            else
                            {
                                sort = 60000000 + ItemID + quality; 
                            }
                        }
                        else
                        {
                            sort = 40000000 + ItemID + quality;
                        }
                    }
                }
                break;

            case PrizeType.Equip:
                RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(ItemID);
                int equipQuality = 100000 * (7 - (int)refEquip.Quality);
                sort = 50000000 + ItemID + equipQuality; 
                break;
            case PrizeType.Cardchip:
                RefCardChip refCardChip = RefCardChip.GetRefCardChip(ItemID);
                int carchipQuality = (int)(100000 * (7 - refCardChip.Quality));
                if (IsCanMerge())
                {
                    sort = 10000000 + ItemID + carchipQuality;
                }
                else
                {
                    sort = 55000000 + ItemID + carchipQuality;
                }
                break;
            case PrizeType.Equipchip:
                RefEquipChip refEquipChip = RefEquipChip.GetRef(ItemID);
                int equipchipQuality = (int)(100000 * (7 - refEquipChip.Quality));
                if (IsCanMerge())
                {
                    sort = 11000000 + ItemID + equipchipQuality;
                }
                else
                {
                    sort = 57000000 + ItemID + equipchipQuality;
                }
                break;

        }
        return sort;
    }


    //小碎片排序
    public static int Sort_Recyle_Melt_Chip(RewardStruct x, RewardStruct y)
    {
        // Orders by quality and then, for equal quality, by ItemID, both ascending; the signature
        // fits a Comparison for List.Sort.
        int num = x.quality.CompareTo(y.quality);
        if (num == 0)
        {
            num = x.ItemID.CompareTo(y.ItemID);
        }
        return num;
    }
}
