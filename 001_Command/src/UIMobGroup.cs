/*
 * Shows a monster portrait in a UI slot and, while pressed, a tooltip with its name, a leader
 * label for bosses, level, description and element. SetGroupValue fills the slot from a card, or
 * clears it when the card is null.
 */
using UnityEngine;

public class UIMobGroup : UIGroup {

    protected UISprite portrait;
    protected RefCard card;
    protected bool isBoss;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        portrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
    }

    public void SetGroupValue(RefCard _card, bool _boss = false)
    {
        // A null card leaves the slot with ID 0 and an empty portrait.
        sid = (_card != null) ? _card.ID : 0;
        if (_card == null)
        {
            ClearGroup();
            return;
        }

        card = _card;
        isBoss = _boss;

        RefIcon.SetSprite(portrait, RefModel.GetModel(_card.ModelID).GetIconID());

        // Set replaces earlier handlers, so calling this again for a new card does not stack
        // callbacks.
        EventDelegate.Set(groupButton.onPress, PressMob);
        EventDelegate.Set(groupButton.onDragStart, Singleton<ItemToolTips>.Instance.HideToolTips);
        EventDelegate.Set(groupButton.onRelease, Singleton<ItemToolTips>.Instance.HideToolTips);
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();

        RefIcon.SetSprite(portrait, string.Empty);
    }

    private void PressMob()
    {
        Singleton<ItemToolTips>.Instance.ShowItemTips(parent, UIWidget.Pivot.Right,
            RefModel.GetModel(card.ModelID).GetIconID(), card.GetName() + "   " + (isBoss ? GameMessage.GetLang("TopLeader") : string.Empty),
            GameMessage.GetLang("Level") + card.CardLevel, card.GetDescription());

        Singleton<ItemToolTips>.Instance.SetElement(card.ElementID);
    }

}
