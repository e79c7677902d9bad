// Level up a card: the team leader opens in UpgradeWindow from the main window's cultivate
// button; a card of the list fed to it and the upgrade button send C0311 with both cards.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CardTests
{
	internal static core.CardInfo.data Card(int sid, int refId, int level = 1)
	{
		return new core.CardInfo.data { sId = sid, refId = refId, level = level, quality = 1, starLevel = refId == 101 ? 3 : 1 };
	}

	// Logs in with the cards as the player's list (of 50 at most) and the first as the normal team's
	// leader; the server's money and dust notices (sent with the card list) set gold and dust.
	internal static void EnterWithCards(int uid, int gold, int dust, params core.CardInfo.data[] cards)
	{
		ScriptCards(uid, gold, dust, cards);
		Enter();
	}

	internal static void ScriptCards(int uid, int gold, int dust, params core.CardInfo.data[] cards)
	{
		// A stage still loading from an earlier test (a server entered) would refuse the way back to login.
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.Script(uid);
		c2g.S_CardList.data list = new c2g.S_CardList.data { success = true };
		list.cards.AddRange(cards);
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		// The server lists every battle place, the empty ones as 0.
		team.battleCards.AddRange(new[] { cards[0].sId, 0, 0, 0 });
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 3, extend = 50 });
		Job.Game.On(0x03, 0x01, (0x03, 0x01, list), (0x0b, 0x0f, settings), (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = gold, crystal = 78 }),
			(0x02, 0x0e, new c2g.S_PlayerExpDustChange.data { expDust = dust })).On(0x03, 0x08, (0x03, 0x08, team));
	}

	internal static void Enter(int level = 5)
	{
		Job.EnterCity(level);
		// The team is asked for once this login's card list is in; its leader is one of those cards.
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x08) && Singleton<CardListMgr>.Instance.cardList.Contains(Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0])), "the team did not load");
	}

	const string Upgrade = "UpgradeWindow/Content_UpGrade/Container_Select/";

	[Fact]
	public void FedCardRanksTheLeaderUp()
	{
		EnterWithCards(121, 3456, 0, Card(1, 101, 2), Card(2, 102));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Cultivate");
		Assert.True(Job.Until(() => Job.Open<UpgradeWindow>()), "the upgrade window did not open");
		Assert.True(Job.Until(() => Job.Text(Upgrade + "BeforCardInfo/Lbl_RoleLevel") == "2"), "the leader is not chosen");
		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item0");
		Assert.Equal("1/10", Job.Text(Upgrade + "Container_UseCard/Lbl_CardNumber"));
		Job.Game.On(0x03, 0x11, (0x03, 0x11, new c2g.S_CardRankUp.data { result = core.ProtoEnum.RankUpResult.RANK_UP_SUCCESS, sId = 1 }),
			(0x03, 0x0c, new c2g.S_CardLevelChange.data { sId = 1, lvl = 3 }), (0x03, 0x03, new c2g.S_DelCard.data { success = true, sId = 2 }));
		Job.Click(Upgrade + "Container_UseCard/Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x11)), "C0311 was not sent");
		c2g.C_CardRankUp.data sent = Job.Game.Got<c2g.C_CardRankUp.data>(0x03, 0x11);
		Assert.Equal(1, sent.sId);
		Assert.Equal(new[] { 2 }, sent.sIdList);
		Assert.True(Job.Until(() => Job.Text(Upgrade + "BeforCardInfo/Lbl_RoleLevel") == "3"), "the new level is not shown");
		Assert.Null(Singleton<CardListMgr>.Instance.GetPlayerCardInfo(2));

		// The card's power grows with its level: 325 at level 3 (300 at level 2, SpareCopyStarsTheLeaderUp).
		Job.Click("PlayerResourceBarWindow/Container_Level/Btn_Back");
		Assert.True(Job.Until(() => Job.Open<MainWindow>()), "the main window did not open again");
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>() && Job.Text("CardDetailWindow/Container_Hero/Lbl_CardLevel") == "3"), "the card window did not open");
		Assert.Equal("325", Job.Text("CardDetailWindow/Container_Hero/Lbl_CardPower"));
	}

	// The feed costs a gold a point of experience (150 a card here): two cards are more than the
	// player's 250 gold and send nothing, one is sent; a dust step needs the rest of the level
	// (200 dust) and is refused with 150.
	[Fact]
	public void UpgradeSendsNothingWhileGoldOrDustFallShort()
	{
		EnterWithCards(122, 250, 150, Card(1, 101, 2), Card(2, 102), Card(3, 102));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Cultivate");
		Assert.True(Job.Until(() => Job.Open<UpgradeWindow>() && Job.Text(Upgrade + "BeforCardInfo/Lbl_RoleLevel") == "2"), "the leader is not chosen");
		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item0");
		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item1");
		Job.Click(Upgrade + "Container_UseCard/Btn_Upgrade");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x03, 0x11));

		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item1");
		// The server's answer, so that the client waits for nothing.
		Job.Game.On(0x03, 0x11, (0x03, 0x11, new c2g.S_CardRankUp.data { result = core.ProtoEnum.RankUpResult.RANK_UP_SUCCESS, sId = 1 }));
		Job.Click(Upgrade + "Container_UseCard/Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x11)), "one card within the gold was not sent");
		Assert.Equal(new[] { 2 }, Job.Game.Got<c2g.C_CardRankUp.data>(0x03, 0x11).sIdList);

		Job.Game.Forget();
		Job.Click("UpgradeWindow/Tge_Exp");
		Assert.Equal("200", Job.Text(Upgrade + "Container_ExpDust/Lbl_CostExpDust"));
		Job.Click(Upgrade + "Container_ExpDust/Btn_Upgrade");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x03, 0x11));
	}

	// Star up: the hero button opens CardDetailWindow on the leader; its star-up button spends
	// a spare copy of the card (C0312) and the reply's star shows in StarUpSuccessWindow.
	[Fact]
	public void SpareCopyStarsTheLeaderUp()
	{
		EnterWithCards(131, 3456, 0, Card(1, 101, 2), Card(4, 101));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>()), "the card window did not open");
		Assert.True(Job.Until(() => Job.Text("CardDetailWindow/Container_Hero/Container_Evolve/Lbl_SpendGold") == "500"), "the star-up cost is not shown: " + Job.Text("CardDetailWindow/Container_Hero/Lbl_CardLevel"));
		// The power the factor rows give the knight at level 2 (growth 1.0 at three stars): attack 120,
		// defence 60 and a tenth of its life of 1200.
		Assert.Equal("300", Job.Text("CardDetailWindow/Container_Hero/Lbl_CardPower"));
		core.CardInfo.data starred = Card(1, 101, 2);
		starred.starLevel = 4;
		Job.Game.On(0x03, 0x12, (0x03, 0x02, new c2g.S_CardInfo.data { card = starred }), (0x03, 0x03, new c2g.S_DelCard.data { success = true, sId = 4 }),
			(0x03, 0x12, new c2g.S_CardStarLevelUp.data { result = core.ProtoEnum.StarLevelUpResult.STAR_LEVEL_UP_SUCCESS, sId = 1 }));
		Job.Click("CardDetailWindow/Container_Hero/Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x12)), "C0312 was not sent");
		c2g.C_CardStarLevelUp.data sent = Job.Game.Got<c2g.C_CardStarLevelUp.data>(0x03, 0x12);
		Assert.Equal(1, sent.sId);
		Assert.True(Job.Until(() => Job.Open<StarUpSuccessWindow>()), "the star-up result did not open");
		// Growth 100 a level at 1.0 for three stars and 1.2 for four: 20 more a level, at level 2.
		Assert.Equal("+40", Job.Text("StarUpSuccessWindow/Lbl_LiveAfter"));
		Assert.Equal(4, Singleton<CardListMgr>.Instance.GetPlayerCardInfo(1).starLevel);
	}

	// Star up needs a copy of the card that was never levelled and the gold: a levelled copy gets
	// the prompt to find more cards, gold short of the cost (500) the prompt to buy gold.
	[Fact]
	public void StarUpSendsNothingWithoutAnUntouchedCopyOrTheGold()
	{
		foreach (var (gold, copyLevel) in new[] { (3456, 2), (400, 1) })
		{
			EnterWithCards(132, gold, 0, Card(1, 101, 2), Card(4, 101, copyLevel));
			Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
			Assert.True(Job.Until(() => Job.Open<CardDetailWindow>() && Job.Text("CardDetailWindow/Container_Hero/Container_Evolve/Lbl_SpendGold") == "500"), "the card window did not open");
			Job.Click("CardDetailWindow/Container_Hero/Btn_Upgrade");
			Job.Until(() => false, 1);
			Assert.False(Job.Game.Asked(0x03, 0x12));
			Assert.True(Job.Open<SystemPromptWindow>());
			Assert.Equal(gold < 500, Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Gold_NoEnough_Tip")));
		}
	}

	// The guard (card 3901) at level 5, purple (three passive skills open), with three stars.
	static core.CardInfo.data Guard(int sid)
	{
		return new core.CardInfo.data { sId = sid, refId = 3901, level = 5, quality = 7, starLevel = 3 };
	}

	const string Skill = "CardDetailWindow/Container_Skill/Container_Skill/";

	// Skills: the skill tab shows the leader's first passive skill; its upgrade (C0314 with the
	// 1-based slot) costs a skill point and 1000 gold and shows level 2, whose next upgrade costs
	// 1500: more than the 500 gold left, so the gold prompt shows and nothing is sent.
	[Fact]
	public void PassiveSkillUpgradeShowsTheNewLevel()
	{
		ScriptCards(133, 1500, 0, Guard(1));
		Job.Game.On(0x04, 0x12, (0x04, 0x12, new c2g.S_QuerySpecialMoneyRefreshInfo.data()), (0x02, 0x10, new c2g.S_PlayerSPChange.data { sp = 10 }));
		Enter();
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>()), "the card window did not open");
		Job.Click("CardDetailWindow/Tge_Skill");
		Assert.Equal("Steadfast", Job.Text(Skill + "Lbl_SkillName"));
		Assert.Equal("Lv.1", Job.Text(Skill + "Lbl_SkillLevel"));
		Assert.Equal("1000", Job.Text(Skill + "Btn_Upgrade/Lbl_Gold"));
		c2g.S_UpgradeCardPassiveSkillLvl.data upgraded = new c2g.S_UpgradeCardPassiveSkillLvl.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, sId = 1 };
		upgraded.passiveSkillLvls.AddRange(new[] { 2, 1, 1, 1 });
		Job.Game.On(0x03, 0x14, (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = 500, crystal = 78 }), (0x02, 0x10, new c2g.S_PlayerSPChange.data { sp = 9 }), (0x03, 0x14, upgraded));
		Job.Click(Skill + "Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Text(Skill + "Lbl_SkillLevel") == "Lv.2"), "the new level is not shown");
		c2g.C_UpgradeCardPassiveSkillLvl.data sent = Job.Game.Got<c2g.C_UpgradeCardPassiveSkillLvl.data>(0x03, 0x14);
		Assert.Equal(1, sent.sId);
		Assert.Equal(1, sent.passiveIdx);
		Assert.Equal("2", Job.Text("CardDetailWindow/Container_Skill/Tge_Skill0/Lbl_Level"));
		Assert.Equal("Defence +6%", Job.Text(Skill + "Lbl_SkillCurrentEffect"));
		Assert.Contains(string.Format(GameMessage.GetLang("LeftTalentPoint"), 9), Job.Text(Skill + "Lbl_SkillPoint"));

		Job.Game.Forget();
		Assert.Equal("1500", Job.Text(Skill + "Btn_Upgrade/Lbl_Gold"));
		Job.Click(Skill + "Btn_Upgrade");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x03, 0x14));
		Assert.Contains(GameMessage.GetLang("Gold_NoEnough_Tip"), Job.Text("SystemPromptWindow/Lbl_Content"));
	}

	// Awakening: the knight and the guard awaken with purple quality, three stars, five stones
	// and 10000 gold. The leader, a white knight, is refused; the guard awakens (C0316) into card
	// 3902, and after the effect WakeUpSuccessWindow shows its life before and after.
	[Fact]
	public void GuardAwakensWhereTheWhiteKnightIsRefused()
	{
		ScriptCards(134, 20000, 0, Card(1, 101, 2), Guard(2));
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 100, count = 5 });
		Job.Game.On(0x08, 0x01, (0x08, 0x01, items));
		Enter();
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>()), "the card window did not open");
		Job.Click("CardDetailWindow/Tge_WakeUp");
		Assert.True(Job.Until(() => Job.Text("CardDetailWindow/Container_WakeUp/Lbl_SpendGold") == "10000", 3), "the awakening's cost is not shown");
		Job.Click("CardDetailWindow/Container_WakeUp/Btn_WakeUp");
		Assert.True(Job.Tip(string.Format(GameMessage.GetLang("CARD_AWAKEN_NOT_ENOUGH_QUALITY"), GameMessage.GetLang("CardQuality_Purple"))), "the low quality is not told");
		Assert.False(Job.Game.Asked(0x03, 0x16));

		Job.Click("CardDetailWindow/UISv_CardList/Panel/UIWrap/Item1");
		Job.Game.On(0x03, 0x16, (0x03, 0x02, new c2g.S_CardInfo.data { card = new core.CardInfo.data { sId = 2, refId = 3902, level = 5, quality = 7, starLevel = 3 } }),
			(0x03, 0x16, new c2g.S_CardAwaken.data { result = core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_SUCCESS, sId = 2 }));
		Job.Click("CardDetailWindow/Container_WakeUp/Btn_WakeUp");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x16)), "C0316 was not sent");
		Assert.Equal(2, Job.Game.Got<c2g.C_CardAwaken.data>(0x03, 0x16).sId);
		Assert.True(Job.Until(() => Job.Open<WakeUpSuccessWindow>()), "the awakening's result did not open");
		Assert.Equal("1500", Job.Text("WakeUpSuccessWindow/Container_Num/Lbl_Hp"));
		Assert.Equal("2000", Job.Text("WakeUpSuccessWindow/Container_Num/Lbl_HpNext"));
	}

	// The server's draw info: the seconds until the next free gold draw (one a day, none used).
	static c2g.S_DrawRandomCardInfo.data DrawInfo(int freeIn)
	{
		return new c2g.S_DrawRandomCardInfo.data { randomCardInfo = new core.RandomCardInfo.data { goldFreeDraw = 0, goldFreeDrawRemainTime = freeIn } };
	}

	// Draw cards: the divination button opens DivinationWindow with the server's draw info
	// (C0320); the gold card's single draw sends C0322 and the drawn card shows in
	// DivinationResultWindow.
	[Fact]
	public void GoldDrawShowsTheDrawnCard()
	{
		ScriptCards(171, 3456, 0, Card(1, 101, 2));
		Job.Game.On(0x03, 0x20, (0x03, 0x20, DrawInfo(3600)));
		Enter();
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Divination");
		Assert.True(Job.Until(() => Job.Open<DivinationWindow>()), "the divination window did not open");
		c2g.S_DrawRandomCards.data drawn = new c2g.S_DrawRandomCards.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, type = 0, once = true };
		drawn.cards.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Card, prizeID = 102, amount = 1 });
		Job.Game.On(0x03, 0x22, (0x03, 0x22, drawn));
		Job.Click("DivinationWindow/Grid/Container_Normal/Btn_Reverse/Panel/Btn_DrawOnce");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x22)), "C0322 was not sent");
		c2g.C_DrawRandomCards.data sent = Job.Game.Got<c2g.C_DrawRandomCards.data>(0x03, 0x22);
		Assert.Equal(0, sent.type);
		Assert.True(sent.once);
		Assert.False(sent.free);
		Assert.True(Job.Until(() => Job.Open<DivinationResultWindow>()), "the draw result did not open");
		Assert.Equal(102, Singleton<LotteryMgr>.Instance.drawCardResult[0].cardData.ID);
		// After the draw's movie the card is laid out and the confirm button leads back.
		Job.Click("DivinationResultWindow/Panel_Cards/Btn_Confirm");
		Assert.True(Job.Until(() => !Job.Open<DivinationResultWindow>() && Job.Open<DivinationWindow>()), "confirm did not lead back");
	}

	// A gold draw costs 100 gold unless the server's free time has come: with 50 gold it is sent
	// free once the time is up, and not at all while the free draw waits.
	[Fact]
	public void GoldDrawIsFreeOnceItsTimeComesElseNeedsTheGold()
	{
		foreach (int freeIn in new[] { 0, 3600 })
		{
			ScriptCards(172, 50, 0, Card(1, 101, 2));
			// The draw is answered refused, so no result movie is left running.
			Job.Game.On(0x03, 0x20, (0x03, 0x20, DrawInfo(freeIn)))
				.On(0x03, 0x22, (0x03, 0x22, new c2g.S_DrawRandomCards.data { res = core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL }));
			Enter();
			Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Divination");
			Assert.True(Job.Until(() => Job.Open<DivinationWindow>()), "the divination window did not open");
			Job.Click("DivinationWindow/Grid/Container_Normal/Btn_Reverse/Panel/Btn_DrawOnce");
			Job.Until(() => false, 1);
			Assert.Equal(freeIn == 0, Job.Game.Asked(0x03, 0x22));
			if (freeIn == 0) Assert.True(Job.Game.Got<c2g.C_DrawRandomCards.data>(0x03, 0x22).free);
		}
	}
}
