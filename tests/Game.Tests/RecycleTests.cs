// Recycle: the bag's recycle button opens RecyleWindow on its melt tab. A six-star guard
// never raised is melted (C0323), a three-star squire sold (C031a), a raised squire reborn (C0319),
// an enhanced helmet reborn (C031e) and five swords merged (C031b); each shows what the server's
// reply gives.
using System.Linq;
using UnityEngine;
using Xunit;

public class RecycleTests
{
	// Logs in with the leader, the guard (3901, melted), the squire (102, sold, or reborn at level
	// 3) and the swords, opens the bag and its recycle window on the tab.
	static void OpenRecycle(int uid, string tab, int squireLevel = 1, int swords = 0, int squireQuality = 1, core.EquipInfo.data gear = null)
	{
		core.CardInfo.data squire = CardTests.Card(3, 102, squireLevel);
		squire.quality = squireQuality;
		CardTests.ScriptCards(uid, 3456, 0, CardTests.Card(1, 101, 2), CardTests.Card(2, 3901), squire);
		c2g.S_EquipList.data equips = new c2g.S_EquipList.data();
		for (int i = 0; i < swords; i++)
			equips.lst.Add(new core.EquipInfo.data { sId = 501 + i, refId = 2101 });
		if (gear != null) equips.lst.Add(gear);
		Job.Game.On(0x08, 0x45, (0x08, 0x45, equips));
		CardTests.Enter();
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Bag");
		Assert.True(Job.Until(() => Job.Open<BagWindow>()), "the bag did not open");
		Job.Click("BagWindow/Btn_Recyle");
		Assert.True(Job.Until(() => Job.Open<RecyleWindow>()), "the recycle window did not open");
		// The window shows its first tab at the end of the frame it opens in.
		Job.Until(() => false, 0.2f);
		if (tab != "Soul") Job.Click("RecyleWindow/Tge_" + tab);
	}

	static string Item(string content, int index)
	{
		return "RecyleWindow/Content_" + content + "/UISv_CardList/Panel/UIWrap/Item" + index;
	}

	// The prizes shown in GetRewardWindow's currency grid.
	static string Currency(int index)
	{
		return Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform.GetChild(index).GetChildControl<UILabel>("Lbl_Num").text;
	}

	[Fact]
	public void MeltedGuardGivesSoulStones()
	{
		OpenRecycle(181, "Soul");
		Job.Click(Item("Soul", 0));
		Assert.Equal("1/10", Job.Text("RecyleWindow/Content_Soul/Lbl_SelectedNum"));
		c2g.S_CardBatchSolve.data melted = new c2g.S_CardBatchSolve.data { result = core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS, recycleItem = new core.RecycleItemInfo.data { soulCrystalCount = 30 } };
		Job.Game.On(0x03, 0x23, (0x03, 0x03, new c2g.S_DelCard.data { success = true, sId = 2 }), (0x03, 0x23, melted));
		Job.Click("RecyleWindow/Content_Soul/Btn_Soul");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the soul stones were not shown");
		Assert.Equal(new[] { 2 }, Job.Game.Got<c2g.C_CardBatchSolve.data>(0x03, 0x23).cardSIDs);
		Assert.Equal("30", Currency(0));
		Job.Click("GetRewardWindow/Btn_OK");
		Assert.Equal("0/10", Job.Text("RecyleWindow/Content_Soul/Lbl_SelectedNum"));
	}

	[Fact]
	public void SoldSquireGivesGold()
	{
		OpenRecycle(182, "Sell");
		Job.Click(Item("Sell", 0));
		Assert.Equal("1/10", Job.Text("RecyleWindow/Content_Sell/Lbl_SelectedNum"));
		Job.Game.On(0x03, 0x1a, (0x03, 0x03, new c2g.S_DelCard.data { success = true, sId = 3 }),
			(0x03, 0x1a, new c2g.S_RecycleItem.data { result = core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS, gold = 200 }));
		Job.Click("RecyleWindow/Content_Sell/Btn_Sell");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the gold was not shown");
		c2g.C_RecycleItem.data sold = Job.Game.Got<c2g.C_RecycleItem.data>(0x03, 0x1a);
		Assert.Equal(new[] { 3 }, sold.cardSIdList);
		Assert.Equal("200", Currency(0));
		Job.Click("GetRewardWindow/Btn_OK");
	}

	[Fact]
	public void RebornSquireGivesItsExperienceBack()
	{
		OpenRecycle(183, "Relive", 3);
		// The first visit to the rebirth tab says the guide's word for it.
		Assert.True(Job.Open<NpcGuideWindow>());
		Assert.Equal(GameMessage.GetLang("NPC_GuideRebirth"), Job.Text("NpcGuideWindow/Lbl_Dialogue"));
		Job.Click(Item("Relive", 0));
		// The least a rebirth costs: 20 crystals.
		Assert.Equal("20", Job.Text("RecyleWindow/Content_Relive/Btn_Relive/Lbl_Spend"));
		c2g.S_CardRebirth.data reborn = new c2g.S_CardRebirth.data { result = core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS, recycleItem = new core.RecycleItemInfo.data { expDust = 300 } };
		Job.Game.On(0x03, 0x19, (0x03, 0x19, reborn));
		Job.Click("RecyleWindow/Content_Relive/Btn_Relive");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<RecyleSuccessWindow>()), "the rebirth's result was not shown");
		c2g.C_CardRebirth.data sent = Job.Game.Got<c2g.C_CardRebirth.data>(0x03, 0x19);
		// Only its experience is there to give back.
		Assert.Equal((3, (int)core.ProtoEnum.CardRebirthType.CardRebirthType_GotExpDust), (sent.sId, sent.gotTypes));
		Assert.Equal("300", Job.Text("RecyleSuccessWindow/Lbl_Exp"));
		Job.Click("RecyleSuccessWindow/Btn_Sure");
	}

	// A rebirth costs crystals by the card's quality, stars and experience: 98 for a quality 3 squire, more
	// than the player's 78, so the prompt to buy crystals shows and nothing is sent.
	[Fact]
	public void RebirthIsRefusedShortOfCrystals()
	{
		OpenRecycle(185, "Relive", 3, squireQuality: 3);
		Job.Click(Item("Relive", 0));
		Assert.Equal("98", Job.Text("RecyleWindow/Content_Relive/Btn_Relive/Lbl_Spend"));
		Job.Click("RecyleWindow/Content_Relive/Btn_Relive");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("NoEnough_Crystal"))), "the lack of crystals was not shown");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x03, 0x19));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
	}

	// A gear's rebirth costs the gold spent on its enhancement in crystals (50 for the +2 helmet) and
	// gives that gold back.
	[Fact]
	public void RebornGearGivesItsEnhancementsGoldBack()
	{
		OpenRecycle(186, "Relive", gear: new core.EquipInfo.data { sId = 507, refId = 2103, enhanceLevel = 2, enhanceCost = 50 });
		Job.Click("RecyleWindow/Content_Relive/UISv_CardList/Tge_Equip");
		Job.Click(Item("Relive", 0));
		Assert.Equal("50", Job.Text("RecyleWindow/Content_Relive/Btn_Relive/Lbl_Spend"));
		Job.Game.On(0x03, 0x1e, (0x03, 0x1e, new c2g.S_EquipRebirth.data { result = core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS, recycleItem = new core.RecycleItemInfo.data { gold = 50 } }));
		Job.Click("RecyleWindow/Content_Relive/Btn_Relive");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<RecyleSuccessWindow>()), "the rebirth's result was not shown");
		Assert.Equal(507, Job.Game.Got<c2g.C_EquipRebirth.data>(0x03, 0x1e).sId);
		Assert.Equal("50", Job.Text("RecyleSuccessWindow/Lbl_Gold"));
		Job.Click("RecyleSuccessWindow/Btn_Sure");
	}

	[Fact]
	public void FiveSwordsMergeIntoAGreatSword()
	{
		OpenRecycle(184, "Merge", swords: 5);
		Assert.Equal(GameMessage.GetLang("NPC_GuideMerge"), Job.Text("NpcGuideWindow/Lbl_Dialogue"));
		Job.Click("RecyleWindow/Content_Merge/Btn_OneKeySelect");
		Assert.Equal("1000", Job.Text("RecyleWindow/Content_Merge/Lbl_Cost"));
		Assert.Equal("60%", Job.Text("RecyleWindow/Content_Merge/Lbl_SuccessTip"));
		c2g.S_CompositeItem.data merged = new c2g.S_CompositeItem.data { result = core.ProtoEnum.ItemCompositeResult.ITEM_COMPOSITE_SUCCESS, success = true, type = core.ProtoEnum.ItemCompositeType.COMPOSITE_TYPE_EQUIP, successobjid = 2102 };
		Job.Game.On(0x03, 0x1b, (0x03, 0x1b, merged));
		Job.Click("RecyleWindow/Content_Merge/Btn_Merge");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<RecyleSuccessWindow>()), "the merge's result was not shown");
		Assert.Equal(new[] { 501, 502, 503, 504, 505 }, Job.Game.Got<c2g.C_CompositeItem.data>(0x03, 0x1b).equipSIdList.OrderBy(sid => sid));
		Assert.Equal(GameMessage.GetLang("Recyle_Merge_Success"), Job.Text("RecyleSuccessWindow/Spt_Bg/Lbl_Title"));
		Assert.Equal(RefEquipInfo.GetRefEquip(2102).GetName(), Job.Text("RecyleSuccessWindow/UISv_Item/Panel/Table/00000000/Lbl_Name"));
		Job.Click("RecyleSuccessWindow/Btn_Sure");
	}
}
