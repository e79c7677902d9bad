/*
 * Runs a friend-arena fight on the shared arena dungeon setup and, when it ends, records which
 * side won and opens the friend-arena result screen with the win or loss flag.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using core;

public class FriendArenaDungeon : ArenaDungeon
{
    public FriendArenaDungeon(List<CardInfo> _attackBattle, List<CardInfo> _attackLineup, RefGuildBuildingLevel _attackBuff, List<CardInfo> _defendBattle, List<CardInfo> _defendLineup, RefGuildBuildingLevel _defenseBuff)
		: base(_attackBattle, _attackLineup, _attackBuff, _defendBattle, _defendLineup, _defenseBuff)
	{
        dungeonType = DungeonType.FriendArena;
	}

	protected override void EndDungeon()
	{
		Send.UnregisterMsg(SendType.LOCAL_EXTRAFORCE, OnBeginFight);

        // The local player is always the left group: a winner id equal to the player's own id
        // marks kLeft and a win, and any other id marks kRight and a loss.
        if (ArenaCombatMgr.Instance.winnerCid == (long)PlayerInforMgr.Instance.playerInfo.id)
		{
            ArenaCombatMgr.Instance.Winner = FightGroupType.kLeft;
            ArenaResultWindow.instance.OpenFriendArenaResultWindow(true);
		}
		else
		{
            ArenaCombatMgr.Instance.Winner = FightGroupType.kRight;
            ArenaResultWindow.instance.OpenFriendArenaResultWindow(false);
		}
	}
}
