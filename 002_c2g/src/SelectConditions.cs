/// <summary>
/// Target selection rules: mostly Min and Max pairs per stat, plus Attacker, HatredMax and Random.
/// </summary>
public enum SelectConditions
{
    None,
    Attacker,
    MaxHpMin,
    MaxHpMax,
    HpMin,
    HpMax,
    HpPerMin,
    HpPerMax,
    EnergyMin,
    EnergyMax,
    AttackMin,
    AttackMax,
    DefendMin,
    DefendMax,
    DistanceMin,
    DistanceMax,
    HatredMax,
    Random
}
