using System.Collections.Generic;

/// <summary>
/// One goal of an endless level, read from its RefLevelCondition row. Check tells whether the
/// fight meets it so far; at the end each met goal that gives a star is one star.
/// </summary>
public class DungeonCondition
{
    public RefLevelCondition refCondition;
    public DungeonConditionState state = DungeonConditionState.Doing;

    public DungeonCondition(RefLevelCondition _refCondition)
    {
        refCondition = _refCondition;
    }

    int GetArgument(int _index)
    {
        int value = 0;
        if (refCondition.ArgumentList != null && refCondition.ArgumentList.Count > _index)
        {
            int.TryParse(refCondition.ArgumentList[_index], out value);
        }
        return value;
    }

    /// <summary>
    /// Alive: at least n heroes stand. Kill: n monsters killed. KillAll: every monster killed.
    /// ProtectHpMore: the protected hero keeps more than n ten-thousandths of its hp. LimitTime:
    /// within n seconds. Gender: every hero is of gender n.
    /// </summary>
    public bool Check(EndlessDungeon _dungeon)
    {
        switch (refCondition.Condition)
        {
            case LevelCondition.Alive:
                return _dungeon.GetAliveNum() >= GetArgument(0);
            case LevelCondition.Kill:
                return _dungeon.GetKillNum() >= GetArgument(0);
            case LevelCondition.KillAll:
                return _dungeon.GetKillNum() >= _dungeon.GetTotalMobNum();
            case LevelCondition.ProtectHpMore:
                BaseFightObj protect = _dungeon.protectFightObj;
                if (protect == null || protect.MaxHP <= 0)
                {
                    return false;
                }
                return protect.CurHP * 10000f / protect.MaxHP > GetArgument(0);
            case LevelCondition.LimitTime:
                return _dungeon.battleTime <= GetArgument(0);
            case LevelCondition.Gender:
                foreach (BaseFightObj obj in _dungeon.GetTeam())
                {
                    RefCard refCard = RefCard.GetCardData(obj.cardId);
                    if (refCard == null || (int)refCard.GenderType != GetArgument(0))
                    {
                        return false;
                    }
                }
                return true;
        }
        return false;
    }

    public void Refresh(EndlessDungeon _dungeon, bool _isEnd)
    {
        bool done = Check(_dungeon);
        if (_isEnd)
        {
            state = done ? DungeonConditionState.Complete : DungeonConditionState.Fail;
        }
        else
        {
            state = done ? DungeonConditionState.Doing : DungeonConditionState.Fail;
        }
    }
}
