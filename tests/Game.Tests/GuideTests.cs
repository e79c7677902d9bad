// Guides and feature unlocks by level: a potion used in the bag (C0805) brings the player to
// level 6 (2,37). Back in the city the reserve place opens on the main window and the level's guide
// starts: it points at the team button, and once that is touched it speaks in the team window; at
// its end its group is saved as finished (C021a). A feature still locked refuses with its message.
using UnityEngine;
using Xunit;

public class GuideTests
{
	const string Detail = BagTests.Detail;

	[Fact]
	public void LevelReachedOpensTheReservePlaceAndItsGuide()
	{
		CardTests.ScriptCards(111, 3456, 0, CardTests.Card(1, 101, 2), CardTests.Card(2, 102));
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1901, count = 1 });
		Job.Game.On(0x08, 0x01, (0x08, 0x01, items));
		CardTests.Enter();
		Assert.Null(GameObject.Find("UI Root/MainWindow/TeamRoleInfo_4"));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Bag");
		Assert.True(Job.Until(() => Job.Open<BagWindow>() && Job.Text(Detail + "Lbl_Num").EndsWith(" 1")), "the bag did not open");

		c2g.S_UseItem.data used = new c2g.S_UseItem.data { itemId = 1901 };
		used.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.TeamExp, amount = 500 });
		Job.Game.On(0x08, 0x05, (0x02, 0x04, new c2g.S_PlayerExpChange.data { exp = 0, teamLvl = 6 }),
			(0x02, 0x25, new c2g.S_TeamLevelChange.data { oldLvl = 5, lvl = 6 }), (0x08, 0x05, used), (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1901, count = 1 }));
		Job.Click(Detail + "Grid/Btn_Use");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the potion's prize was not shown");
		Assert.Equal("500", Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Job.Click("GetRewardWindow/Btn_OK");
		Job.Click("PlayerResourceBarWindow/Container_Level/Btn_Back");

		// The main window plays the reserve place's unlock and the guide points at the team button.
		Assert.True(Job.Until(() => Job.Open<MainWindow>() && Job.Open<DialogueGuideWindow>()), "the guide did not start");
		Assert.True(Job.Widget("MainWindow/TeamRoleInfo_4").activeSelf);
		Assert.True(Job.Widget("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Team").GetComponent<DialogueGuideComponent>() != null);
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Team");

		// In the team window the guide speaks; two touches finish the line and end it.
		string line = GameMessage.GetLang("Guide_ReservePlace", "Hero");
		Assert.True(Job.Until(() => Job.Open<CardTeamWindow>() && Job.Open<DialogueGuideWindow>() && Job.Text("DialogueGuideWindow/Lbl_Dialogue/Lbl_RoleName").Contains("Hero")), "the guide did not speak");
		// The level's second reserve place is open.
		Assert.Null(GameObject.Find("UI Root/CardTeamWindow/TeamPanel/Team/BenchTeamInfor2/Lbl_OpenLevel"));
		Job.Click("DialogueGuideWindow/Container");
		Assert.Equal(line, Job.Text("DialogueGuideWindow/Lbl_Dialogue"));
		Job.Click("DialogueGuideWindow/Container");
		Assert.True(Job.Until(() => !Job.Open<DialogueGuideWindow>()), "the guide did not end");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_SaveClientGuide.data>(0x02, 0x1a)?.finishIds == "1001"), "the guide's end was not saved");
		Job.Click("CardTeamWindow/Btn_Close");
	}

	// The third cheer place opens at level 6: at level 5 a touch on its lock says so.
	[Fact]
	public void LockedCheerPlaceRefusesBelowItsLevel()
	{
		CardTests.EnterWithCards(112, 3456, 0, CardTests.Card(1, 101, 2));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Team");
		Assert.True(Job.Until(() => Job.Open<CardTeamWindow>()), "the team window did not open");
		Job.Until(() => false, 0.2f);
		Job.Click("CardTeamWindow/Tge_Fighting");
		Job.Click("CardTeamWindow/TeamPanel/Team/Fighting3/Container_Lock");
		Assert.True(Job.Until(() => EquipTests.TipShown(GameMessage.GetLang("LowPlayerLevel", 6))), "the level needed was not shown");
		Job.Click("CardTeamWindow/Btn_Close");
	}
}
