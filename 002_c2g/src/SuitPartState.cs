/// <summary>
/// Suit part states: None, BagHas or Equiped.
/// </summary>
public enum SuitPartState
{
    None,
    BagHas,
    Equiped
}
