/// <summary>
/// A floor whose goals mix several kinds; also the floor of any endless type not named.
/// </summary>
public class CombinationDungeon : EndlessDungeon
{
    public CombinationDungeon()
    {
        battleType = BattleType.Combination;
    }
}
