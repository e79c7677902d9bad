/// <summary>
/// A card in the guild-mine collect-team screen's card list.
/// </summary>
public class UITDCollectTeamGroup : UITeamCardGroup
{
}
