/// <summary>
/// Tower entrance kinds: None, Normal or Activity.
/// </summary>
public enum TowerEntranceType
{
    None,
    Normal,
    Activity
}
