// Bag: the item list from the login data load fills the bag; a stack of three is picked, the
// amount raised to three in BagUse and used (C0805); the server's prizes show in GetReward and
// the used stack leaves the bag. Items are sold (C0804) and chips merged (C0834, C0846).
using UnityEngine;
using Xunit;

public class BagTests
{
	internal const string Detail = "BagWindow/Container_ItemDetial/";

	// Logs in as uid with the login replies script adds, and once loaded holds, opens the bag from
	// the main window with its first entry, count of them, picked.
	internal static void OpenBag(int uid, System.Action script, System.Func<bool> loaded, int count)
	{
		// A stage still loading from an earlier test would refuse the way back to the login.
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.Script(uid);
		script();
		Job.EnterCity();
		Assert.True(Job.Until(() => loaded() && !Singleton<StageMgr>.Instance.isLoading), "the bag's contents did not come");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Bag");
		Assert.True(Job.Until(() => Job.Open<BagWindow>() && Job.Text(Detail + "Lbl_Num").EndsWith(" " + count)), "the bag did not open");
	}

	// The potion (1901, three) and the sealed chest (1902, level 30) in the bag.
	static void OpenBag()
	{
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1901, count = 3 });
		items.list.Add(new core.ItemInfo.data { itemId = 1902, count = 1 });
		OpenBag(119, () => Job.Game.On(0x08, 0x01, (0x08, 0x01, items)), () => Singleton<ItemMgr>.Instance.itemList.Count == 2, 3);
	}

	static GameObject Cell(int index)
	{
		return Job.Widget("BagWindow/Container_BG/UISv_Bag/Panel/Wrap").transform.GetChild(index).gameObject;
	}

	[Fact]
	public void UsedStackGivesItsPrizesAndLeavesTheBag()
	{
		OpenBag();
		c2g.S_UseItem.data used = new c2g.S_UseItem.data { itemId = 1901 };
		used.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 300 });
		Job.Game.On(0x08, 0x05, (0x08, 0x05, used), (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1901, count = 3 }));
		Assert.Equal("3", Cell(0).GetChildControl<UILabel>("Lbl_Num").text);

		Job.Click(Detail + "Grid/Btn_UseTogether");
		Job.Click("BagUseWindow/Slider_Num/Btn_More");
		Job.Click("BagUseWindow/Slider_Num/Btn_More");
		Assert.Equal("3", Job.Text("BagUseWindow/Slider_Num/Thumb/Lbl_Num"));
		Job.Click("BagUseWindow/Btn_Use");

		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the prizes were not shown");
		c2g.C_UseItem.data use = Job.Game.Got<c2g.C_UseItem.data>(0x08, 0x05);
		Assert.Equal(1901, use.itemId);
		Assert.Equal(3, use.count);
		Transform currency = Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform;
		Assert.Equal("300", currency.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Assert.True(Job.Until(() => !Singleton<ItemMgr>.Instance.itemList.ContainsKey(1901) && !Cell(1).activeSelf), "the used stack is still in the bag");
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// On the item tab a potion used gives two evolve stones, items that cannot be used: their
	// stack on the tab grows from five to seven.
	[Fact]
	public void ItemsGainedShowOnTheItemTab()
	{
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1901, count = 3 });
		items.list.Add(new core.ItemInfo.data { itemId = 100, count = 5 });
		OpenBag(119, () => Job.Game.On(0x08, 0x01, (0x08, 0x01, items)), () => Singleton<ItemMgr>.Instance.itemList.ContainsKey(100), 3);
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_Content") == "Potion"), "the potions are not picked");
		Job.Click("BagWindow/Container_BG/UISv_Bag/Type/Btn_Use");
		c2g.S_UseItem.data used = new c2g.S_UseItem.data { itemId = 1901 };
		used.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Item, prizeID = 100, amount = 2 });
		Job.Game.On(0x08, 0x05, (0x08, 0x05, used), (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1901, count = 1 }), (0x08, 0x02, new c2g.S_AddItem.data { itemId = 100, count = 2 }));
		Assert.Equal("5", Cell(1).GetChildControl<UILabel>("Lbl_Num").text);

		Job.Click(Detail + "Grid/Btn_UseTogether");
		Job.Click("BagUseWindow/Btn_Use");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>() && Singleton<ItemMgr>.Instance.GetItemCount(100) == 7), "the prizes were not shown");
		Assert.Equal(("2", "7"), (Cell(0).GetChildControl<UILabel>("Lbl_Num").text, Cell(1).GetChildControl<UILabel>("Lbl_Num").text));
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// A crystal box (1905) is opened on its own (C0805, one) and its gold shows in GetReward.
	[Fact]
	public void CrystalBoxIsOpened()
	{
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1905, count = 1 });
		OpenBag(119, () => Job.Game.On(0x08, 0x01, (0x08, 0x01, items)), () => Singleton<ItemMgr>.Instance.itemList.ContainsKey(1905), 1);
		c2g.S_UseItem.data used = new c2g.S_UseItem.data { itemId = 1905 };
		used.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 100 });
		Job.Game.On(0x08, 0x05, (0x08, 0x05, used), (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1905, count = 1 }));
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_Content") == "Crystal box"), "the box is not picked");

		Job.Click(Detail + "Grid/Btn_Use");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the box was not opened");
		c2g.C_UseItem.data use = Job.Game.Got<c2g.C_UseItem.data>(0x08, 0x05);
		Assert.Equal((1905, 1), (use.itemId, use.count));
		Assert.Equal("100", Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// An item above the player's level is refused before any request: the prompt says why.
	[Fact]
	public void ItemAboveThePlayersLevelIsNotUsed()
	{
		OpenBag();
		Assert.True(UICamera.Click(Cell(1)));
		Job.Click(Detail + "Grid/Btn_Use");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "no prompt");
		Assert.False(Job.Game.Asked(0x08, 0x05));
	}

	// A chest to choose from opens its prizes; the one picked is sent (C0806) and the server's
	// prize comes out of the opened chest. The evolve stones (100) follow the chest, named.
	[Fact]
	public void ChestGivesThePrizeChosenFromIt()
	{
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1903, count = 1 });
		items.list.Add(new core.ItemInfo.data { itemId = 100, count = 5 });
		OpenBag(119, () => Job.Game.On(0x08, 0x01, (0x08, 0x01, items)), () => Singleton<ItemMgr>.Instance.itemList.ContainsKey(100), 1);
		Assert.Equal(("Evolve stone", "5"), (Cell(1).GetChildControl<UILabel>("Lbl_Name").text, Cell(1).GetChildControl<UILabel>("Lbl_Num").text));
		c2g.S_SelectItem.data chosen = new c2g.S_SelectItem.data();
		chosen.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Item, prizeID = 1901, amount = 2 });
		Job.Game.On(0x08, 0x06, (0x08, 0x06, chosen));

		Job.Click(Detail + "Grid/Btn_Use");
		Transform prizes = Job.Widget("SelectItemWindow/AttachmentExample/ItemGrid").transform;
		Assert.Equal(2, prizes.childCount);
		Assert.True(UICamera.Click(prizes.GetChild(1).gameObject));
		Job.Click("SelectItemWindow/Btn_OK");

		Assert.True(Job.Until(() => Job.Open<OpenChestsWindow>() && Job.Widget("OpenChestsWindow").transform.Find("Btn_Confirm").gameObject.activeSelf), "the chest did not open");
		c2g.C_SelectItem.data select = Job.Game.Got<c2g.C_SelectItem.data>(0x08, 0x06);
		Assert.Equal(1903, select.chestId);
		Assert.Equal(new[] { 19901 }, select.items);
		Job.Click("OpenChestsWindow/Btn_Confirm");
	}

	// The stack is sold in BagSellWindow, whose more button goes no further than the stack's three;
	// a single item after the prompt. Each request names the item's uniform id; its gold shows.
	[Fact]
	public void SoldItemsGiveTheirPrice()
	{
		OpenBag();
		Job.Game.On(0x08, 0x04, (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1901, count = 3 }), (0x08, 0x04, new c2g.S_SellItem.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, itemId = 19901, count = 3 }));
		Job.Click(Detail + "Grid/Btn_Sell");
		Job.Click("BagSellWindow/Slider_Num/Btn_More");
		Job.Click("BagSellWindow/Slider_Num/Btn_More");
		Assert.False(UICamera.Click(Job.Widget("BagSellWindow/Slider_Num/Btn_More")));
		Assert.Equal("60", Job.Text("BagSellWindow/Lbl_GoldGet"));
		Job.Click("BagSellWindow/Btn_Sell");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the stack's gold was not shown");
		c2g.C_SellItem.data sold = Job.Game.Got<c2g.C_SellItem.data>(0x08, 0x04);
		Assert.Equal((19901, 3), (sold.itemId, sold.count));
		Assert.Equal("60", Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Job.Click("GetRewardWindow/Btn_OK");

		Job.Game.On(0x08, 0x04, (0x08, 0x03, new c2g.S_DelItem.data { itemId = 1902, count = 1 }), (0x08, 0x04, new c2g.S_SellItem.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, itemId = 19902, count = 1 }));
		Assert.True(Job.Until(() => !Singleton<ItemMgr>.Instance.itemList.ContainsKey(1901)), "the sold stack is still in the bag");
		Assert.True(UICamera.Click(Cell(0)));
		Job.Click(Detail + "Grid/Btn_Sell");
		Job.Click("SelectedItemTipWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>() && Job.Game.Got<c2g.C_SellItem.data>(0x08, 0x04).itemId == 19902), "the single item was not sold");
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// Twelve squire chips (ten make the squire) merge into the card (C0834), fifteen sword chips
	// (ten and 1000 gold make the sword) into the gear (C0846); each shows in GetReward.
	[Fact]
	public void ChipsMergeIntoTheirCardOrGear()
	{
		c2g.S_CardchipList.data cardChips = new c2g.S_CardchipList.data();
		cardChips.list.Add(new core.CardchipInfo.data { chipId = 102, count = 12 });
		c2g.S_EquipchipList.data equipChips = new c2g.S_EquipchipList.data();
		equipChips.list.Add(new core.EquipchipInfo.data { chipId = 2111, count = 15 });
		// The gear bag's room (setting 4: 100), which a gear merge needs.
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 4, extend = 100 });
		OpenBag(124, () => Job.Game.On(0x08, 0x31, (0x08, 0x31, cardChips)).On(0x08, 0x11, (0x08, 0x11, equipChips))
			.On(0x03, 0x01, (0x03, 0x01, new c2g.S_CardList.data { success = true }), (0x0b, 0x0f, settings)), () => Singleton<ItemMgr>.Instance.equipChipList.Count == 1 && Singleton<ItemMgr>.Instance.cardchipList.Count == 1, 12);
		// The squire's chips, enough to merge, show the merge mark on their cell.
		Assert.True(Cell(0).transform.Find("Spt_Sign").gameObject.activeSelf);
		Job.Game.On(0x08, 0x34, (0x08, 0x34, new c2g.S_SynthesisCard.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, chipId = 102, count = 1 }));
		Job.Click(Detail + "Grid/Btn_Merge");
		Job.Click("BagMergeWindow/Btn_Merge");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the card was not given");
		c2g.C_SynthesisCard.data card = Job.Game.Got<c2g.C_SynthesisCard.data>(0x08, 0x34);
		Assert.Equal((102, 1), (card.chipID, card.count));
		Assert.Equal(RefCard.GetCardData(102).GetName(), Job.Widget("GetRewardWindow/AttachmentExample/ItemGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Name").text);
		Job.Click("GetRewardWindow/Btn_OK");

		Job.Game.On(0x08, 0x46, (0x08, 0x46, new c2g.S_SynthesisEquip.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, equipId = 2101, count = 1 }));
		Assert.True(UICamera.Click(Cell(1)));
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_Num").EndsWith(" 15")), "the sword chips are not picked");
		Job.Click(Detail + "Grid/Btn_Merge");
		Assert.Equal("1000", Job.Text("BagMergeWindow/Btn_Merge/Lbl_Gold"));
		Job.Click("BagMergeWindow/Btn_Merge");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the gear was not given");
		c2g.C_SynthesisEquip.data gear = Job.Game.Got<c2g.C_SynthesisEquip.data>(0x08, 0x46);
		Assert.Equal((2101, 1), (gear.refid, gear.count));
		Assert.Equal(RefEquipInfo.GetRefEquip(2101).GetName(), Job.Widget("GetRewardWindow/AttachmentExample/ItemGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Name").text);
		Job.Click("GetRewardWindow/Btn_OK");
	}
}
