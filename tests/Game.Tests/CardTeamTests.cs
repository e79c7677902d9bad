// Team, cheer slots and mercenaries: the team button opens CardTeamWindow on the normal team;
// a card of the list goes to the first free battle place, with the cheer toggle on another goes to
// the cheer place the server unlocked (its stars' bonus shown, the bonuses listed in
// StarBuffViewWindow), and the save button sends the team (C0309); the server's team (3,9) shows on
// the main window's portraits. From level 6 a level's fight button opens the team to hire a
// friend's leader (C0331): the one put in the team is hired (C0332) before the fight (C0505).
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTeamTests
{
	const string List = "CardTeamWindow/UISv_CardList/Panel/UIWrap/";
	const string Team = "CardTeamWindow/TeamPanel/Team/";

	// Logs in with the leader (level 2) and cards of levels 1 and 3, the first cheer place unlocked,
	// and opens the team window.
	static void OpenTeam(int uid)
	{
		CardTests.ScriptCards(uid, 3456, 0, CardTests.Card(1, 101, 2), CardTests.Card(2, 102), CardTests.Card(3, 3901, 3));
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		team.battleCards.AddRange(new[] { 1, 0, 0, 0 });
		team.cheerCards.Add(new core.CheerCard.data { type = (int)TeamType.Normal, No = 0 });
		Job.Game.On(0x03, 0x08, (0x03, 0x08, team));
		CardTests.Enter();
		// The login also asks for the endless and arena teams, answered here with this same team:
		// their replies land before the window is touched.
		Job.Settle();
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Team");
		Assert.True(Job.Until(() => Job.Open<CardTeamWindow>()), "the team window did not open");
		// The window lays its places and list out at the end of the frame it opens in.
		Job.Until(() => false, 0.2f);
	}

	// The list item that shows the level.
	static string Item(string level)
	{
		return new[] { List + "Item0", List + "Item1", List + "Item2" }.First(item => Job.Text(item + "/Lbl_Lv") == level);
	}

	[Fact]
	public void CardsPutInTheTeamAndTheCheerPlaceAreSaved()
	{
		OpenTeam(161);
		Assert.Equal("[b]2", Job.Text(Team + "TeamInfor1/OwnCard/Lbl_Lv"));
		Job.Click(Item("[b]1"));
		Assert.Equal("[b]1", Job.Text(Team + "TeamInfor2/OwnCard/Lbl_Lv"));
		Job.Click("CardTeamWindow/Tge_Fighting");
		Job.Click(Item("[b]3"));
		Assert.Equal("[b]3", Job.Text(Team + "Fighting1/OwnCard/Lbl_Lv"));
		// The cheer card's star gives the first star bonus; the next comes at three stars.
		Assert.Equal("1/3", Job.Text(Team + "StarBuff/Lbl_Star"));
		Assert.Equal(string.Format(GameMessage.GetLang("CheerStarBuff"), 5), Job.Text(Team + "StarBuff/Lbl_Buff"));
		Job.Click(Team + "StarBuff/Btn_Rule");
		Assert.True(Job.Until(() => Job.Open<StarBuffViewWindow>() && Job.Text("StarBuffViewWindow/UISv_Buff/Panel/UIGrid/00000003/Lbl_StarNum") == "3"), "the star bonuses were not shown");
		Assert.Equal(string.Format(GameMessage.GetLang("CheerStarBuff"), 10), Job.Text("StarBuffViewWindow/UISv_Buff/Panel/UIGrid/00000003/Lbl_Buff"));

		c2g.S_SetCardTeam.data saved = new c2g.S_SetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		saved.battleCards.AddRange(new[] { 1, 2, 0, 0 });
		saved.cheerCards.Add(new core.CheerCard.data { type = (int)TeamType.Normal, No = 0, sId = 3 });
		Job.Game.On(0x03, 0x09, (0x03, 0x09, saved));
		Job.Click("CardTeamWindow/Btn_SaveTeam");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x09)), "C0309 was not sent");
		c2g.C_SetCardTeam.data sent = Job.Game.Got<c2g.C_SetCardTeam.data>(0x03, 0x09);
		Assert.Equal(new[] { 1, 2, 0, 0 }, sent.battleCards);
		Assert.Equal(3, sent.cheerCards.Single(cheer => cheer.No == 0).sId);
		Assert.True(Job.Until(() => !Job.Open<CardTeamWindow>() && Job.Open<MainWindow>()), "the save did not lead back");
		Assert.Equal(RefCard.GetCardData(102).GetName(), Job.Text("MainWindow/TeamRoleInfo_1/Lbl_Name"));
	}

	// The second cheer place is bought for 100 crystals: with 78 the purchase is refused with the
	// prompt to buy crystals, and nothing is sent.
	[Fact]
	public void CheerPlaceIsNotBoughtShortOfCrystals()
	{
		OpenTeam(162);
		Job.Click("CardTeamWindow/Tge_Fighting");
		Job.Click(Team + "Fighting2/Container_Lock");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the price was not asked");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("NoEnough_Crystal"))), "the purchase was not refused");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x0e, 0x00));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Job.Click("CardTeamWindow/Btn_Close");
		Assert.True(Job.Until(() => !Job.Open<CardTeamWindow>()), "the team window did not close");
	}

	// At level 6 friends' leaders are offered for hire before a level's fight.
	[Fact]
	public void FriendsLeaderIsHiredForTheFight()
	{
		CardTests.ScriptCards(163, 3456, 0, CardTests.Card(1, 101, 2));
		c2g.S_QueryMercenaryCards.data offers = new c2g.S_QueryMercenaryCards.data { givePer = 10, cd = 3600 };
		offers.friendCards.Add(new core.MercenaryCardInfo.data { cid = 77, cardSid = 900, refId = 102, playerName = "Friend", level = 10, quality = 1, starLevel = 1, price = 100 });
		Job.Game.On(0x03, 0x31, (0x03, 0x31, offers)).On(0x05, 0x13, (0x05, 0x13, new c2g.S_TripleStarAwardList.data()));
		CardTests.Enter(6);
		Job.Click("MainWindow/Btn_GuanQia");
		Job.Click("RiskLevelsWindow/UISv_Map/Panel_Normal/Scene_1/Level_90001");
		Assert.True(Job.Until(() => Job.Open<LevelInfoWindow>()), "the level's prepare screen did not open");
		Job.Click("LevelInfoWindow/Btn_Fight");
		const string Friend = "CardTeamWindow/Container_CallFriend/Container_Friend/Friend1";
		Assert.True(Job.Until(() => Job.Open<CardTeamWindow>() && Job.Game.Asked(0x03, 0x31) && Job.Text(Friend + "/Lbl_Lv") == "[b]10"), "the friends' leaders were not offered");
		Job.Click(Friend);
		Assert.Equal("[b]10", Job.Text(Team + "TeamInfor2/OwnCard/Lbl_Lv"));

		// The hire goes through; the level's entry is refused, so no fight starts.
		Job.Game.On(0x03, 0x32, (0x03, 0x32, new c2g.S_HireMercenary.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, cid = 77 }))
			.On(0x05, 0x05, (0x05, 0x05, new c2g.S_EnterLevel.data { res = core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL, levelID = 90001 }));
		Job.Click("CardTeamWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains("Friend")), "the hire's price was not asked");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x05)), "the fight was not asked for");
		Assert.Equal(77, Job.Game.Got<c2g.C_HireMercenary.data>(0x03, 0x32).cid);
		Assert.Equal(90001, Job.Game.Got<c2g.C_EnterLevel.data>(0x05, 0x05).levelID);
		Job.Click("CardTeamWindow/Btn_Close");

		// Back in the city (here after the next login), the hired leader's player is offered as a friend.
		Job.EnterCity(6);
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains("Friend's 10")), "the hired leader's player was not offered as a friend");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x54)), "the friend request was not sent");
		Assert.Equal("Friend", Job.Game.Got<c2g.C_RequestAddFriend.data>(0x02, 0x54).name);
	}
}
