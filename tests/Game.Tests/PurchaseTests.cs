// Buying energy, gold, card slots and skill points with crystals: the resource bar's energy
// button asks the price of today's next purchase and buys it (C0220 -> (2,32), the new energy and
// crystals pushed); its gold button opens BuyGold, whose exchange buys gold (C0272 -> (2,114)); the
// card window's add button buys more card slots (C0b06 -> (11,6)), a skill upgrade short of points
// buys skill points (C022a -> (2,42)). Short of crystals, the crystal prompt shows and nothing is
// bought.
using Xunit;

public class PurchaseTests
{
	const string Bar = "PlayerResourceBarWindow/Container_Main/";

	// Logs in as VIP 1 (five energy and skill point purchases a day, three of gold) with three
	// energy and skill point purchases made today (the fourth costs 50 crystals for 60 energy, 20
	// for 10 skill points) and the crystals given.
	static void Enter(int uid, int crystal)
	{
		Script(uid, crystal);
		Job.EnterCity();
	}

	static void Script(int uid, int crystal)
	{
		Job.Script(uid);
		c2g.S_QuerySpecialMoneyRefreshInfo.data bought = new c2g.S_QuerySpecialMoneyRefreshInfo.data();
		bought.list.Add(new core.SpecialMoneyRefreshInfo.data { type = core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Activity, buyTimes = 3 });
		bought.list.Add(new core.SpecialMoneyRefreshInfo.data { type = core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_SkillPoint, buyTimes = 3 });
		c2g.S_UpdateVipInfo.data vip = new c2g.S_UpdateVipInfo.data { vipLevel = 1, totalRecharge = 100 };
		vip.buyGiftStatus.AddRange(new bool[13]);
		Job.Game.On(0x04, 0x12, (0x04, 0x12, bought), (0x02, 0x26, vip), (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = 3456, crystal = crystal }));
	}

	// Logs in with one card (a level 10 sage, quality 2: its passive skill at level 1) as the
	// team's leader, 50 card slots with three bought, and opens the card window.
	static void OpenCards(int uid)
	{
		Script(uid, 78);
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		cards.cards.Add(new core.CardInfo.data { sId = 1, refId = 1040, level = 10, quality = 2, starLevel = 1 });
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 3, value = 3, extend = 50 });
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		team.battleCards.Add(1);
		Job.Game.On(0x03, 0x01, (0x03, 0x01, cards), (0x0b, 0x0f, settings)).On(0x03, 0x08, (0x03, 0x08, team));
		Job.EnterCity();
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>() && Job.Text("CardDetailWindow/Lbl_CardAmount").EndsWith("/50")), "the card window did not open");
	}

	[Fact]
	public void EnergyIsBoughtWithCrystals()
	{
		Enter(901, 78);
		Job.Click(Bar + "Group_Strength/Btn_Add");
		Assert.Contains(string.Format(GameMessage.GetLang("IfBuyActivity"), 50, 60), Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Game.On(0x02, 0x20, (0x02, 0x20, null), (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = 3456, crystal = 28 }),
			(0x02, 0x06, new c2g.S_PlayerActivityChange.data { activity = 100 }));
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text(Bar + "Group_CryStal/Lbl_Value") == "28"), "the crystals left are not shown");
		Assert.StartsWith("[00FF00]100[-]/", Job.Text(Bar + "Group_Strength/Lbl_Value"));
		Assert.Equal(1, Job.Game.Got<c2g.C_BuyActivity.data>(0x02, 0x20).action);
	}

	[Fact]
	public void EnergyIsNotBoughtShortOfCrystals()
	{
		Enter(902, 40);
		Job.Click(Bar + "Group_Strength/Btn_Add");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("NoEnough_Crystal"))), "the crystal prompt did not show");
		Assert.False(Job.Game.Asked(0x02, 0x20));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
	}

	// The first purchase of the day: 10 crystals for 1000 gold, three purchases left of three.
	[Fact]
	public void GoldIsBoughtInTheGoldWindow()
	{
		Enter(903, 78);
		Job.Click(Bar + "Group_Gold/Btn_Add");
		Assert.True(Job.Until(() => Job.Text("BuyGoldWindow/Lbl_Gold") == "1000"), "the gold a purchase gives is not shown");
		Assert.Equal("10", Job.Text("BuyGoldWindow/Lbl_Crystal"));
		Assert.Equal("[fff000]3[-]/3", Job.Text("BuyGoldWindow/Lbl_Time"));
		Job.Game.On(0x02, 0x72, (0x02, 0x72, new c2g.S_Sacrifice.data { sacrificeInfo = new core.SacrificeInfo.data { goldCount = 1000 } }),
			(0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = 4456, crystal = 68 }));
		Job.Click("BuyGoldWindow/Btn_Exchange");
		Assert.True(Job.Until(() => Job.Text("BuyGoldWindow/Lbl_Time") == "[fff000]2[-]/3"), "the purchase is not counted");
		Assert.Equal("20", Job.Text("BuyGoldWindow/Lbl_Crystal"));
		Assert.True(Job.Until(() => Job.Text(Bar + "Group_Gold/Lbl_Value") == "4456"), "the gold bought is not shown");
		Job.Click("BuyGoldWindow/Btn_Out");
	}

	// Card slots: the fourth purchase costs 30 crystals for ten more slots.
	[Fact]
	public void CardSlotsAreBoughtInTheCardWindow()
	{
		OpenCards(904);
		Job.Click("CardDetailWindow/Btn_Add");
		Assert.Contains(GameMessage.GetLang("ConfirmCostCardNum", 30, 10), Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Game.On(0x0b, 0x06, (0x0b, 0x06, new c2g.S_BuyGridLimit.data { newSetting = new core.SettingInfo.data { type = 3, value = 4, extend = 60 } }));
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("CardDetailWindow/Lbl_CardAmount").EndsWith("/60")), "the new slots are not shown");
		Assert.Equal(core.ProtoEnum.SettingType.OWNLIMIT_CARD, Job.Game.Got<c2g.C_BuyGridLimit.data>(0x0b, 0x06).type);
	}

	// A skill's upgrade with no skill point left offers the day's next skill point purchase.
	[Fact]
	public void SkillPointsAreBoughtForASkillUpgrade()
	{
		OpenCards(905);
		Job.Click("CardDetailWindow/Tge_Skill");
		Job.Click("CardDetailWindow/Container_Skill/Container_Skill/Btn_Upgrade");
		Assert.Contains(string.Format(GameMessage.GetLang("AreYouSureBuySP"), 10, 20, 3), Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Game.On(0x02, 0x2a, (0x02, 0x2a, new c2g.S_BuySkillPoint.data { success = true }), (0x02, 0x10, new c2g.S_PlayerSPChange.data { sp = 10 }));
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("CardDetailWindow/Container_Skill/Container_Skill/Lbl_SkillPoint").Contains(string.Format(GameMessage.GetLang("LeftTalentPoint"), 10))), "the skill points bought are not shown");
		Assert.Equal(1, Job.Game.Got<c2g.C_BuySkillPoint.data>(0x02, 0x2a).action);
	}
}
