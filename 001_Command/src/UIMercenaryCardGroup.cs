using UnityEngine;

/// <summary>
/// A guild mercenary in a card list: the card, with its owner's name.
/// </summary>
public class UIMercenaryCardGroup : UITeamCardGroup
{
    public UILabelEx ownerName;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        ownerName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
    }

    public override void SetCardGroupValue(CardInfo _card)
    {
        base.SetCardGroupValue(_card);
        ownerName.text = _card != null ? _card.playerName : string.Empty;
    }
}
