// J12 Level up a card: the team leader opens in UpgradeWindow from the main window's cultivate
// button; a card of the list fed to it and the upgrade button send C0311 with both cards.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CardTests
{
	static core.CardInfo.data Card(int sid, int refId, int level = 1)
	{
		return new core.CardInfo.data { sId = sid, refId = refId, level = level, quality = 1, starLevel = refId == 101 ? 3 : 1 };
	}

	// Logs in with the cards as the player's list and the first as the normal team's leader; the
	// server's money and dust notices (sent with the card list) set the player's gold and dust.
	static void EnterWithCards(int uid, int gold, int dust, params core.CardInfo.data[] cards)
	{
		Job.Script(uid);
		c2g.S_CardList.data list = new c2g.S_CardList.data { success = true };
		list.cards.AddRange(cards);
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		team.battleCards.Add(cards[0].sId);
		Job.Game.On(0x03, 0x01, (0x03, 0x01, list), (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = gold, crystal = 78 }),
			(0x02, 0x0e, new c2g.S_PlayerExpDustChange.data { expDust = dust })).On(0x03, 0x08, (0x03, 0x08, team));
		Job.EnterCity();
		Assert.True(Job.Until(() => Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0] != null), "the team did not load");
		// The launch loads the tables before anything reads the constants; a test that ran a fight
		// before any launch left them read from empty tables: they are read again, as the launch would.
		if (Singleton<GeneralDefine>.Instance.MaxCardStarLevel != RefFactor.GetRefFactor("MaxCardStarLevel").Value)
			typeof(Singleton<GeneralDefine>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	const string Upgrade = "UpgradeWindow/Content_UpGrade/Container_Select/";

	[Fact]
	public void FedCardRanksTheLeaderUp()
	{
		EnterWithCards(121, 3456, 0, Card(1, 101, 2), Card(2, 102));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Cultivate");
		Assert.True(Job.Until(() => Job.Open<UpgradeWindow>()), "the upgrade window did not open");
		Assert.True(Job.Until(() => Job.Text(Upgrade + "BeforCardInfo/Lbl_RoleLevel") == "2", 5), "the leader is not chosen");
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
		BaseWindowWrapper<UpgradeWindow>.Close();
	}

	// The feed costs a gold a point of experience (150 a card here): two cards are more than the
	// player's 250 gold and send nothing, one is sent; a dust step needs the rest of the level
	// (200 dust) and is refused with 150.
	[Fact]
	public void UpgradeSendsNothingWhileGoldOrDustFallShort()
	{
		EnterWithCards(122, 250, 150, Card(1, 101, 2), Card(2, 102), Card(3, 102));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Cultivate");
		Assert.True(Job.Until(() => Job.Open<UpgradeWindow>() && Job.Text(Upgrade + "BeforCardInfo/Lbl_RoleLevel") == "2", 5), "the leader is not chosen");
		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item0");
		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item1");
		Job.Click(Upgrade + "Container_UseCard/Btn_Upgrade");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x03, 0x11));

		Job.Click("UpgradeWindow/UISv_CardList/Panel/UIWrap/Item1");
		Job.Click(Upgrade + "Container_UseCard/Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Game.Asked(0x03, 0x11)), "one card within the gold was not sent");
		Assert.Equal(new[] { 2 }, Job.Game.Got<c2g.C_CardRankUp.data>(0x03, 0x11).sIdList);

		Job.Game.Reset();
		Job.Click("UpgradeWindow/Tge_Exp");
		Assert.Equal("200", Job.Text(Upgrade + "Container_ExpDust/Lbl_CostExpDust"));
		Job.Click(Upgrade + "Container_ExpDust/Btn_Upgrade");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x03, 0x11));
		BaseWindowWrapper<UpgradeWindow>.Close();
	}

	// J13 Star up: the hero button opens CardDetailWindow on the leader; its star-up button spends
	// a spare copy of the card (C0312) and the reply's star shows in StarUpSuccessWindow.
	[Fact]
	public void SpareCopyStarsTheLeaderUp()
	{
		EnterWithCards(131, 3456, 0, Card(1, 101, 2), Card(4, 101));
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>()), "the card window did not open");
		Assert.True(Job.Until(() => Job.Text("CardDetailWindow/Container_Hero/Container_Evolve/Lbl_SpendGold") == "500", 5), "the star-up cost is not shown: " + Job.Text("CardDetailWindow/Container_Hero/Lbl_CardLevel"));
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
		BaseWindowWrapper<StarUpSuccessWindow>.Close();
		BaseWindowWrapper<CardDetailWindow>.Close();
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
			Assert.True(Job.Until(() => Job.Open<CardDetailWindow>() && Job.Text("CardDetailWindow/Container_Hero/Container_Evolve/Lbl_SpendGold") == "500", 5), "the card window did not open");
			Job.Click("CardDetailWindow/Container_Hero/Btn_Upgrade");
			Job.Until(() => false, 1);
			Assert.False(Job.Game.Asked(0x03, 0x12));
			Assert.True(Job.Open<SystemPromptWindow>());
			Assert.Equal(gold < 500, Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Gold_NoEnough_Tip")));
			BaseWindowWrapper<SystemPromptWindow>.Close();
			BaseWindowWrapper<CardDetailWindow>.Close();
		}
	}
}
