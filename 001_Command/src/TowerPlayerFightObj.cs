/*
 * A player fighter with TowerPlayerAI whose team type comes from the constructor, because
 * GetTeamType does nothing here.
 */
using UnityEngine;

/// <summary>
/// 玩家FightObj类
/// </summary>
public class TowerPlayerFightObj : PlayerFightObj
{

    public TowerPlayerFightObj(TeamType _teamType) : base()
    {
        teamType = _teamType;
    }

    protected override void InitAI()
    {
        ai = new TowerPlayerAI(this);
    }

    protected override void GetTeamType()
    {
        
    }
}
