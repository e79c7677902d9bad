using UnityEngine;

/// <summary>
/// A card in the team screen's card list; toggleFate lights when putting the card on the team
/// would open a fate.
/// </summary>
public class UIChangeTeamGroup : UITeamCardGroup
{
    public UIToggle toggleFate;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        toggleFate = _parent.GetChildControl<UIToggle>("Tge_Fate");
    }
}
