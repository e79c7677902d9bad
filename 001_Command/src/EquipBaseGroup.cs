/*
 * Binds one equipment cell in a UI prefab to an equipment record and the card viewing it.
 * InitGroup must run first: it finds the child sprites and label by name under the parent and adds
 * a click trigger. SetGroupValue then fills them, or falls back to ClearGroup when either argument
 * is null. ClearGroup blanks both sprites, hides the level, fate and suit marks, and resets sid to
 * 0.
 */
using UnityEngine;

public class EquipBaseGroup : UIGroup
{
    public long sid;
    public UISprite equipIcon;
    public UISprite equipQuality;
    public UILabelEx lblEqLevel;
    public UISprite sptFate;
    public UISprite sptSelected;
    public UIToggle tge;
    public UISprite suitFlag;

    public int cellIndex;

    public EquipBaseGroup()
    {
        
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // AddMissingComponent reuses an UIEventTrigger already on the parent, so running InitGroup
        // twice on the same object does not stack triggers.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(parent);

        equipIcon = parent.GetChildControl<UISprite>("Spt_Icon");
        equipQuality = parent.GetChildControl<UISprite>("Spt_Quality");
        lblEqLevel = parent.GetChildControl<UILabelEx>("Lbl_Level");
        lblEqLevel.SetActive(true);

        sptFate = parent.GetChildControl<UISprite>("Spt_Fate");
        
        sptSelected = parent.GetChildControl<UISprite>("Spt_Selected");
        tge = parent.GetComponent<UIToggle>();
        suitFlag = parent.GetChildControl<UISprite>("Spt_Suit");
    }

    protected override void ClearGroup()
    {
        RefIcon.SetSprite(equipQuality, string.Empty);
        RefIcon.SetSprite(equipIcon, string.Empty);

        lblEqLevel.SetActive(false);
        sptFate.gameObject.SetActive(false);
        NGUITools.SetActive(suitFlag.gameObject, false);

        sid = 0;
    }

    public virtual void SetGroupValue(EquipInfo _equip, CardInfo _card = null)
    {
        // The card is required because the fate and suit marks read it, so a null card clears the
        // cell even when an equip is given.
        if (_equip == null || _card == null)
        {
            ClearGroup();
            return;
        }

        sid = _equip.sId;
        RefIcon.SetSprite(equipIcon, _equip.refEquip.Icon);
        RefIcon.SetSprite(equipQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon((int)_equip.refEquip.Quality));
        // The level label shows only for enhanced equipment: enhanceLevel 3 shows "+3", and 0
        // hides the label while its old text stays.
        lblEqLevel.SetActive(_equip.enhanceLevel > 0);
        if (_equip.enhanceLevel > 0)
        {
            lblEqLevel.text = string.Format("+{0}", _equip.enhanceLevel);
        }

        // The fate mark shows when the card's fate equipment list contains this equipment's
        // EquipId.
        sptFate.gameObject.SetActive(_card.cardData.GetCardFateEquipList().Contains(_equip.refEquip.EquipId));
        NGUITools.SetActive(suitFlag.gameObject, ItemMgr.IsEquipedSuitPart(_card.sId, _equip));
    }
}
