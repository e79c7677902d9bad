/*
 * Specialises the equipment cell for a card's equipped slots by adding a suit effect. InitGroup
 * looks up the enclosing window by the name of the nearest BaseWindowInfo above the cell.
 * SetGroupValue plays "UI_FullStar" on that window when the slot is filled and the card has enough
 * pieces of the equipment's suit. Otherwise, or on clear, it stops the effect.
 */
using UnityEngine;

public class EquipSlotGroup : EquipBaseGroup
{
    public BaseWindow useWindow;

    public EquipSlotGroup()
    {
        
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // With no BaseWindowInfo above the cell, useWindow stays null.
        BaseWindowInfo win = parent.GetComponentUpwards<BaseWindowInfo>();
        if (win != null)
        {
            useWindow = WindowManager.Instance.GetWindow(win.name);
        }
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();

        StopEffect();
    }

    public override void SetGroupValue(EquipInfo _equip, CardInfo _card = null)
    {
        base.SetGroupValue(_equip, _card);

        if (_equip == null || _card == null)
        {
            ClearGroup();
            return;
        }

        SetEffect(_card, _equip.refEquip.SuitID);
    }

    public void SetEffect(CardInfo _card, int _suitId)
    {
        // sid is written by the base SetGroupValue, so this check depends on that call running
        // first; a suit id of 0 never plays the effect.
        if (sid != 0 && _suitId != 0 && _card.IsEnoughSuit(_suitId))
        {
            PlayEffect(useWindow, "UI_FullStar", 0.75f);
        }
        else
        {
            StopEffect();
        }
    }

    public void PlayEffect(BaseWindow window, string _effectName)
    {
        UIWidgetEffect.BeginEffect(window, _effectName, parent, false);
    }

    public void StopEffect()
    {
        UIWidgetEffect.StopEffect(parent);
    }
}
