/*
 * Runs a tournament (Championship) arena fight, reusing ArenaDungeon with only the dungeon type
 * and the end handling changed. EndDungeon unregisters the BeginFight handler, records the winning
 * side, and commits the result together with checks. It has no send-once guard, so each call sends
 * a commit.
 */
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
        dungeonType = DungeonType.Championship;
    }

    /// <summary>
    /// 结束
    /// </summary>
    protected override void EndDungeon(){
        Send.UnregisterMsg(SendType.BeginFight, OnBeginFight);

        // The attacker wins only when winnerCid equals the local player's id; any other value
        // makes the defender the winner and sends Fail.
        if (Singleton<ArenaCombatMgr>.Instance.winnerCid == Singleton<PlayerInforMgr>.Instance.playerInfo.id){
            Singleton<ArenaCombatMgr>.Instance.Winner = FightGroupType.Attacker;
            Singleton<ArenaCombatMgr>.Instance.Send_C1508_JinBiaoSaiCommitFight(core.ProtoEnum.FightResult.Success, checks);
        }
        else{
            Singleton<ArenaCombatMgr>.Instance.Winner = FightGroupType.Defender;
            Singleton<ArenaCombatMgr>.Instance.Send_C1508_JinBiaoSaiCommitFight(core.ProtoEnum.FightResult.Fail, checks);
        }
    }
}
