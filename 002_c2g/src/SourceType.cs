/// <summary>
/// Value sources for a calculation, from the self, the target, or the damage.
/// </summary>
public enum SourceType
{
    SelfAttack,
    SelfMaxHp,
    SelfCurHp,
    SelfDefense,
    TargetAttack,
    TargetDefense,
    TargetMaxHp,
    TargetCurHp,
    DamageValue
}
