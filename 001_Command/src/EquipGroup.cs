/*
 * Extends the base cell for a selectable equipment list. Besides the base sprites, it finds marks
 * for equipped on this card, equipped on another card, and selected. Clicking a filled cell makes
 * its equipment the EquipWindow preview. The sid and suitFlag fields here are distinct from the
 * base fields of the same name, and InitGroup and SetGroupValue write both levels.
 */
using UnityEngine;

public class EquipGroup : EquipBaseGroup
{
    public long sid;
    public UISprite otherEquipedFlag;
    public UISprite selectedFlag;
    public UISprite curFlag;
    public UISprite suitFlag;

    public EquipInfo equip;

    public EquipGroup()
    {
        
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        curFlag = parent.GetChildControl<UISprite>("Spt_Equiped");
        otherEquipedFlag = parent.GetChildControl<UISprite>("Spt_OtherE");
        selectedFlag = parent.GetChildControl<UISprite>("Spt_Selected");
        suitFlag = parent.GetChildControl<UISprite>("Spt_Suit");
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();

        curFlag.gameObject.SetActive(false);
        otherEquipedFlag.gameObject.SetActive(false);
        curFlag.gameObject.SetActive(false);
        otherEquipedFlag.gameObject.SetActive(false);
        selectedFlag.gameObject.SetActive(false);
        NGUITools.SetActive(suitFlag.gameObject, false);
    }

    public override void SetGroupValue(EquipInfo _equip, CardInfo _card)
    {
        // The base call already clears the cell when either argument is null; the check below
        // repeats this for a null equip and also hides the extra marks.
        base.SetGroupValue(_equip, _card);

        sid = _equip != null ? _equip.sId : 0;

        if (_equip == null)
        {
            ClearGroup();
            return;
        }

        equip = _equip;
        // equipCardId is compared with the card's sId: equal shows curFlag, any other non-zero
        // value shows otherEquipedFlag, and 0 shows neither.
        curFlag.gameObject.SetActive(_equip.equipCardId == _card.sId);
        otherEquipedFlag.gameObject.SetActive(_equip.equipCardId != 0 && _equip.equipCardId != _card.sId);
        // The lambda captures this call's _equip, so a click previews the equipment set by the
        // most recent SetGroupValue that registered it.
        SetOnClickCall(() => { BaseWindowWrapper<EquipWindow>.instance.PreViewEquip = _equip; }, false);

        NGUITools.SetActive(suitFlag.gameObject, ItemMgr.IsEquipedSuitPart(_card.sId, _equip));
    }

    public void Show(bool _show)
    {
        parent.SetActive(_show);
    }

    /// <summary>
    /// Only the selection mark changes here; SetGroupValue leaves it alone, and ClearGroup hides
    /// it.
    /// </summary>
    public void OnSelected(bool _isSelected)
    {
        selectedFlag.gameObject.SetActive(_isSelected);
    }
}
