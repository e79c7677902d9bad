/// <summary>
/// A card in the guild-mine defence screen's card list.
/// </summary>
public class UITDTeamGroup : UITeamCardGroup
{
}
