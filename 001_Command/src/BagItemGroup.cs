/*
 * Fills a bag slot from a RewardStruct and layers bag-only markers on top of the base item
 * display. SetData runs the base SetGroupValue first, then adjusts the equipment level,
 * bound-equipment and suit markers. It then sets the shared "new" sprite twice: RefreshNewFlag
 * runs first and RefreshCanMergeChipFlag second, so the merge marker wins when both apply. Finally
 * the slot's GameObject is renamed to the item's sort number. The count override caps non-currency
 * amounts for display.
 */
using UnityEngine;

/// <summary>
/// 背包道具物品组
/// </summary>
public class BagItemGroup : ItemGroup
{
    private UISprite sptNew;
    private UISprite sptEquip;
    private UILabel lblEquipLevel;
    private UISprite sptSuitTag;

    /// <summary>
    /// Runs the base lookup first so itemNumber and the other inherited widgets exist before this
    /// class reads them. Any of the four extra widgets may be missing, and every later use checks
    /// for null.
    /// </summary>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptNew = _parent.GetChildControl<UISprite>("Spt_Sign");
        sptEquip = _parent.GetChildControl<UISprite>("Spt_Equip");
        lblEquipLevel = _parent.GetChildControl<UILabel>("Lbl_Level");
        sptSuitTag = _parent.GetChildControl<UISprite>("Spt_Suit");
    }

    public void SetData(RewardStruct _info, bool _isShowX = false)
    {
        SetGroupValue(_info, _isShowX);
        // A null reward has already been cleared by SetGroupValue, so there is nothing left to
        // decorate.
        if (_info == null) return;
        if (itemNumber != null)
        {
            // Equipment shows its enhance level in place of a stack count, so the two labels are
            // toggled as opposed pairs.
            itemNumber.gameObject.SetActive(_info.ItemType != PrizeType.Equip);
        }
        if (lblEquipLevel != null)
        {
            lblEquipLevel.gameObject.SetActive(_info.ItemType == PrizeType.Equip);
        }
        if (sptSuitTag != null)
        {
            RefEquipInfo equipRef = null;
            if (_info.ItemType == PrizeType.Equip)
            {
                equipRef = RefEquipInfo.GetRefEquip(_info.ItemID);
            }
            else if (_info.ItemType == PrizeType.Equipchip)
            {
                RefEquipChip equipchipRef = RefEquipChip.GetRef(_info.ItemID);
                // A chip is judged by the equipment it builds, so it shows the suit tag exactly
                // when that equipment does.
                equipRef = RefEquipInfo.GetRefEquip(equipchipRef.EquipID);
            }
            NGUITools.SetActive(sptSuitTag.gameObject, equipRef != null && equipRef.SuitID != 0);
        }

        if (_info.ItemType == PrizeType.Equip)
        {
            if (lblEquipLevel != null)
            {
                // This re-checks the level label shown above: an unenhanced item hides it, and
                // level 3 reads "+3".
                lblEquipLevel.gameObject.SetActive(_info.equipInfo.enhanceLevel != 0);
                lblEquipLevel.text = "+" + _info.equipInfo.enhanceLevel;
            }
            if (sptEquip != null)
            {
                sptEquip.gameObject.SetActive(_info.equipInfo.equipCardId != 0);
            }
        }
        else
        {
            if (sptEquip != null)
            {
                // Every non-equipment type hides the equip marker, so a reused slot never keeps
                // one from a previous item.
                sptEquip.gameObject.SetActive(false);
            }
        }

        // Both refreshes write the same sprite. Keep this order so a mergeable chip's marker
        // replaces the "new" marker.
        RefreshNewFlag();
        RefreshCanMergeChipFlag();
        // Stores the sort number in the GameObject name, so the name follows the displayed item.
        parent.name = _info.GetSortNum().ToString();
    }

    /// <summary>
    /// Convenience overload: it wraps the raw values in a RewardStruct and leaves isShowX false.
    /// </summary>
    public void SetData(PrizeType _prizeType, int _itemId, int _count)
    {
        RewardStruct _reward = new RewardStruct(_prizeType, _itemId, _count);
        SetData(_reward);
    }

    /// <summary>
    /// Replaces the base version entirely, so the base font-size adjustment is not applied to bag
    /// slots.
    /// </summary>
    public override void SetCount(string _count,bool _isShowX = false)
    {
        if (itemNumber != null)
        {
            int count = 0;
            // Text that isn't an integer is shown as given, and the label's visibility is left
            // unchanged.
            if (!int.TryParse(_count, out count))
            {
                itemNumber.text = _count;
                return;
            }
            // A zero count hides the number.
            itemNumber.SetActive(count != 0);
            if (_isShowX)
            {
                if (Singleton<GeneralDefine>.Instance.IsCurrency(itemData.ItemType))
                {
                    itemNumber.text = Singleton<GeneralDefine>.Instance.X + _count;
                }
                else
                {
                    // Non-currency amounts are capped for display: 12000 becomes the prefix
                    // followed by "9999+", while currencies show the full figure.
                    itemNumber.text = Singleton<GeneralDefine>.Instance.X + (count > 9999 ? "9999+" : _count.ToString());
                }
            }
            else
            {
                if (Singleton<GeneralDefine>.Instance.IsCurrency(itemData.ItemType))
                {
                    itemNumber.text = _count;
                }
                else
                {
                    itemNumber.text = count > 9999 ? "9999+" : _count.ToString();
                }
            }
        }
    }

    public void RefreshNewFlag()
    {
        if (sptNew == null) return;
        if (itemData == null) return;
        // Equipment with a nonzero equipCardId never shows the "new" marker.
        if (itemData.ItemType == PrizeType.Equip && itemData.equipInfo.equipCardId != 0)
        {
            sptNew.gameObject.SetActive(false);
            return;
        }
        sptNew.gameObject.SetActive(Singleton<ItemMgr>.Instance.CheckItemIsNew(itemData.UniformID));
        RefIcon.SetSprite(sptNew, "NewItem");
    }

    public void RefreshCanMergeChipFlag()
    {
        if (sptNew == null) return;
        // When itemData is set but can't be merged, the sprite keeps whatever RefreshNewFlag left.
        if (itemData != null && !itemData.IsCanMerge()) return;
        sptNew.gameObject.SetActive(true);
        RefIcon.SetSprite(sptNew, "FullyCompound");
    }
}
