/// <summary>
/// Settlement kinds, from None at 0 to Mulit at 7.
/// </summary>
public enum SettleType
{
    None,
    Damage,
    Heal,
    Mix,
    HpChange,
    Summon,
    Mirror,
    Mulit
}
