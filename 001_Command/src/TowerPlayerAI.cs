using System.Collections.Generic;

/// <summary>
/// A hero of a tower squad: it fights the squad's target and otherwise stays where its squad was
/// put; it does not chase monsters out of the tower's range.
/// </summary>
public class TowerPlayerAI : PlayerAI
{
    private TowerTeamAI teamAI;

    public TowerPlayerAI(TowerPlayerFightObj _obj) : base(_obj)
    {
        autoCastSkill = true;
        autoSelect = false;
        helpAttackTarget = false;
    }

    public void SetTeamAI(TowerTeamAI _teamAI)
    {
        teamAI = _teamAI;
    }

    public override void Process()
    {
    }

    public override void ProcessEveryTime()
    {
        CheckWarningRange();
        AttackHandle();
    }

    protected override void CheckWarningRange()
    {
        BaseFightObj target = teamAI != null ? teamAI.target : null;
        if (target != null && target.IsDeath())
        {
            target = null;
        }
        if (target != null && !inBattle)
        {
            BattleStateChange(true);
            inBattle = true;
        }
        else if (target == null && inBattle)
        {
            BattleStateChange(false);
            inBattle = false;
        }
        attackTarget = target;
    }

    protected override List<BaseFightObj> GetGroup()
    {
        return teamAI != null ? teamAI.teamPlayerList : new List<BaseFightObj>();
    }
}
