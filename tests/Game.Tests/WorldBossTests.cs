// World boss: the challenge window's world boss entry opens the boss window with the boss
// (C0701 -> (7,1)), the player's standing ((7,6)) and the damage ranking (C0708 -> (7,8));
// inspire (C0703 -> (7,3)) raises the damage bonus, the auto-fight toggle (C0716 -> (7,22)) is
// kept as the server confirms it, the fight (C0702 -> (7,2)) has DungeonCreatMgr create the world
// boss dungeon, which runs on its own to its end; the end window shows the damage, the gold and the
// revive countdown the reply gave, and its back button leads back to the boss; while the countdown
// runs, a fight is a paid revive (C0707), offered at the price of the player's revive count.
using System;
using Xunit;
using core.ProtoEnum;

public class WorldBossTests
{
	static long Now(int seconds)
	{
		return (long)(DateTime.UtcNow.AddSeconds(seconds) - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	// Logs in (78 crystals, the hero on the team) while boss 1 (level 1) is up, with the player's
	// standing as given; then opens the world boss window.
	static void OpenWorldBoss(int uid, c2g.S_UpdatePlayerWorldBossStatus.data standing)
	{
		Job.Script(uid);
		c2g.S_QueryWorldBossInfo.data boss = new c2g.S_QueryWorldBossInfo.data { bossInfo = new core.WorldBossInfo.data { refId = 1, bossGrade = 1, bossHp = 5000, fightBeginTimeSec = Now(-600), closeFightTimeSec = Now(1200), serverTime = Now(0) } };
		c2g.S_WorldBossDamageList.data ranking = new c2g.S_WorldBossDamageList.data();
		ranking.list.Add(new core.WorldBossDamageInfo.data { playername = "Hero", damage = 500 });
		ranking.list.Add(new core.WorldBossDamageInfo.data { playername = "Other", damage = 900 });
		Job.Game.On(0x07, 0x01, (0x07, 0x01, boss), (0x07, 0x06, standing)).On(0x07, 0x08, (0x07, 0x08, ranking));
		Levels.EnterCityWithHero();
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_WorldBoss");
		WorldBossMgr mgr = Singleton<WorldBossMgr>.Instance;
		Assert.True(Job.Until(() => Job.Open<WorldBossWindow>() && Job.Text("WorldBossWindow/Lbl_Rank") == "2"
			&& mgr.totalDamage == standing.totalDamage && mgr.instantlyReviveTimes == standing.instantlyReviveTimes), "the standing is not shown");
	}

	[Fact]
	public void PlayerInspiresSetsAutoFightAndFightsTheBoss()
	{
		OpenWorldBoss(321, new c2g.S_UpdatePlayerWorldBossStatus.data { totalDamage = 500, challengeTimes = 1 });
		Assert.Equal("Lv.1 World boss", Job.Text("WorldBossWindow/Lbl_BossName"));
		Assert.Equal(0.5f, Job.Widget("WorldBossWindow/UIPrg_BossHp").GetComponent<UIProgressBar>().value);
		Assert.Equal("500", Job.Text("WorldBossWindow/Lbl_Damage"));

		Job.Game.On(0x07, 0x03, (0x07, 0x03, new c2g.S_WorldBossInspiring.data { res = WorldBossInspiringResult.WBI_SUCCESS, inspiringTimes = 2 }));
		Levels.Click("WorldBossWindow/Btn_Inspire");
		Assert.True(Job.Until(() => Singleton<WorldBossMgr>.Instance.InspiringTime == 2), "the inspiration was not taken");
		Assert.Equal(string.Format("{0:P0}", 0.2f), Job.Text("WorldBossWindow/Lbl_Inspire"));

		Job.Game.On(0x07, 0x16, (0x07, 0x16, new c2g.S_WorldBossAutoFight.data { result = GeneralErrorResult.GENERAL_SUCCESS, enable = true }));
		Levels.Click("WorldBossWindow/Tge_Auto");
		Assert.True(Job.Until(() => Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight), "auto-fight was not set");
		Assert.True(Job.Game.Got<c2g.C_WorldBossAutoFight.data>(0x07, 0x16).enable);
		Job.Game.On(0x07, 0x16, (0x07, 0x16, new c2g.S_WorldBossAutoFight.data { result = GeneralErrorResult.GENERAL_SUCCESS, enable = false }));
		Levels.Click("WorldBossWindow/Tge_Auto");
		Assert.True(Job.Until(() => !Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight), "auto-fight was not cleared");

		c2g.S_FightWorldBoss.data fight = new c2g.S_FightWorldBoss.data { res = GeneralErrorResult.GENERAL_SUCCESS, damage = 700, fightCD = 60 };
		fight.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 300 });
		Job.Game.On(0x07, 0x02, (0x07, 0x02, fight));
		Levels.Click("WorldBossWindow/Btn_Fight");
		// The fight runs on its own to its end (the team's hero fells the boss, or the boss's last
		// command fells the team); the server counted its damage and prizes with the fight's reply.
		Assert.True(Job.Until(() => Job.Open<WorldBossEndWindow>(), 120), "the fight's end did not show");
		Assert.Equal("700", Job.Text("WorldBossEndWindow/Container_DPS/Lbl_Dps"));
		Assert.Equal("300", Job.Text("WorldBossEndWindow/Lbl_Gold"));
		// The revive countdown that the fight's reply started runs on the end window.
		Assert.True(Job.Until(() => int.TryParse(Job.Text("WorldBossEndWindow/Lbl_Time"), out int left) && left > 0 && left <= 60, 5), "the revive countdown is not shown");
		Levels.Click("WorldBossEndWindow/Container_Button/Btn_BackBoss");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<WorldBossWindow>()), "the world boss did not open again");
	}

	[Fact]
	public void ReviveIsSentWhenTheCrystalsPayForItElseNot()
	{
		// A revive countdown runs; the seventh revive costs 50 of the player's 78 crystals.
		OpenWorldBoss(322, new c2g.S_UpdatePlayerWorldBossStatus.data { getFightCD = 60, instantlyReviveTimes = 7 });
		Job.Game.On(0x07, 0x07, (0x07, 0x06, new c2g.S_UpdatePlayerWorldBossStatus.data { getFightCD = 60, instantlyReviveTimes = 8 }),
			(0x07, 0x07, new c2g.S_InstantlyReviveAndFightBoss.data { res = GeneralErrorResult.WORLDBOSS_FIGHT_CHALLENGE_IN_CD, getFightCD = 60 }));
		Levels.Click("WorldBossWindow/Btn_Fight");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<WorldBossMgr>.Instance.instantlyReviveTimes == 8), "the revive was not answered");
		Assert.True(Job.Game.Got<c2g.C_InstantlyReviveAndFightBoss.data>(0x07, 0x07).payCrystal);
		Assert.False(Job.Game.Asked(0x07, 0x02));

		// The eighth costs 100: no revive is sent.
		Job.Game.Forget();
		Levels.Click("WorldBossWindow/Btn_Fight");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x07, 0x07));
		Assert.False(Job.Game.Asked(0x07, 0x02));
	}
}
