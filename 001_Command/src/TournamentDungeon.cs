using System.Collections.Generic;
using UnityEngine;
using core;
using System.Timers;

//竞标赛场景
public class TournamentDungeon : ArenaDungeon
{
    public TournamentDungeon(
       List<CardInfo> _attackBattle,
       List<CardInfo> _attackLineup,
       RefGuildBuildingLevel _attackBuff,
       List<CardInfo> _defendBattle,
       List<CardInfo> _defendLineup,
       RefGuildBuildingLevel _defenseBuff)
        : base(_attackBattle,
                _attackLineup,
                _attackBuff,
                _defendBattle,
                _defendLineup,
                _defenseBuff)
    {
        dungeonType = DungeonType.JingBiao;
    }

    /// <summary>
    /// 结束
    /// </summary>
    protected override void EndDungeon(){
        // There is no send-once guard here, so each call sends another commit.
        Send.UnregisterMsg(SendType.C1031, OnBeginFight);

        // Unlike the guild fight, Winner is set here from the result, for either side.
        if (Singleton<ArenaCombatMgr>.Instance.winnerCid == Singleton<PlayerInforMgr>.Instance.playerInfo.id){
            Singleton<ArenaCombatMgr>.Instance.Winner = FightGroupType.attack;
            Singleton<ArenaCombatMgr>.Instance.Send_C1508_JinBiaoSaiCommitFight(core.ProtoEnum.FightResult.Success, checks);
        }
        else{
            Singleton<ArenaCombatMgr>.Instance.Winner = FightGroupType.defend;
            Singleton<ArenaCombatMgr>.Instance.Send_C1508_JinBiaoSaiCommitFight(core.ProtoEnum.FightResult.Fail, checks);
        }
    }
}
