/*
 * Base display for a single reward slot: icon, background, quality frame, count and name, all
 * filled from one RewardStruct. InitGroup must run first. It finds the child widgets and records
 * the icon's normal size. SetGroupValue then stores itemData and drives SetIcon, SetQuality,
 * SetCount and SetName in that order, because SetIcon sets the chip flag that SetQuality reads.
 * Press and click handlers for tooltips and the item window are wired only after UseItemTips has
 * been called.
 */
using System;

using UnityEngine;

/// <summary>
/// 道具物品组
/// </summary>
public class ItemGroup : UIGroup
{
    public UISprite itemSprite;
    public UISprite itemBg;
    public UILabelEx itemNumber;
    public UISprite itemQuality;
    public UILabelEx lblName;
    public RewardStruct itemData;
    // 常规宽高
    protected int normalWidth;
    protected int normalHeight;

    protected bool useItemTips = false;
    protected bool isChip = false;
    protected UIWidget.Pivot pivot = UIWidget.Pivot.Center;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        itemSprite = _parent.GetChildControl<UISprite>("Spt_Item");
        itemBg = _parent.GetChildControl<UISprite>("Spt_Bg");
        itemNumber = _parent.GetChildControl<UILabelEx>("Lbl_Num");
        itemQuality = _parent.GetChildControl<UISprite>("Spt_Quality");
        lblName = _parent.GetChildControl<UILabelEx>("Lbl_Name");

        if (itemBg != null)
        {
            // The background is sized to match the icon, so both start with identical dimensions.
            itemBg.width = itemSprite.width;
            itemBg.height = itemSprite.height;
        }

        normalWidth = itemSprite.width;
        normalHeight = itemSprite.height;
    }

    protected void SetGroupValue(PrizeType _type, int _id, int _showCount, bool isShowX = false)
    {
        itemData = new RewardStruct(_type, _id, _showCount);
        SetGroupValue(itemData, isShowX);
    }

    public virtual void SetGroupValue(RewardStruct _struct, bool isShowX = false)
    {
        // A null struct or a UniformID of 0 means an empty slot, and the slot is cleared.
        if (_struct == null || _struct.UniformID == 0)
        {
            ClearGroup();
            return;
        }

        sid = _struct.ItemID;
        // itemData must be set before SetIcon, which reads its ItemType rather than the type
        // passed in.
        itemData = _struct;
        parent.SetActive(true);

        SetIcon(itemData.ItemType, itemData.ItemID);
        SetQuality(itemData.quality);
        SetCount(itemData.count.ToString(), isShowX);
        // Wiring is repeated on every fill, but it does nothing unless UseItemTips was called.
        OpenToolTipFunc();
        SetName(itemData.itemName);
    }

    protected virtual void SetIcon(PrizeType _type, int _id)
    {
        isChip = ItemMgr.IsChip(_type, _id);
        itemSprite.type = isChip ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        if (itemBg != null)
        {
            itemBg.type = isChip ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        }
        RefIcon.SetSprite(itemSprite, ItemMgr.GetItemIconID(_type, _id));
        if (itemData.ItemType == PrizeType.TeamExp)
        {
            // Both sides are scaled from the normal height. With normalHeight 100 and a width
            // factor of 1.2 the icon becomes 120 wide.
            itemSprite.width = (int)(normalHeight * Singleton<GeneralDefine>.Instance.TeamExpSpriteWidth);
            itemSprite.height = (int)(normalHeight * Singleton<GeneralDefine>.Instance.TeamExpSpriteHeight);
        }
        else if (itemData.ItemType == PrizeType.VipExp)
        {
            itemSprite.width = (int)(normalHeight * Singleton<GeneralDefine>.Instance.VipExpSpriteWidth);
            itemSprite.height = (int)(normalHeight * Singleton<GeneralDefine>.Instance.VipExpSpriteHeight);
        }
        else
        {
            itemSprite.width = normalWidth;
            itemSprite.height = normalHeight;
        }
    }

    public void QuestHandle()
    {
        bool isCurrency = Singleton<GeneralDefine>.Instance.IsCurrency(itemData.ItemType);
        if (itemBg != null)
        {
            itemBg.enabled = !isCurrency;
        }
        if (itemQuality != null)
        {
            itemQuality.enabled = !isCurrency;
        }
    }

    public void SetQuality(int _quality)
    {
        if (itemQuality == null) return;
        // Uses the chip flag that SetIcon just set, so the quality icon must be set after the
        // icon.
        RefIcon.SetSprite(itemQuality, isChip
            ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_quality)
            : Singleton<GeneralDefine>.Instance.GetQualityIcon(_quality));
    }

    public void SetName(string itemName)
    {
        if (lblName == null) return;
        lblName.text = itemName;
    }

    public virtual void SetCount(string _count,bool _isShowX = false)
    {
        if (itemNumber != null)
        {
            if (Singleton<VersionMgr>.Instance.morethantworeward)
            {
                // Only the enlarged font is forced here; otherwise the label's existing size is
                // kept.
                itemNumber.fontSize = 32;
            }
            if (_isShowX)
            {
                itemNumber.text = GameMessage.GetLang("*LetterX") + _count;
            }
            else
            {
                itemNumber.text = _count;
            }
        }
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();

        if (itemNumber != null)
        {
            itemNumber.text = string.Empty;
        }
        RefIcon.SetSprite(itemSprite, string.Empty);
    }

    public void Clear()
    {
        ClearGroup();
    }

    public void Show(bool _show)
    {
        parent.SetActive(_show);
    }

    public void UseItemTips(UIWidget.Pivot _pivot = UIWidget.Pivot.Top)
    {
        pivot = _pivot;
        useItemTips = true;
        OpenToolTipFunc();
    }

    private void OpenToolTipFunc()
    {
        if (useItemTips && groupButton != null)
        {
            // EventDelegate.Set replaces any existing handlers, so repeated calls never stack
            // duplicate callbacks.
            EventDelegate.Set(groupButton.onPress, OpenItemTip);
            EventDelegate.Set(groupButton.onDragStart, Singleton<ItemToolTips>.Instance.HideToolTips);
            EventDelegate.Set(groupButton.onRelease, Singleton<ItemToolTips>.Instance.HideToolTips);
            EventDelegate.Set(groupButton.onClick, OpenItemView);
        }
    }

    /// <summary>
    /// 打开物品页面
    /// </summary>
    protected virtual void OpenItemView()
    {
        // Only Item-type special chests with at least one reward entry open the window, which
        // lists the rewards from the first entry.
        if (itemData.ItemType == PrizeType.Item)
        {
            RefItem item = RefItem.GetRefItem(itemData.ItemID);
            if (item != null && item.ItemUseType == ItemUseType.SpecialChests && item.RewardList.Count > 0)
            {
                BaseWindowWrapper<ViewItemWindow>.Open();
                BaseWindowWrapper<ViewItemWindow>.instance.SetTitle(itemData.itemName);
                BaseWindowWrapper<ViewItemWindow>.instance.SetData(RefReward.GetRewardList(item.RewardList[0]));
            }
        }
    }

    /// <summary>
    /// 打开物品提示框
    /// </summary>
    protected virtual void OpenItemTip()
    {
        // Looks up by sid, which SetGroupValue keeps equal to itemData.ItemID.
        Singleton<ItemToolTips>.Instance.ShowItemTips(parent,
            pivot,
            ItemMgr.GetItemIconID(itemData.ItemType, sid),
            ItemMgr.GetItemName(itemData.ItemType, sid),
            ItemMgr.GetItemInfo(itemData.ItemType, sid,
            itemData.count),
            ItemMgr.GetItemDescribe(itemData.ItemType, sid));
    }

    public void SetRareEffect(BaseWindow window)
    {
        // A card, or a chip resolved to its card, gets the effect when the card's max star level
        // (StarLevel[1]) is 7.
        if (itemData.ItemType == PrizeType.Card ||
            itemData.ItemType == PrizeType.Cardchip)
        {
            RefCard cardRef = null;
            if (itemData.ItemType == PrizeType.Card)
            {
                cardRef = RefCard.GetCardData(itemData.ItemID);
            }
            else
            {
                RefCardChip cardchipRef = RefCardChip.GetRefCardChip(itemData.ItemID);
                if (cardchipRef != null)
                {
                    cardRef = RefCard.GetCardData(cardchipRef.CardID);
                }
            }
            if (cardRef != null && cardRef.StarLevel.Count >= 2 &&
                cardRef.StarLevel[1] == 7)
                PlayEffect(window, "UI_Card_TopArticle", 1f);
        }
        else
        {
            // All other item types play the effect only at quality 5, and stop it otherwise.
            if (itemData.quality == 5)
                PlayEffect(window, "UI_Card_TopArticle", 1f);
            else
                StopEffect();
        }
    }
}
