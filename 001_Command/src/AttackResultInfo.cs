/// <summary>
/// One hit or heal: its outcome, its amount, who dealt it and who took it, and how the two
/// elements stood to each other.
/// </summary>
public class AttackResultInfo
{
    public AttackResult result;
    public int resultValue;
    public int attackerSid;
    public int beAttackSid;
    public ElementResult elementResult;
}
