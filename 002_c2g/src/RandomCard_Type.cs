/// <summary>
/// Kinds of random card draw, from None at 0 to StepUp at 12.
/// </summary>
public enum RandomCard_Type
{
    None,
    Normal,
    Rare,
    Special,
    Magic,
    Activity,
    Earth,
    Water,
    Fire,
    Wind,
    KrActivity,
    Chests,
    StepUp
}
