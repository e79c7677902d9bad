// J34 Ranked arena: the arena button opens ArenaPrepare, whose requests (C0601, C0621) fill the
// player's grade and rank and the opponents sorted by score; a challenge sends C0630 with the
// opponent's id, the reply starts the fight once the opponent's team (C0634) is known.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Holds the fights of one kind that the game starts, in place of their dungeon (the battle
// views, which load a scene), and gives the dungeon back when disposed.
public sealed class FightStart : IDisposable
{
	readonly SendType type;
	readonly BroadcastCallBack dungeon;
	public object[] Teams;

	public FightStart(SendType type, BroadcastCallBack dungeon)
	{
		this.type = type;
		this.dungeon = dungeon;
		Send.UnregisterMsg(type, dungeon);
		Send.RegisterMsg(type, Hold);
	}

	void Hold(params object[] teams)
	{
		Teams = teams;
	}

	public void Dispose()
	{
		Send.UnregisterMsg(type, Hold);
		Send.RegisterMsg(type, dungeon);
	}
}

public class ArenaTests
{
	// Runs frames until every request sent has its reply and no stage is loading, so that the next
	// test's logout is neither held by a waiting request nor refused during a load.
	public static void Settle()
	{
		Assert.True(Job.Until(() => Singleton<ReConnectTimer>.Instance.WaitListExist() == null && !Singleton<StageMgr>.Instance.isLoading), "a request is still waiting");
	}

	// The server's push of the player's grid settings (equipment room 50) after the card list (C0301).
	public static void Room(int op, int sub, int equips)
	{
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 4, extend = equips });
		Job.Game.On(op, sub, (op, sub, null), (11, 15, settings));
	}

	[Fact]
	public void ArenaShowsOpponentsAndChallengeStartsTheFight()
	{
		Job.Script(301);
		Room(3, 1, 50);
		Job.EnterCity();
		c2g.S_RefreshArenaDefenders.data defenders = new c2g.S_RefreshArenaDefenders.data { refreshCount = 1 };
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 71, name = "Rival", teamLevel = 9, score = 1200, rank = 4 });
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 72, name = "Weak", teamLevel = 3, score = 100, rank = 40 });
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, score = 500, ranking = 17, rowWin = 2, totalWin = 11, todayFightCount = 4 }))
			.On(6, 0x21, (6, 0x21, defenders));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Job.Open<ArenaPrepareWindow>()));
		Assert.True(Job.Until(() => Job.Text("ArenaPrepareWindow/Lbl_Ranking") == "17"));
		Assert.Equal("Weak", Job.Text("ArenaPrepareWindow/Spt_Opponent1/Lbl_Name"));
		Assert.Equal("Rival", Job.Text("ArenaPrepareWindow/Spt_Opponent2/Lbl_Name"));
		Assert.Equal("III", Job.Text("ArenaPrepareWindow/Lbl_Grade"));

		c2g.S_QueryArenaTeamInfo.data team = new c2g.S_QueryArenaTeamInfo.data { success = true, cId = 72, teamIndex = (int)TeamType.Arena };
		team.arenaInfo.Add(defenders.defenders[1]);
		team.guildPVPLv = -1;
		team.cards.Add(new core.CardInfo.data { sId = 7201, cid = 72, refId = 3401, level = 3 });
		Job.Game.On(6, 0x34, (6, 0x34, team));
		Job.Game.On(6, 0x30, (6, 0x30, new c2g.S_BeginArenaFight.data { fightId = 900, defenderCid = 72 }));
		using (FightStart fight = new FightStart(SendType.CreatArena, Singleton<DungeonCreatMgr>.Instance.OnCreatArena))
		{
			Job.Click("ArenaPrepareWindow/Spt_Opponent1/Btn_Challenge");
			Assert.True(Job.Until(() => Job.Game.Got<c2g.C_BeginArenaFight.data>(6, 0x30) != null));
			Assert.Equal(72, Job.Game.Got<c2g.C_BeginArenaFight.data>(6, 0x30).defenderCid);
			// The defender's team is asked for, and the fight starts with it.
			Assert.True(Job.Until(() => fight.Teams != null), "the arena fight did not start");
			Assert.Equal(900, Singleton<ArenaCombatMgr>.Instance.fightID);
			Assert.Equal(7201, ((List<CardInfo>)fight.Teams[3])[0].sId);
		}
		Settle();
	}

	// The cooldown reset costs the price of today's reset tier and is sent only when the player's
	// crystals (78) cover it.
	[Fact]
	public void CooldownResetIsSentOnlyWhenTheCrystalsCoverItsPrice()
	{
		Job.Script(302);
		Job.EnterCity();
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 2, cdtime = 60000, resetCDTimes = 1 }))
			.On(6, 0x31, (6, 0x31, new c2g.S_ResetArenaFightCooldown.data()), (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 2, cdtime = 60000, resetCDTimes = 2 }));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetCDCounts == 1));
		Job.Click("ArenaPrepareWindow/Btn_Reset");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetCDCounts == 2), "the reset at 50 crystals was not sent");

		Job.Game.Reset();
		Job.Click("ArenaPrepareWindow/Btn_Reset");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(6, 0x31), "a reset at 100 crystals was sent with 78");
		Settle();
	}

	// With no fights left the count button shows; VIP 0 may buy none a day, so nothing is sent.
	[Fact]
	public void FightsAreNotSoldPastTheVipLimit()
	{
		Job.Script(303);
		Job.EnterCity();
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5 }));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Job.Click("ArenaPrepareWindow/Btn_ResetCount");
		Job.Until(() => false, 1);
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.False(Job.Game.Asked(6, 0x32));
		Settle();
	}
}
