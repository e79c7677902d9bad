// J19 Bag: the item list from the login data load fills the bag; a stack of three is picked, the
// amount raised to three in BagUse and used (C0805); the server's prizes show in GetReward and
// the used stack leaves the bag.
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
	// prize comes out of the opened chest.
	[Fact]
	public void ChestGivesThePrizeChosenFromIt()
	{
		c2g.S_ItemList.data items = new c2g.S_ItemList.data();
		items.list.Add(new core.ItemInfo.data { itemId = 1903, count = 1 });
		OpenBag(119, () => Job.Game.On(0x08, 0x01, (0x08, 0x01, items)), () => Singleton<ItemMgr>.Instance.itemList.ContainsKey(1903), 1);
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
}
