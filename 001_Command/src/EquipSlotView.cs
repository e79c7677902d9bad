/*
 * Drives the six equipment slots of a hero panel, where each slot pairs a toggle with an
 * EquipSlotGroup bound to one gear position. Refresh empties every slot and then places the card's
 * equipment by its 1-based cellIndex, and SetSlotGroup redraws a single slot in place. The two
 * buttons either unequip everything after a confirmation or ask ItemMgr to auto-equip. Refresh
 * remembers the card, and all later calls use it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipSlotView : UIGroup
{
    /// <summary>
    /// Both arrays are indexed by gear position minus one, so position 1 lives at index 0.
    /// </summary>
    public EquipSlotGroup[] slotGroups = new EquipSlotGroup[6];
    public UIToggle[] tgeSlot = new UIToggle[6];
    public UIButton btnTakeOffAll;
    public UIButton btnPutOnAll;

    CardInfo card;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        for (int i = 0; i < slotGroups.Length; i++)
        {
            int cellIndex = 0;
            string slotStr = string.Empty;

            switch (i)
            {
                case 0:
                    slotStr = "Tge_Arm";
                    // cellIndex is 1-based: the gear position, which matches EquipInfo.cellIndex.
                    cellIndex = (int)RefEquip.Position.RoleWeapon;
                    break;
                case 1:
                    slotStr = "Tge_Cloth";
                    cellIndex = (int)RefEquip.Position.RoleBody;
                    break;
                case 2:
                    slotStr = "Tge_Head";
                    cellIndex = (int)RefEquip.Position.RoleBangle;
                    break;
                case 3:
                    slotStr = "Tge_Leg";
                    cellIndex = (int)RefEquip.Position.RoleOrnament;
                    break;
                case 4:
                    slotStr = "Tge_Special1";
                    cellIndex = (int)RefEquip.Position.RoleShoes;
                    break;
                case 5:
                    slotStr = "Tge_Special2";
                    cellIndex = (int)RefEquip.Position.RoleTrinket;
                    break;
            }
            // The toggle and the slot group sit on the same child object.
            tgeSlot[i] = _parent.GetChildControl<UIToggle>(slotStr);
            slotGroups[i] = new EquipSlotGroup();
            slotGroups[i].InitGroup(_parent.GetChildControl<Transform>(slotStr).gameObject);
            slotGroups[i].cellIndex = cellIndex;
        }

        btnTakeOffAll = _parent.GetChildControl<UIButton>("Btn_OneKeyUnequip");
        btnPutOnAll = _parent.GetChildControl<UIButton>("Btn_OneKeyEquip");

        EventDelegate.Set(btnTakeOffAll.onClick, OnTakeOffAllEquip);
        EventDelegate.Set(btnPutOnAll.onClick, OnPutOnAllEquip);
    }

    public void Refresh(CardInfo _card)
    {
        if (_card == null)
            return;
        card = _card;
        List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(_card.sId);
        // Every slot is emptied first, so positions without equipment end up blank.
        for (int i = 0; i < slotGroups.Length; i++)
            slotGroups[i].SetGroupValue(null, null);

        for (int i = 0, cnt = equips.Count; i < cnt; i++)
        {
            // Example: an item at cellIndex 3 fills slotGroups[2]; positions outside 1 to 6 are
            // skipped.
            int cellIndex = equips[i].cellIndex - 1;
            if (cellIndex < 0 || cellIndex >= slotGroups.Length)
                continue;
            slotGroups[cellIndex].SetGroupValue(equips[i], _card);
        }
    }

    /// <summary>
    /// Redraws one slot with fresh data for an item, but only when the current card wears the item
    /// and that slot already shows the same server id; _cellIndex is 1-based and must be 1 to 6.
    /// </summary>
    public void SetSlotGroup(EquipInfo _eq, int _cellIndex)
    {
        if (card == null || _eq == null)
            return;
        if (_eq.equipCardId != card.sId)
            return;
        if (slotGroups[_cellIndex - 1].sid == _eq.sId)
            slotGroups[_cellIndex - 1].SetGroupValue(_eq, card);
    }

    public void ClearSelected()
    {
        for (int i = 0; i < tgeSlot.Length; i++)
            tgeSlot[i].value = false;
    }

    /// <summary>
    /// _cellIdx is 1-based, like the gear positions.
    /// </summary>
    public void SetSelected(int _cellIdx)
    {
        tgeSlot[_cellIdx - 1].value = true;
    }

    public override void StopEffect()
    {
        for (int i = 0; i < slotGroups.Length; i++)
            slotGroups[i].StopEffect();
    }

    void OnTakeOffAllEquip()
    {
        if (card == null) return;
        List<EquipInfo> cardEquips = Singleton<ItemMgr>.Instance.GetHeroEquip(card.sId);
        int cnt = cardEquips.Count;
        if (cnt == 0)
            return;

        // Unequipping runs only if the player confirms; the list used is the one read when the
        // button was clicked, and one takedown request is sent per item.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            GameMessage.GetLang("TakeOffAllEquipTips"),
            GameMessage.GetLang("TakeOffAllEquipTips_No"),
            GameMessage.GetLang("TakeOffAllEquipTips_Yes"),
            UnityEngineExtends.DoNothing,
            () =>
            {
                foreach (var item in cardEquips)
                    Singleton<ItemMgr>.Instance.Send_TakedownEquip(item.sId);
            });
    }

    void OnPutOnAllEquip()
    {
        // The card's level requirement is checked before the count of free equipment, and each
        // failure shows its own fading tip.
        if(!card.IsCanWearEquipment())
        {
            var descStr = string.Format(GameMessage.GetLang("$Win_WearEquipmentLvlLimt"), PluginSingleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, descStr);
            return;
        }

        if (Singleton<ItemMgr>.Instance.GetAllUnEquipedCount() == 0)
        {
            var gm = GameMessage.GetLang("NoCanEquipTips");
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, gm);
            return;
        }

        // Choosing which equipment goes where is left to ItemMgr, which is given only the card's
        // server id.
        Singleton<ItemMgr>.Instance.AutoMatchingEquip(card.sId);
    }
}
