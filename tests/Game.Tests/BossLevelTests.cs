// Boss levels: the login lists the player's bosses (C0521 -> (5,33)) and the prizes to take
// (C0527 -> (5,39)); the main window's boss button opens them; a friend is invited to the chosen
// boss (C0535 -> (5,53)), a prize is taken (C0526 -> (5,38)) and shown, and the boss's
// preparation sends the entry (C0524 -> (5,36)) with the damage ranking's request (C052a -> (5,42)),
// whose reply has DungeonCreatMgr create the boss dungeon; the fight runs on its own to the boss's
// death, the damage goes out (C0525 -> (5,37)) and the reply opens the boss's result, whose return
// button leads back to the boss levels.
using System.Linq;
using UnityEngine;
using Xunit;

public class BossLevelTests
{
	// Logs in (40 energy, one friend, the hero on the team) with the player's boss 11 of level row as
	// given, and prize 21; then opens the boss levels.
	static void OpenBossLevels(int uid, int refId)
	{
		Job.Script(uid);
		c2g.S_BossLevelList.data bosses = new c2g.S_BossLevelList.data();
		bosses.infos.Add(new core.BossLevelInfo.data { sId = 11, ownerId = 5, attempts = 1, bossGrade = 1, hp = 5000, expiredTime = 3600000, refId = refId });
		c2g.S_BossLevelListForRewards.data prizes = new c2g.S_BossLevelListForRewards.data();
		prizes.infos.Add(new core.BossLevelInfoForPrize.data { sId = 21, ownerId = 5, bossGrade = 1, expiredTime = 3600000, refId = 3701 });
		c2g.S_FriendList.data friends = new c2g.S_FriendList.data();
		friends.friends.Add(new core.FriendInfo.data());
		c2g.S_TrialWeeklyHeroRefresh.data heroes = new c2g.S_TrialWeeklyHeroRefresh.data();
		heroes.trialHeros.Add(new core.TrialHeroInfo.data());
		Job.Game.On(0x05, 0x21, (0x05, 0x21, bosses)).On(0x05, 0x27, (0x05, 0x27, prizes)).On(0x02, 0x50, (0x02, 0x50, friends))
			.On(0x05, 0x52, (0x05, 0x52, new c2g.S_RefreshTrialChallengeCount.data { trialTypeId = 1 }), (0x05, 0x54, heroes));
		Levels.EnterCityWithHero();
		Levels.Click("MainWindow/Btn_Boss");
		Assert.True(Job.Until(() => Job.Open<BossLevelWindow>() && Job.Text("BossLevelWindow/Lbl_BossLevel") == "Lv.1"), "the boss is not chosen");
	}

	[Fact]
	public void FriendIsInvitedPrizeTakenAndTheBossFoughtToItsEnd()
	{
		OpenBossLevels(271, 3701);
		Job.Game.On(0x05, 0x35, (0x05, 0x35, new c2g.S_InviteFriendsFightBoss.data { success = true }));
		Levels.Click("BossLevelWindow/Btn_InviteFriends");
		Job.Widget("BossLevelWindow/Spt_InviteFriendDone");
		Assert.Equal(11, Job.Game.Got<c2g.C_InviteFriendsFightBoss.data>(0x05, 0x35).sid);
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");

		c2g.S_ReceiveBossLevelRewards.data taken = new c2g.S_ReceiveBossLevelRewards.data { success = true, sId = 21 };
		taken.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 300 });
		Job.Game.On(0x05, 0x26, (0x05, 0x26, taken), (0x05, 0x29, new c2g.S_DelBossLevelInfoForPrize.data { sId = 21 }));
		Transform rows = Job.Widget("BossLevelWindow/UISv_MySelf/Panel/UIGrid").transform;
		Transform prize = rows.Cast<Transform>().First(row => row.name.StartsWith("a"));
		Assert.True(UICamera.Click(prize.Find("Btn_Receive").gameObject));
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the prize is not shown");
		Assert.Equal(21, Job.Game.Got<c2g.C_ReceiveBossLevelRewards.data>(0x05, 0x26).sid);
		Assert.True(Job.Until(() => Singleton<BossLevelMgr>.Instance.PrizeCount == 0), "the prize was not dropped");

		Job.Game.On(0x05, 0x24, (0x05, 0x24, new c2g.S_EnterBossLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, sId = 11, bossHp = 600, bossGrade = 1 }));
		c2g.S_BossLevelDamageList.data ranking = new c2g.S_BossLevelDamageList.data();
		ranking.infos.Add(new core.BossLevelDamageInfo.data { damage = 900 });
		ranking.infos.Add(new core.BossLevelDamageInfo.data { damage = 500 });
		Job.Game.On(0x05, 0x2a, (0x05, 0x2a, ranking));
		Job.Click("GetRewardWindow/Btn_OK");
		Levels.Click("BossLevelWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Open<BossLevelInfoWindow>() && Job.Text("BossLevelInfoWindow/Lbl_PowerNum") == "8"), "the boss's preparation is not shown");
		Assert.Equal("Sword chip", Job.Text("BossLevelInfoWindow/Reward/UISv_RewardList/Panel/UITable/57502111/Lbl_Name"));
		Job.Game.On(0x05, 0x25, (0x05, 0x25, new c2g.S_CommitBossFight.data { success = true, bossHp = 0, damage = 600, prizeGold = 300 }));
		Levels.Click("BossLevelInfoWindow/Btn_Fight");
		// The damage ranking the fight shows, lowest first.
		Assert.True(Job.Until(() => Singleton<CombatMgr>.Instance.bossDamage.Count == 2), "the damage ranking was not taken");
		Assert.Equal(new[] { 500, 900 }, Singleton<CombatMgr>.Instance.bossDamage.Select(d => d.damage));
		// The team's hero fells the boss of 600 life left: the damage goes out with the boss's sid.
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x25), 120), "the fight's result was not committed");
		c2g.C_CommitBossFight.data commit = Job.Game.Got<c2g.C_CommitBossFight.data>(0x05, 0x25);
		Assert.Equal(11, commit.sId);
		Assert.Equal(600, commit.damage);
		Assert.True(Job.Until(() => Job.Open<BossLevelResultWindow>()), "the result did not open");
		Assert.Equal("600", Job.Text("BossLevelResultWindow/Lbl_Damage"));
		Job.Widget("BossLevelResultWindow/Win_Title");
		Assert.Null(GameObject.Find("UI Root/BossLevelResultWindow/Lose_Title"));
		Assert.True(Job.Until(() => Job.Text("BossLevelResultWindow/Container_Gold").EndsWith("300")), "the gold won is not shown");
		Levels.Click("BossLevelResultWindow/Container_Btn/Btn_Return");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<BossLevelWindow>()), "the boss levels did not open again");
	}

	// The player's 40 energy is short of the boss's: the energy is offered for crystals, and the
	// player declines.
	[Fact]
	public void BossNeedingMoreEnergyIsNotEntered()
	{
		OpenBossLevels(272, 3702);
		Levels.Click("BossLevelWindow/Btn_Fight");
		Levels.Click("BossLevelInfoWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the offer of energy is not shown");
		RefCrystalPrice price = RefCrystalPrice.GetRefCrystalPrice(0);
		Assert.Equal(string.Format("[38210c]Spend {0} crystals for {1} energy?\nBought today: 0[-]", price.BuyEnergyPrice, price.BuyEnergy),
			Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Assert.False(Job.Game.Asked(0x05, 0x24));
	}
}
