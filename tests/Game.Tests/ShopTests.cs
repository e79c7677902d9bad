// Shops: the market asks for its stores' goods (C0910) and lists the gold store's; a row picked
// opens SureBuy, whose buy button sends C0918 with the store, the row and the count; the bought
// goods show in GetReward. The refresh button renews the store's goods (C0913).
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string Rows = "ShopMarketWindow/Content_Shop/UISv_Item/Panel/UIGrid/";

	// Logs in and opens the market from the main window, the gold store listing five potions
	// (goods 2301, 100 gold each) and five sealed chests (goods 2302, 1000 gold each).
	static void OpenMarket()
	{
		// A stage still loading from an earlier test would refuse the way back to the login.
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.Script(123);
		c2g.S_StoreGoodsList.data goods = new c2g.S_StoreGoodsList.data { storeType = (int)StoreType.GoldStore };
		goods.list.Add(new core.StoreGoodsInfo.data { id = 2301, count = 5 });
		goods.list.Add(new core.StoreGoodsInfo.data { id = 2302, count = 5 });
		Job.Game.On(0x09, 0x10, (0x09, 0x10, goods));
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		Job.Click("MainWindow/Btn_Mall");
		Assert.True(Job.Until(() => Job.Open<ShopMarketWindow>() && Job.Game.Asked(0x09, 0x10) && GameObject.Find("UI Root/" + Rows + "00000001") != null), "the goods were not listed");
	}

	[Fact]
	public void GoodsBoughtInTheMarketAreGiven()
	{
		OpenMarket();
		Job.Game.On(0x09, 0x18, (0x09, 0x18, new c2g.S_BuyStoreGoods.data { storeType = (int)StoreType.GoldStore, goodsIdx = 0, goodsCount = 5 }));
		Assert.Equal("500", Job.Text(Rows + "00000000/Spt_Cost/Lbl_Cost"));

		Job.Click(Rows + "00000000");
		Assert.True(Job.Until(() => Job.Open<SureBuyWindow>()), "the purchase was not offered");
		Job.Click("SureBuyWindow/Btn_Sure");

		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the goods were not given");
		c2g.C_BuyStoreGoods.data buy = Job.Game.Got<c2g.C_BuyStoreGoods.data>(0x09, 0x18);
		Assert.Equal((int)StoreType.GoldStore, buy.storeType);
		Assert.Equal(0, buy.goodsIdx);
		Assert.Equal(5, buy.goodsCount);
		Transform items = Job.Widget("GetRewardWindow/AttachmentExample/ItemGrid").transform;
		Assert.Equal("5", items.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// Goods that cost more gold than the player holds (5000 of 3456) are listed in red without a
	// word, and not bought: the buy button's prompt offers gold instead.
	[Fact]
	public void GoodsThePlayerCannotPayForAreNotBought()
	{
		OpenMarket();
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.Equal(Color.red, Job.Widget(Rows + "00000001/Spt_Cost/Lbl_Cost").GetComponent<UILabel>().color);
		Job.Click(Rows + "00000001");
		Assert.True(Job.Until(() => Job.Open<SureBuyWindow>()), "the purchase was not offered");
		Job.Click("SureBuyWindow/Btn_Sure");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "no prompt");
		Assert.False(Job.Game.Asked(0x09, 0x18));
		Assert.True(Job.Open<SureBuyWindow>());
	}

	// A refresh, once confirmed, brings the store's new goods; at the day's five refreshes the next
	// is refused with the VIP level that allows more, and nothing is sent.
	[Fact]
	public void RefreshRenewsTheGoodsUpToTheDaysLimit()
	{
		OpenMarket();
		c2g.S_StoreGoodsList.data goods = new c2g.S_StoreGoodsList.data { storeType = (int)StoreType.GoldStore };
		goods.list.Add(new core.StoreGoodsInfo.data { id = 2302, count = 5 });
		Job.Game.On(0x09, 0x13, (0x09, 0x10, goods), (0x09, 0x13, new c2g.S_RefreshStoreGoods.data { success = true, storeType = (int)StoreType.GoldStore, currentRefreshTimes = 5 }));
		Job.Click("ShopMarketWindow/Content_Shop/Btn_Refresh");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => GameObject.Find("UI Root/" + Rows + "00000001") == null && Singleton<ShopMarketMgr>.Instance.GetAlreadyRefreshTimes(StoreType.GoldStore) == 5), "the new goods were not listed");
		Assert.Equal((int)StoreType.GoldStore, Job.Game.Got<c2g.C_RefreshStoreGoods.data>(0x09, 0x13).storeType);
		Assert.Equal("5000", Job.Text(Rows + "00000000/Spt_Cost/Lbl_Cost"));

		Job.Game.Forget();
		Job.Click("ShopMarketWindow/Content_Shop/Btn_Refresh");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Investment_VIP_Not_Match", 1))), "the day's limit was not shown");
		Assert.False(Job.Game.Asked(0x09, 0x13));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
	}
}
