/// <summary>
/// Hunt floor: the monsters must fall fast; the time limits are the star goals.
/// </summary>
public class HuntDungeon : EndlessDungeon
{
    public HuntDungeon()
    {
        battleType = BattleType.Hunt;
    }
}
