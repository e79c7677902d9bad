/*
 * Reward slot that keeps the bag display but changes the tooltip for card chips. For a chip, the
 * tooltip's info line compares owned chips with the count the card needs, coloured green when
 * enough are held and red otherwise. Every other item type builds its tooltip exactly as the base
 * class does.
 */
using UnityEngine;

public class RewardItemGroup : BagItemGroup
{
    protected override void OpenItemTip()
    {
        if (itemData.ItemType == PrizeType.Cardchip)
        {
            RefCardChip card = RefCardChip.GetRefCardChip(itemData.ItemID);
            int fragNumber = Singleton<ItemMgr>.Instance.GetCardChipCount(itemData.ItemID);
            string color = string.Empty;
            // Colour uses NGUI inline tags closed by "[-]". Holding 3 of 10 gives
            // "[FF0000]3[-]/10", placed after the localized "Number" prefix.
            bool isFull = fragNumber >= card.ChipCount;
            if (isFull)
            {
                color = "[00FF00]";
            }
            else
            {
                color = "[FF0000]";
            }
            string itemInfo = string.Format("{0}{1}[-]/{2}", color, fragNumber, card.ChipCount);
            itemInfo = GameMessage.GetLang("Number") + itemInfo;
            Singleton<ItemToolTips>.Instance.ShowItemTips(parent,
                pivot,
                ItemMgr.GetItemIconID(itemData.ItemType, sid),
                ItemMgr.GetItemName(itemData.ItemType, sid),
                itemInfo,
                ItemMgr.GetItemDescribe(itemData.ItemType, sid));
        }
        else
        {
            Singleton<ItemToolTips>.Instance.ShowItemTips(parent,
            pivot,
            ItemMgr.GetItemIconID(itemData.ItemType, sid),
            ItemMgr.GetItemName(itemData.ItemType, sid),
            ItemMgr.GetItemInfo(itemData.ItemType, sid,
            itemData.count),
            ItemMgr.GetItemDescribe(itemData.ItemType, sid));
        }
    }
}
