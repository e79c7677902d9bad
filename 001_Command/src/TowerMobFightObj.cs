/*
 * A monster fighter driven by TowerMobAI; after base.Init, Init hands the AI its list of positions
 * to move along.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物FightObj类
/// </summary>
public class TowerMobFightObj : MobFightObj
{

    public TowerMobFightObj()
        : base()
    {
    }

    /// <summary>
    /// 战斗对象初始化方法
    /// </summary>
    public void Init(int _sid, int _cardId, List<Vector3> movePostList)
    {
        base.Init(_sid, _cardId);
        (ai as TowerMobAI).SetMovePos(movePostList);
    }

    protected override void InitAI()
    {
        ai = new TowerMobAI(this);
    }
}
