// J16 Team and cheer slots: the team button opens CardTeamWindow on the normal team; a card of the
// list goes to the first free battle place, with the cheer toggle on another goes to the cheer
// place the server unlocked, and the save button sends the team (C0309); the server's team (3,9)
// shows on the main window's portraits.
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
}
