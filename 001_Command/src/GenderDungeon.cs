/// <summary>
/// Gender floor: a team of one gender against the clock; the time limits are the star goals.
/// </summary>
public class GenderDungeon : EndlessDungeon
{
    public GenderDungeon()
    {
        battleType = BattleType.Gender;
    }
}
