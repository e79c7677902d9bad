/// <summary>
/// Curse floor: as many monsters as can be killed; the kill counts are the star goals.
/// </summary>
public class CurseDungeon : EndlessDungeon
{
    public CurseDungeon()
    {
        battleType = BattleType.Curse;
    }
}
