/*
 * A reward entry ready for display, holding type, item ID, count, quality and localized name. It
 * also keeps the matching RefUniformItem row when there is one, and the EquipInfo or CardInfo it
 * was built from. Each constructor fills the same core fields from a different source and asks
 * ItemMgr for quality and name. IsCanMerge and IsChip answer chip questions per type. GetSortNum
 * turns an entry into a banded ordering key, and Sort_Recyle_Melt_Chip orders entries by quality,
 * then by ItemID.
 */
using System;

public class RewardStruct
{
    
	public int	UniformID;		// 展示道具的ID   即RefUniformItem的UniformID
	public PrizeType ItemType;
	public int ItemID;
	public int count;
	public int quality;

	public string itemName;
	public RefUniformItem uniformData;

	public EquipInfo equipInfo;
	public CardInfo	card;

	public RewardStruct()
        {
        }

	/// <summary>
	/// A null row gives a placeholder with quality 1, type None, ID 0 and an empty name, and
	/// uniformData stays null.
	/// </summary>
	public RewardStruct(RefUniformItem _refUniformItem,int _count)
	{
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
            quality = ItemMgr.GetItemQuality(_refUniformItem.ItemType, _refUniformItem.ItemID);
            UniformID = _refUniformItem.UniformID;
            ItemType = _refUniformItem.ItemType;
            ItemID = _refUniformItem.ItemID;
            itemName = ItemMgr.GetItemName(_refUniformItem.ItemType, _refUniformItem.ItemID);
            uniformData = _refUniformItem;
        }
	}

	public RewardStruct(PrizeType _type,int _itemID,int _count)
	{
		uniformData = RefUniformItem.GetRef (_type, _itemID);
        // Items with no uniform row get UniformID 0; uniformData stays null.
        UniformID = uniformData != null ? uniformData.UniformID : 0;
		 
		ItemType = _type;
		ItemID = _itemID;
		count = _count;
		quality = ItemMgr.GetItemQuality (ItemType, ItemID);
		itemName = ItemMgr.GetItemName (_type, _itemID);
	}

	public RewardStruct(EquipInfo _equipInfo,int _count)
	{
		uniformData = RefUniformItem.GetRef (PrizeType.Equip, _equipInfo.refEquip.EquipId);
		UniformID = uniformData != null?uniformData.UniformID:0;
		
		ItemType = PrizeType.Equip;
		ItemID = _equipInfo.refEquip.EquipId;
		count = _count;
		quality = ItemMgr.GetItemQuality (ItemType, ItemID);
		itemName = ItemMgr.GetItemName (ItemType, ItemID);

		equipInfo = _equipInfo;
	}

	public RewardStruct(CardInfo _card,int _count)
	{
		// An awakened card is recorded under its ConnectionID, so the uniform row, quality and
		// name all come from that ID.
		if (!_card.cardData.IsAwaken)
			ItemID = _card.cardData.ID;
		else
			ItemID = _card.cardData.ConnectionID;
		uniformData = RefUniformItem.GetRef (PrizeType.Card, ItemID);
		UniformID = uniformData != null?uniformData.UniformID:0;
		
		ItemType = PrizeType.Card;
		count = _count;
		quality = ItemMgr.GetItemQuality (ItemType, ItemID);
		itemName = ItemMgr.GetItemName (ItemType, ItemID);

		card = _card;
	}

	public void SetNum(int num)
	{
		count = num;
	}

	/// <summary>
	/// A rune chip can merge once count reaches the amount its target rune lists for it. Card and
	/// equipment chips compare against their own ChipCount. Every other type returns false.
	/// </summary>
	public bool IsCanMerge()
	{
		bool isCan = false;
		switch (ItemType) {
		case PrizeType.Rune:
			RefRune refRune = RefRune.GetRef(ItemID);
			if(refRune.IsChip())
			{
				RefRune newRune = refRune.GetChipToRune();
				if(count >= newRune.GetMergeNeedCount(ItemID))
				{
					isCan = true;
				}
			}
			break;
		case PrizeType.Cardchip:
			RefCardChip refCardChip = RefCardChip.GetRefCardChip(ItemID);
			if(count >= refCardChip.ChipCount)
			{
				isCan = true;
			}
			break;
		case PrizeType.Equipchip:
			RefEquipChip refEquipChip = RefEquipChip.GetRef(ItemID);
			if(count >= refEquipChip.ChipCount)
			{
				isCan = true;
			}
			break;
		}
		return isCan;
	}

	public bool IsChip()
	{
		bool isCanMerge = false;
		switch (ItemType) {
		case PrizeType.Rune:
			RefRune rune = RefRune.GetRef(ItemID);
			if(rune.IsChip())
			{
				isCanMerge = true;
			}
			break;
		case PrizeType.Cardchip:
			isCanMerge = true;
			break;
		case PrizeType.Equipchip:
			isCanMerge = true;
			break;
		}
		return isCanMerge;
	}

	public int GetSortNum()
	{
		// Unlisted types keep 3500000 + ItemID. The bands are: mergeable card, rune and equipment
		// chips at 10M, 11M and 12M; items at 20M if usable and 25M if not; runes at 40M;
		// equipment at 50M; unmergeable chips at 55M, 57M and 60M.
		int sortNum =  3500000 + ItemID;
		switch (ItemType) {
		case PrizeType.Item:
			RefItem refItem = RefItem.GetRefItem(ItemID);
			if(refItem != null)
			{
				sortNum = (refItem.CanUse ? 20000000 : 25000000) + refItem.ID;
			}
			break;
		case PrizeType.Rune:
			RefRune rune = RefRune.GetRef(ItemID);
			if(rune != null)
			{
				// The offset 100000 × (7 − quality) gives higher quality a lower key. A quality-5
				// rune with ID 2003 gets 40000000 + 2003 + 200000 = 40202003.
				int add = 100000 * (7 - (int)rune.Quality);
				if(rune.IsChip())
				{
					if(IsCanMerge())
					{
						sortNum = 11000000 + ItemID + add;
					}
					else
					{
						sortNum = 60000000 + ItemID + add;
					}
				}
				else
				{
					sortNum = 40000000 + ItemID + add;
				}
			}
			break;
		case PrizeType.Equip:
			RefEquipInfo refEquip = RefEquipInfo.GetRefEquip(ItemID);
			int add2 = 100000 * (7 - (int)refEquip.Quality);
			sortNum = 50000000 + ItemID + add2;
			break;
		case PrizeType.Cardchip:
			RefCardChip refCardChip = RefCardChip.GetRefCardChip(ItemID);
			int add3 = 100000 * (7 - refCardChip.Quality);
			if(IsCanMerge())
			{
				sortNum = 10000000 + ItemID + add3;
			}
			else
			{
				sortNum = 55000000 + ItemID + add3;
			}
			break;
		case PrizeType.Equipchip:
			RefEquipChip refEquipChip = RefEquipChip.GetRef(ItemID);
			int add4 = 100000 * (7 - refEquipChip.Quality);
			if(IsCanMerge())
			{
				sortNum = 12000000 + ItemID + add4;
			}
			else
			{
				sortNum = 57000000 + ItemID + add4;
			}
			break;
		}
		return sortNum;
	}

	/// <summary>
	/// Works as a List.Sort comparison: ascending quality, with ties broken by ascending ItemID.
	/// </summary>
	public static int Sort_Recyle_Melt_Chip(RewardStruct x,RewardStruct y)
	{
		int num = x.quality.CompareTo (y.quality);
		if (num == 0)
			num = x.ItemID.CompareTo (y.ItemID);
		return num;
	}
}
