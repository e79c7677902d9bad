/*
 * A gate fighter driven by TowerGateAI that, after the base class applies each hit, sends its
 * current and maximum HP so the display can update.
 */
using UnityEngine;

/// <summary>
/// 大门FightObj类
/// </summary>
public class TowerGateFightObj : BaseFightObj
{

    public TowerGateFightObj()
        : base()
    {
    }

    /// <summary>
    /// 受击方法, 血量哪里有变化要刷新下ui
    /// </summary>
    public override void Injured(AttackResultInfo _attackResultInfo, bool isCheckTrigger = true, bool CheckDamageLink = true)
    {
        base.Injured(_attackResultInfo, isCheckTrigger, CheckDamageLink);
        Send.SendMsg(SendType.UpdateGateHp, new object[] { CurHP, MaxHP });
    }

    protected override void InitAI()
    {
        ai = new TowerGateAI(this);
    }
}
