// Activity hub: the consume activity that the game server sends with the login (12,0x43 and
// 12,0x44) fills ActivityMgr; the city's activity button opens the activity window with a tab for
// it, and its tab opens the panel of that name with the sent rows, a level the server marks taken
// shown taken; another tab's toggle closes it and opens its own panel (the sign-in, a row for each
// of the month's days). The group buying's panel
// asks for the packs' sold count every fifth minute it stays open (C0ca3). The armoury's rows
// follow the shop's updates while it is open only; the fate draw turns each touched card with the
// reward of the draw that card sent.
using UnityEngine;
using Xunit;

public class ActivityPanelTests
{
	[Fact]
	public void ConsumeTabOpensItsPanelWithTheSentRows()
	{
		Job.Script(531);
		c2g.S_QueryConsumeActivity.data consume = new c2g.S_QueryConsumeActivity.data { isOpen = 1, beginMonth = 2, beginDay = 1, endMonth = 2, endDay = 9 };
		consume.infos.Add(new core.ConsumeActivityInfo.data { id = 1, consumeLimit = 100, achieved = 1 });
		consume.infos.Add(new core.ConsumeActivityInfo.data { id = 2, consumeLimit = 500 });
		Job.Game.On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }),
			(12, 0x43, consume), (12, 0x44, new c2g.S_NotifyConsumeValue.data { consumeValue = 200 }));
		Social.EnterCity();
		Job.Click("MainWindow/Btn_Activity");
		Assert.True(Job.Until(() => Job.Open<ActivityWindow>()), "the activities did not open");
		Social.Frames();

		// Consume sorts before the always-shown sign-in ("a" keys before "b"); the window may first
		// reselect the tab it showed last, so the consume tab is touched until it is the one shown.
		string tabs = "ActivityWindow/UISv_ActivityList/Panel/UITable/";
		GameObject consumeTab = Job.Widget(tabs + "a" + (int.MaxValue - 1).ToString("D10") + "eAT_ConsumeReward");
		Assert.True(Job.Until(() => { if (!consumeTab.GetComponent<UIToggle>().value) UICamera.Click(consumeTab); return Job.Open<ActivityConsumeGift>(); }), "the consume panel did not open");
		Social.Frames();
		Assert.Equal("2/1 ~ 2/9", Job.Text("ActivityConsumeGift/Lbl_Time"));
		Transform rows = Job.Widget("ActivityConsumeGift/UISv_Reward/Panel/UIGrid").transform;
		Assert.Equal(2, rows.childCount);
		Assert.Equal("200/100", rows.GetChild(0).GetChildControl<UILabel>("Lbl_Content").text);
		Assert.Equal("200/500", rows.GetChild(1).GetChildControl<UILabel>("Lbl_Content").text);
		Assert.True(rows.GetChild(0).Find("Btn_GetDone").gameObject.activeSelf);
		Assert.False(rows.GetChild(1).Find("Btn_GetDone").gameObject.activeSelf);

		// The sign-in tab's toggle closes the consume panel and opens the sign-in panel.
		Job.Click(tabs + "b" + 1.ToString("D10") + "eAT_DailySign");
		Social.Frames();
		Assert.False(Job.Open<ActivityConsumeGift>());
		Assert.True(Job.Open<ActivitySingIn>());
		// Its rows are the days of the clock's month, each with its reward: the first 1000 gold.
		Social.Frames();
		Transform days = Job.Widget("ActivitySingIn/UISv_Reward/Panel/UIGrid").transform;
		Assert.Equal("1", days.GetChild(0).GetChildControl<UILabel>("Lbl_Content").text);
		Assert.Equal("1000", days.GetChild(0).GetChildControl<UILabel>("RewardList/Prefab_Reward0/Lbl_Num").text);
		System.DateTime now = Singleton<VersionMgr>.Instance.Now;
		int last = System.DateTime.DaysInMonth(now.Year, now.Month);
		Assert.Equal(last.ToString(), days.GetChild(last - 1).GetChildControl<UILabel>("Lbl_Content").text);
	}

	[Fact]
	public void GroupBuyingRenewsItsSoldCountEveryFiveMinutes()
	{
		Job.Script(532);
		core.GroupBuyingActivity.data pack = new core.GroupBuyingActivity.data { gid = 1, price = 100, sold = 30, max = 2, purchase = 1 };
		pack.goods.Add(new core.UniformItem.data { itemID = 19901, count = 5 });
		pack.bonus.Add(new core.GroupBuyingBonus.data { count = 50, bonusGoods = { new core.UniformItem.data { itemID = 19002, count = 1000 } } });
		c2g.S_GroupBuyingPanel.data panel = new c2g.S_GroupBuyingPanel.data { endTime = 2000000000 };
		panel.activities.Add(pack);
		Job.Game.On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }),
			(12, 0xa0, panel), (12, 0x11, new c2g.S_UpdateActivityIcon.data { activity = 40, ist = core.ProtoEnum.IconShowType.FALSH }));
		// The activity window asks for the player's invite code as it opens.
		Job.Game.On(0x02, 0x2b, (0x02, 0x2b, new c2g.S_EntertainCode.data()));
		Social.EnterCity();
		Job.Click("MainWindow/Btn_Activity");
		Assert.True(Job.Until(() => Job.Open<ActivityWindow>()), "the activities did not open");
		Social.Frames();
		GameObject tab = Job.Widget("ActivityWindow/UISv_ActivityList/Panel/UITable/ceAT_GroupBuy");
		Assert.True(Job.Until(() => { if (!tab.GetComponent<UIToggle>().value) UICamera.Click(tab); return Job.Open<ActivityLimitTuan>(); }), "the group buying did not open");
		Social.Frames();
		Assert.Equal(GameMessage.GetLang("LimitGroupBuy_NowBuy", 30), Job.Text("ActivityLimitTuan/Container_Gift/Lbl_BuyAllNum"));

		c2g.S_GroupBuyingCurrentSold.data sold = new c2g.S_GroupBuyingCurrentSold.data { gids = { 1 }, solds = { 52 } };
		Job.Game.On(12, 0xa3, (12, 0xa3, sold));
		for (int second = 0; second < 300 && !Job.Game.Asked(12, 0xa3); second++)
		{
			Job.Settle();
			Engine.Step(1);
		}
		Assert.True(Job.Until(() => Job.Text("ActivityLimitTuan/Container_Gift/Lbl_BuyAllNum") == GameMessage.GetLang("LimitGroupBuy_NowBuy", 52)), "the sold count was not renewed");
		Assert.NotNull(Job.Widget("ActivityLimitTuan/Container_Gift/UISv_RewardOther/Panel/UIGrid/000000050/Btn_Get"));
	}

	const string Tabs = "ActivityWindow/UISv_ActivityList/Panel/UITable/";

	// Opens the activities from the city and, through its tab, the panel of that name.
	static void OpenTab<T>(string tab) where T : BaseWindow
	{
		Job.Click("MainWindow/Btn_Activity");
		Assert.True(Job.Until(() => Job.Open<ActivityWindow>()), "the activities did not open");
		Social.Frames();
		GameObject toggle = Job.Widget(Tabs + tab);
		Assert.True(Job.Until(() => { if (!toggle.GetComponent<UIToggle>().value) UICamera.Click(toggle); return Job.Open<T>(); }), tab + " did not open");
		Social.Frames();
	}

	static c2g.S_EN_SaltEquipPanel.data Armoury(int status)
	{
		c2g.S_EN_SaltEquipPanel.data shop = new c2g.S_EN_SaltEquipPanel.data { info = new core.SEActivityInfo.data { aid = 48, title = "", beginTime = 1700000000, endTime = 2000000000 } };
		core.SEActivityAward.data sword = new core.SEActivityAward.data { awardID = 4801, price = 500, rebatePrice = 300, status = status, describe = "Great sword" };
		sword.itemList.Add(new core.UniformItem.data { itemID = 12102, count = 1 });
		shop.awards.Add(sword);
		return shop;
	}

	static c2g.S_FateDrawInfo.data Fate()
	{
		// A round begun on the hero (sid 1), one card drawn: the others lie face down.
		c2g.S_FateDrawInfo.data info = new c2g.S_FateDrawInfo.data { remainDrawNum = 3, cardSid = 1, drawNum = 1 };
		foreach (int count in new[] { 100, 200, 300, 400, 500, 600, 700, 800 })
			info.awards.Add(new core.UniformItem.data { itemID = 19002, count = count });
		return info;
	}

	[Fact]
	public void ArmouryLeavesItsRowsAloneWhileClosed()
	{
		CardTests.ScriptCards(533, 50000, 0, CardTests.Card(1, 101, 2));
		Job.Game.On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }), (12, 0xe1, Armoury(2)),
			(12, 0x11, new c2g.S_UpdateActivityIcon.data { activity = (int)ActivityType.SaltEquipActivity, ist = core.ProtoEnum.IconShowType.FALSH }),
			(12, 0x11, new c2g.S_UpdateActivityIcon.data { activity = (int)ActivityType.TreasureDrawCard, ist = core.ProtoEnum.IconShowType.FALSH }));
		Job.Game.On(0x02, 0x2b, (0x02, 0x2b, new c2g.S_EntertainCode.data()));
		// The fate draw's panel, opened once the armoury is left, comes with the shop's update: the
		// sword sold.
		Job.Game.On(12, 0xb0, (12, 0xb0, Fate()), (12, 0xe1, Armoury(1)));
		CardTests.Enter();
		OpenTab<ActivityArmoryEn>("ceAT_SaltEquip");
		UILabel buy = Job.Widget("ActivityArmoryEn/UISv_List/Panel/UIGrid/4801/Btn_Buy/Lbl_Content").GetComponent<UILabel>();
		Assert.Equal(GameMessage.GetLang("$ActivityArmoryEn_Buy"), buy.text);

		GameObject fate = Job.Widget(Tabs + "ceAT_FateDraw");
		Assert.True(Job.Until(() => { if (!fate.GetComponent<UIToggle>().value) UICamera.Click(fate); return Job.Open<ActivityFate>() && !Job.Open<ActivityArmoryEn>(); }), "the fate draw did not open");
		Assert.True(Job.Until(() => PluginSingleton<ActivityMgr>.Instance.saltEquipReward[0].status == 1), "the shop's update did not come");
		Job.Settle();
		Social.Frames();
		Assert.Equal(GameMessage.GetLang("$ActivityArmoryEn_Buy"), buy.text);

		// Opened again, the armoury shows the update.
		GameObject armoury = Job.Widget(Tabs + "ceAT_SaltEquip");
		Assert.True(Job.Until(() => { if (!armoury.GetComponent<UIToggle>().value) UICamera.Click(armoury); return Job.Open<ActivityArmoryEn>(); }), "the armoury did not open again");
		Social.Frames();
		Assert.Equal(GameMessage.GetLang("enArmoryHadBuy"), Job.Text("ActivityArmoryEn/UISv_List/Panel/UIGrid/4801/Btn_Buy/Lbl_Content"));
	}

	[Fact]
	public void FateDrawTurnsEachRewardOnTheCardItsDrawTouched()
	{
		CardTests.ScriptCards(534, 50000, 0, CardTests.Card(1, 101, 2));
		Job.Game.On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }),
			(12, 0x11, new c2g.S_UpdateActivityIcon.data { activity = (int)ActivityType.TreasureDrawCard, ist = core.ProtoEnum.IconShowType.FALSH }));
		Job.Game.On(0x02, 0x2b, (0x02, 0x2b, new c2g.S_EntertainCode.data()));
		Job.Game.On(12, 0xb0, (12, 0xb0, Fate())).On(12, 0xae, (12, 0xae, new c2g.S_FateDrawCard.data { awardIndex = 3 }));
		CardTests.Enter();
		OpenTab<ActivityFate>("ceAT_FateDraw");
		Assert.True(Job.Until(() => Job.Game.Asked(12, 0xb0)), "the fate draw was not asked for");
		Job.Settle();
		Social.Frames();

		// The second card is touched before the first draw's reply comes.
		Job.Click("ActivityFate/Reward/Reward2/Back");
		Job.Click("ActivityFate/Reward/Reward5/Back");
		Assert.True(Job.Until(() => Job.Game.Asked(12, 0xae)), "no draw was sent");
		Job.Settle();
		Social.Frames();
		// Each card's front holds its reward's cell, named by the item once set.
		Assert.Equal("400", Job.Widget("ActivityFate/Reward/Reward2/Front").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Assert.Equal("400", Job.Widget("ActivityFate/Reward/Reward5/Front").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		// The turned cards show the prize; the sign-in tab, which asks nothing, is left shown.
		Social.CloseRewards();
		Job.Click(Tabs + "b" + 1.ToString("D10") + "eAT_DailySign");
		Assert.True(Job.Until(() => Job.Open<ActivitySingIn>()), "the sign-in did not open");
	}
}
