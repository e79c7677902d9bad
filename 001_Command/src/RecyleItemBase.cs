/*
 * Drives one cell of a recycle list. InitGroup finds the cell's child widgets by path under the
 * given GameObject, and it must run first because every widget field is null until then.
 * SetGroupValue then fills those widgets from a RecyleItemData. It calls Clear first, so each
 * label, icon, star and tag starts hidden or blank, and only the branch for the item's type turns
 * back on what that type shows. Cards and equipment are looked up by sid in their managers, while
 * chips and runes are drawn from the RewardStruct the data already carries.
 */
using UnityEngine;
using c2g;
using core;

public class RecyleItemBase : UIGroup
{
    #region Variable

    /// <summary>
    /// Server id of the shown card or equipment. Clear sets it to 0, and it stays 0 for chips and
    /// runes, which are shown from their item instead.
    /// </summary>
    public long                     sid;                            

    public UILabelEx                lblLevel;

    public UISprite                 sptIcon;
    public UISprite                 sptItemBg;
    public UISprite                 sptQuality;

    public UISprite                 checkedSprite;

    public UILabelEx                lblProgress;

    public UISprite                 sptSuitTag;

    public UILabelEx                lblItemNum;

    /// <summary>
    /// Data from the last non-null SetGroupValue call. Clear does not reset it, so after a null
    /// argument it still holds the previous item.
    /// </summary>
    public RecyleItemData recyleItem;

    /// <summary>
    /// One slot per possible star level, sized when the object is built. InitGroup fills slot i
    /// from child Spt_Star(i+1), so star level 3 lights Spt_Star1 to Spt_Star3.
    /// </summary>
    public Transform[]              starGroup = new Transform[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];
    #endregion

    #region Function

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // AddMissingComponent reuses a trigger that is already on the cell, so calling InitGroup
        // again does not stack a second one.
        groupButton             = _parent.AddMissingComponent<UIEventTrigger>();

        lblLevel                = _parent.GetChildControl<UILabelEx>("Lbl_Lv");

        sptIcon                 = _parent.GetChildControl<UISprite>("Spt_Portrait");
        sptItemBg               = _parent.GetChildControl<UISprite>("Spt_Bg");
        sptQuality              = _parent.GetChildControl<UISprite>("Spt_Quality");

        checkedSprite           = _parent.GetChildControl<UISprite>("Spt_Checked");

        lblProgress             = _parent.GetChildControl<UILabelEx>("Lbl_Content");

        lblItemNum              = _parent.GetChildControl<UILabelEx>("Lbl_Num");

        sptSuitTag              = _parent.GetChildControl<UISprite>("Spt_Suit");

        for (int i = 0; i < this.starGroup.Length; i++)
        {
            this.starGroup[i] = _parent.GetChildControl<Transform>("Spt_Star/Spt_Star" + (i + 1));
        }
    }

    /// <summary>
    /// Returns the cell to its empty look. Optional widgets are null-checked because a cell prefab
    /// may lack them. lblLevel, sptIcon, sptQuality and sptItemBg are used without a check and must
    /// exist.
    /// </summary>
    public virtual void Clear()
    {
        base.ClearGroup();

        sid                     = 0;

        lblLevel.text           = string.Empty;
        lblLevel.SetActive(false);

        RefIcon.SetSprite(sptIcon, string.Empty);
        RefIcon.SetSprite(sptQuality, string.Empty);
        // Only the background's sprite type is reset here; the sprite it shows is left unchanged.
        sptItemBg.type = UIBasicSprite.Type.Simple;

        if (checkedSprite != null)
            checkedSprite.gameObject.SetActive(false);

        // A level of 0 turns every star slot off.
        SetStar(0);

        if (lblProgress != null)
            lblProgress.SetActive(false);

        if (lblItemNum != null)
            NGUITools.SetActive(lblItemNum.gameObject, false);

        if (sptSuitTag != null)
            NGUITools.SetActive(sptSuitTag.gameObject, false);
    }

    public virtual void SetGroupValue(RecyleItemData _recyleItemData)
    {
        Clear();
        if (_recyleItemData == null)
        {
            return;
        }
        recyleItem = _recyleItemData;

        // Chips draw the icon, check mark and background as sliced sprites, and every other type
        // uses simple ones. checkedSprite is used here without a null check, so it must exist
        // whenever the data is not null.
        bool isChip = _recyleItemData.itemType == Recyle_ItemType.CardChip || _recyleItemData.itemType == Recyle_ItemType.EquipChip;
        sptIcon.type = isChip ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        checkedSprite.type = isChip ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        sptItemBg.type = isChip ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;

        RewardStruct _item = null;
        // Any item type not listed keeps the cleared look apart from the sprite types set above.
        switch (_recyleItemData.itemType)
        {
            case Recyle_ItemType.Card:
                sid                     = _recyleItemData.sid;        

                //成功给英雄回收界面_英雄（普通）图片赋值，然后给Label_Lv赋值，赋值前先显示，然后给星级赋值
                CardInfo cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)sid);
                // If the sid matches no player card, the cell stays blank.
                if (cardInfo != null)
                {
                    lblLevel.SetActive(true);
                    // [b] is NGUI bold markup, so a level 25 card shows a bold 25.
                    lblLevel.text = "[b]" + cardInfo.level;
                    RefIcon.SetSprite(sptIcon, RefModel.GetModel(cardInfo.cardData.ModelID).GetIconID());
                    // Awakened cards get the fixed FightAwakeIcon frame; all other cards get the
                    // frame for their quality.
                    RefIcon.SetSprite(sptQuality, cardInfo.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(cardInfo.quality));
                    SetStar(cardInfo.starLevel);
                }
                break;

            case Recyle_ItemType.Equip:
                sid                     = _recyleItemData.sid;     

                EquipInfo info = Singleton<ItemMgr>.Instance.GetEquipInfo(sid);
                if (info != null)
                {
                    RefIcon.SetSprite(sptIcon, info.refEquip.Icon);
                    RefIcon.SetSprite(sptQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon((int)info.refEquip.Quality));

                    // The enhance level shows only when it is positive. Level 3 gives "+3" in
                    // bold, and level 0 hides the label.
                    lblLevel.text = info.enhanceLevel > 0 ? string.Format("[b]+{0}", info.enhanceLevel) : string.Empty;
                    lblLevel.SetActive(info.enhanceLevel > 0);

                    if (sptSuitTag != null)
                        NGUITools.SetActive(sptSuitTag.gameObject, info.refEquip.SuitID != 0);
                }
                break;

            case Recyle_ItemType.CardChip:
            case Recyle_ItemType.EquipChip:
            case Recyle_ItemType.Rune:
                // Chips and runes have no level or stars. Clear already hid both, and they are
                // hidden again here.
                lblLevel.SetActive(false);
                SetStar(0);

                _item = _recyleItemData.item;
                RefIcon.SetSprite(sptIcon, ItemMgr.GetItemIconID(_item.ItemType, _item.ItemID));
                // Chips take the chip quality frame and runes take the general quality frame, both
                // chosen by the item's quality.
                RefIcon.SetSprite(sptQuality, isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_item.quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(_item.quality));
                break;
        }
    }

    /// <summary>
    /// Shows or hides the whole cell through the root GameObject that InitGroup received.
    /// </summary>
    public void SetActive(bool _active)
    {
        parent.SetActive(_active);
    }

    public void SetCheckSpirte(string _iconID)
    {
        RefIcon.SetSprite(checkedSprite, _iconID);
    }

    public void SetSelectedFlag(bool _show)
    {
        checkedSprite.gameObject.SetActive(_show);
    }

    /// <summary>
    /// Turns on the first _starLevel slots and turns off the rest. For example, with five slots and
    /// level 2, slots 0 and 1 show and slots 2 to 4 hide. Null slots, where no child was found, are
    /// skipped.
    /// </summary>
    private void SetStar(int _starLevel)
    {
        for (int i = 0; i < _starLevel; i++)
        {
            if (this.starGroup[i] != null)
            {
                this.starGroup[i].gameObject.SetActive(true);
            }
        }

        for (int i = _starLevel; i < this.starGroup.Length; i++)
        {
            if (this.starGroup[i] != null)
            {
                this.starGroup[i].gameObject.SetActive(false);
            }
        }
    }
    #endregion

}
