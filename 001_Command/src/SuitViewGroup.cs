/*
 * Shows one equipment suit for a card: its name, up to three bonus lines and six piece slots.
 * InitGroup builds the slots from children Container_Info/Suit1..6 and gives each the equipment
 * position it stands for. Refresh clears everything, fills bonuses coloured by how many pieces the
 * card wears, then fills each piece with ownership state, full-suit effect and a click that asks
 * EquipWindow to find the piece. SetSuitPartGroup updates the single slot already showing a given
 * equipment id.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuitViewGroup : UIGroup
{
    public UILabelEx suitName;
    public UIPanel itemPanel;
    public RefSuitAttribute suitAttr;
    /// <summary>
    /// Bonus labels found by the names Lbl_SuitAttr_1 to Lbl_SuitAttr_3.
    /// </summary>
    public UILabelEx[] suitAttrs = new UILabelEx[3];
    /// <summary>
    /// Piece slots in the fixed order weapon, body, bangle, ornament, shoes, trinket, as set in
    /// InitGroup.
    /// </summary>
    public SuitPartGroup[] suitParts = new SuitPartGroup[6];

    public SuitViewGroup()
    {
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        suitName = _parent.GetChildControl<UILabelEx>("Lbl_Title");
        itemPanel = _parent.GetChildControl<UIPanel>("Container_Info");

        for (int i = 0; i < suitAttrs.Length; i++)
        {
            string str = string.Format("Lbl_SuitAttr_{0}", i + 1);
            suitAttrs[i] = _parent.GetChildControl<UILabelEx>(str);
        }

        for (int i = 0; i < suitParts.Length; i++)
        {
            string str = string.Format("Container_Info/Suit{0}", i + 1);
            suitParts[i] = new SuitPartGroup();
            suitParts[i].InitGroup(_parent.GetChildControl<Transform>(str).gameObject);
            // cellIndex is what the click handler passes on, so slot i reports the position set
            // here whatever piece it later shows.
            switch (i)
            {
                case 0:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleWeapon;
                        break;
                    }
                case 1:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleBody;
                        break;
                    }
                case 2:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleBangle;
                        break;
                    }
                case 3:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleOrnament;
                        break;
                    }
                case 4:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleShoes;
                        break;
                    }
                case 5:
                    {
                        suitParts[i].cellIndex = (int)RefEquip.Position.RoleTrinket;
                        break;
                    }
            }
        }
    }

    protected override void ClearGroup()
    {
        suitName.text = string.Empty;

        for (int i = 0; i < suitAttrs.Length; i++)
        {
            suitAttrs[i].text = string.Empty;
        }

        for (int i = 0; i < suitParts.Length; i++)
        {
            // A null struct also resets each slot's equipID to 0, so SetSuitPartGroup matches no
            // real equipment until Refresh fills the slot again.
            suitParts[i].SetGroupValue(null, false);
            suitParts[i].StopEffect();
        }
    }

    public void Clear()
    {
        // Public entry to the protected ClearGroup.
        ClearGroup();
    }

    /// <summary>
    /// Changes only the slot already showing this equipment's EquipId; an unknown sid or no
    /// matching slot leaves the view unchanged.
    /// </summary>
    public void SetSuitPartGroup(CardInfo _card, long _sid, BaseWindow _window)
    {
        EquipInfo info = ItemMgr.Instance.GetEquipInfo(_sid);
        if (info == null)
        {
            return;
        }
        SuitPartGroup group = GetPartGroup(info);
        if (group == null)
        {
            return;
        }
        int count = ItemMgr.Instance.GetEquipCount(info.refEquip.EquipId);
        RewardStruct _struct = new RewardStruct(info, count);
        // A count above 0 marks the piece owned, and equipped is checked on the card by item id.
        bool equiped = _card.IsEquiped(_struct.ItemID);
        group.SetGroupValue(_struct, false);
        group.SetTagStatus(count > 0, equiped);
        // The effect needs the piece worn and the suit complete on this card.
        if (equiped && _card.IsEnoughSuit(info.refEquip.SuitID))
        {
            group.PlayEffect(_window, "UI_FullStar", 0.75f);
        }
        else
        {
            group.StopEffect();
        }
        if (count > 0)
        {
            // Only owned pieces get a click, which reports the card, the slot's position and the
            // item id.
            group.SetOnClickCall(() =>
                {
                    if (EquipWindow.onAutoFindSuitPart != null)
                    {
                        EquipWindow.onAutoFindSuitPart(_card, group.cellIndex, _struct.ItemID);
                    }
                }, false);
        }
        else
        {
            // Clearing every handler leaves an unowned piece with no click action.
            group.groupButton.onClick.Clear();
        }
    }

    public void Refresh(CardInfo _card, int _suidId, BaseWindow _window)
    {
        // Clearing first means a null card or suit id 0 leaves an empty view.
        ClearGroup();

        if (_card == null)
        {
            return;
        }

        if (_suidId == 0)
        {
            return;
        }

        int curSuitCount = _card.GetSuitEquipedCount(_suidId);
        List<RefSuitAttribute> _suitAttrList = RefSuitAttribute.GetSuitAttrList(_suidId);
        for (int i = 0; i < suitAttrs.Length; i++)
        {
            if (i >= _suitAttrList.Count)
            {
                suitAttrs[i].text = string.Empty;
                // The loop stops at the first missing bonus; later labels are already blank from
                // ClearGroup.
                break;
            }

            suitAttrs[i].text = _suitAttrList[i].GetAttrString();
            // A bonus is green once the worn count reaches its EquipedCount, else gray. Example: 3
            // worn pieces colour a 2-piece bonus green and a 4-piece bonus gray.
            suitAttrs[i].color = curSuitCount >= _suitAttrList[i].EquipedCount ? Color.green : Color.gray;
        }

        RefEquipSuit refEquipSuit = RefEquipSuit.GetRefEquipSuit(_suidId);
        if (refEquipSuit == null)
        {
            // Without a suit reference, the name and pieces stay cleared while the bonus lines
            // already show.
            return;
        }

        suitName.text = refEquipSuit.GetName();

        List<RewardStruct> _itemList = refEquipSuit.GetSuitEquipList();
        for (int i = 0; i < suitParts.Length; i++)
        {
            if (i >= _itemList.Count)
            {
                suitParts[i].SetGroupValue(null, false);
                // The loop stops at the first slot without a piece; the remaining slots were
                // already cleared above.
                break;
            }

            RewardStruct _struct = _itemList[i];
            int count = ItemMgr.Instance.GetEquipCount(_struct.ItemID);
            bool equiped = _card.IsEquiped(_struct.ItemID);
            // part and _struct are declared inside the loop body, so each click lambda captures
            // its own slot and struct.
            var part = suitParts[i];
            part.SetGroupValue(_struct, false);
            part.SetTagStatus(count > 0, equiped);
            if (equiped && _card.IsEnoughSuit(_suidId))
            {
                part.PlayEffect(_window, "UI_FullStar", 0.75f);
            }
            else
            {
                part.StopEffect();
            }
            if (count == 0)
            {
                part.groupButton.onClick.Clear();
            }
            else
            {
                part.SetOnClickCall(() =>
                    {
                        if (EquipWindow.onAutoFindSuitPart != null)
                        {
                            EquipWindow.onAutoFindSuitPart(_card, part.cellIndex, _struct.ItemID);
                        }
                    }, false);
            }
        }
    }

    private SuitPartGroup GetPartGroup(EquipInfo _eq)
    {
        for (int i = 0; i < suitParts.Length; ++i)
        {
            // The first match wins; a slot cleared to equipID 0 matches only an EquipId of 0.
            if (suitParts[i].equipID == _eq.refEquip.EquipId)
            {
                return suitParts[i];
            }
        }

        return null;
    }
}
