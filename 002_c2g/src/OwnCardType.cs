/// <summary>
/// Choices of which cards count as owned, from Self at 0.
/// </summary>
public enum OwnCardType
{
    Self,
    Mercenary,
    AllMercenary,
    AllCards,
    IgnoreSameCard,
    EnClimbTowerActivity
}
