// Event tower: while the event runs (the server pushes its icon (12,17) and its time (5,133)
// with the login), the activity window's tower tab shows the event's panel (its ranking, C0586 ->
// (5,134)), whose go button opens the tower with the player's progress (C0580 -> (5,128)); an open
// floor opens its preparation, a card of the list takes the tower team's first place, and the fight
// button saves the team (C0309 -> (3,9)) and enters the floor (C0581 -> (5,129)); the floor's level
// is fought on its own to its end and committed as a level (C0510 -> (5,16)), the win shows the
// prizes, and back at the tower the floor shows done and the floors' prizes are listed.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTowerTests
{
	// Scripts the event as running (its icon, and its end a day away), the player's rank and an
	// untouched tower.
	static void ScriptTower(int uid, int myRank)
	{
		Job.Script(uid);
		c2g.S_LevelTowerActivityInfo.data tower = new c2g.S_LevelTowerActivityInfo.data { info = new core.LTActivityInfo.data { endTime = (int)(DateTime.UtcNow.AddDays(1) - new DateTime(1970, 1, 1)).TotalSeconds } };
		Job.Game.On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }),
				(0x0c, 0x11, new c2g.S_UpdateActivityIcon.data { activity = 51, ist = core.ProtoEnum.IconShowType.FALSH }), (0x05, 0x85, tower))
			.On(0x02, 0x2b, (0x02, 0x2b, new c2g.S_EntertainCode.data()))
			.On(0x05, 0x86, (0x05, 0x86, new c2g.S_QueryLevelTowerRankingList.data { myRank = myRank }))
			.On(0x05, 0x80, (0x05, 0x80, new c2g.S_QueryLevelTowerInfo.data { info = new core.EndlessLevelInfo.data() }));
	}

	// From the city: the activities' tower tab, named by its type, its go button, and the first
	// floor, which is open.
	static void OpenFirstFloor()
	{
		Levels.Click("MainWindow/Btn_Activity");
		Transform tabs = Job.Widget("ActivityWindow/UISv_ActivityList/Panel/UITable").transform;
		Func<Transform> towerTab = () => tabs.Cast<Transform>().SingleOrDefault(tab => tab.gameObject.activeSelf && tab.name == "ceAT_ActivityTower");
		Assert.True(Job.Until(() => towerTab() != null), "the tower's tab is not shown");
		Assert.True(UICamera.Click(towerTab().gameObject));
		Levels.Click("ActivityTower/Information/Btn_Go");
		Job.Widget("ClimbTowerInforJpWindow/LevelPoint/Level1/Spt_Open");
		Levels.Click("ClimbTowerInforJpWindow/LevelPoint/Level1");
	}
	[Fact]
	public void FloorIsFoughtCommittedAndThePrizesShown()
	{
		ScriptTower(291, 3);
		Levels.EnterCityWithHero();
		OpenFirstFloor();
		Levels.Click("ClimbTowerPrepareEnWindow/UISv_CardList/Panel/Wrap/Card0");

		c2g.S_SetCardTeam.data saved = new c2g.S_SetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.LevelTower };
		saved.battleCards.AddRange(new[] { 1, 0, 0, 0 });
		c2g.S_CommitFight.data result = new c2g.S_CommitFight.data { sucess = true, res = 0, star = 3, levelID = 36301 };
		result.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 100 });
		Job.Game.On(0x03, 0x09, (0x03, 0x09, saved))
			.On(0x05, 0x81, (0x05, 0x81, new c2g.S_EnterLevelTower.data { res = core.ProtoEnum.EndlessResult.EndlessLEVEL_SUCCESS, level = 1 }))
			.On(0x05, 0x10, (0x05, 0x10, result));
		Levels.Click("ClimbTowerPrepareEnWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x81)), "the floor was not entered");
		c2g.C_SetCardTeam.data team = Job.Game.Got<c2g.C_SetCardTeam.data>(0x03, 0x09);
		Assert.Equal((int)TeamType.LevelTower, team.teamType);
		Assert.Equal(1, team.battleCards[0]);
		// The floor's level (36301) is won: its boss falls.
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x10), 120), "the fight's result was not committed");
		c2g.C_CommitFight.data commit = Job.Game.Got<c2g.C_CommitFight.data>(0x05, 0x10);
		Assert.Equal(36301, commit.levelID);
		Assert.Equal(0, commit.res);
		Assert.True(Job.Until(() => Job.Open<WinWindow>()), "the win window did not open");
		Assert.True(Job.Until(() => Job.Text("WinWindow/Container_Gold/Lbl_Gold").EndsWith("100")), "the gold won is not shown");
		Assert.True(Job.Until(() => Job.Widget("WinWindow/Container_Btn/Btn_OneMoreTime").GetComponent<UIButton>().isEnabled), "the win window keeps its buttons off");

		// Back at the tower, the server counts the floor done.
		Job.Game.On(0x05, 0x80, (0x05, 0x80, new c2g.S_QueryLevelTowerInfo.data { info = new core.EndlessLevelInfo.data { currentLevel = 1 } }));
		Job.Click("WinWindow/Container_Btn/Btn_OneMoreTime");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<ClimbTowerPrepareEnWindow>()), "the floor's preparation did not open again");
		Levels.Click("ClimbTowerPrepareEnWindow/Btn_Close");
		Job.Widget("ClimbTowerInforJpWindow/LevelPoint/Level1/Spt_Done");
		Job.Widget("ClimbTowerInforJpWindow/LevelPoint/Level2/Spt_Open");
		// The first floor's and every fifth floor's prizes: 100 gold each (reward 1901).
		Levels.Click("ClimbTowerInforJpWindow/Btn_Reward");
		Transform rows = Job.Widget("ClimbRewardJpWindow/UISv_Dream/Panel/UIGrid").transform;
		Assert.Equal(2, rows.Cast<Transform>().Count(row => row.gameObject.activeSelf));
		Assert.All(rows.Cast<Transform>(), row => Assert.Equal("100", row.Find("RewardList").Cast<Transform>().First(cell => cell.gameObject.activeSelf).Find("Lbl_Num").GetComponent<UILabel>().text));
		Levels.Click("ClimbRewardJpWindow/Btn_Out");
		Assert.True(Job.Until(() => !Job.Open<ClimbRewardJpWindow>()), "the prizes did not close");
	}

	// The tower team that the server keeps (3,8) is on the floor's preparation, ready to fight.
	[Fact]
	public void SavedTowerTeamIsOnThePreparation()
	{
		ScriptTower(292, 0);
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		cards.cards.Add(new core.CardInfo.data { sId = 1, refId = 70001, level = 30, starLevel = 1, quality = 1, currentHP = 5000 });
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.LevelTower };
		team.battleCards.AddRange(new[] { 1, 0, 0, 0 });
		Levels.EnterCity((0x03, 0x01, cards), (0x03, 0x08, team));
		OpenFirstFloor();
		Assert.True(Job.Until(() => Job.Open<ClimbTowerPrepareEnWindow>()), "the floor's preparation did not open");
		Assert.Equal("[b]30", Job.Text("ClimbTowerPrepareEnWindow/RoleList/UISpr_Role_0/OwnCard/Lbl_Lv"));
		Assert.True(Job.Widget("ClimbTowerPrepareEnWindow/Btn_Fight").GetComponent<UIButton>().isEnabled, "the fight button is off");
		Job.Settle();
	}
}
