// Buy crystals: the resource bar's crystal button opens the crystal shop, which asks for its
// offers (C0970) and lists them; an offer's buy button orders it (C0972) with its goods id; the
// server's order goes to the platform's payment, which here answers unpaid: no crystals come. A
// gift pack is confirmed in CrystalSureBuy first.
using UnityEngine;
using Xunit;

public class CrystalShopTests
{
	// Logs in and opens the crystal shop on the server's one offer; its row, once it shows the
	// offer's title.
	static Transform OpenShop(core.CrystalGoodsInfo.data offer, ERechargeActivities type)
	{
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.Script(124);
		c2g.S_CrystalGoodsList.data offers = new c2g.S_CrystalGoodsList.data();
		offer.activitieType.Add((int)type);
		offers.list.Add(offer);
		Job.Game.On(0x09, 0x70, (0x09, 0x70, offers))
			.On(0x09, 0x72, (0x09, 0x72, new c2g.S_RequestBuyCrystal.data { res = 1, goodsId = offer.id, orderId = "o1" }));
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		Job.Click("PlayerResourceBarWindow/Container_Main/Group_CryStal/Btn_Add");
		Transform rows = Job.Widget("ShopBuyCrystalWindow/UISv_Item/Panel/UIGrid").transform;
		Assert.True(Job.Until(() => rows.childCount == 1 && rows.GetChild(0).gameObject.activeSelf
			&& rows.GetChild(0).GetChildControl<UILabel>("Lbl_Title").text == offer.title), "the offer was not listed");
		return rows.GetChild(0);
	}

	[Fact]
	public void OrderedCrystalsStayUnpaid()
	{
		Transform row = OpenShop(new core.CrystalGoodsInfo.data { id = 2401, price = 600, buyCount = 60, title = "Crystals", activitieDuration = -1 }, ERechargeActivities.NORMAL);
		Assert.True(UICamera.Click(row.Find("Btn_Buy").gameObject));

		Assert.True(Job.Until(() => Job.Game.Asked(0x09, 0x72)), "the offer was not ordered");
		Assert.Equal(2401, Job.Game.Got<c2g.C_RequestBuyCrystal.data>(0x09, 0x72).goodsId);
		Job.Until(() => false, 1);
		Assert.Equal(78, Singleton<PlayerInforMgr>.Instance.playerInfo.crystal);
		Assert.False(Job.Open<GetRewardWindow>());
	}

	// A gift pack (the choice chest) is confirmed before it is ordered: CrystalSureBuy shows the pack
	// with the chest's contents, and its buy button orders the pack.
	[Fact]
	public void GiftPackIsOrderedOnceConfirmed()
	{
		Transform row = OpenShop(new core.CrystalGoodsInfo.data { id = 2403, price = 300, buyCount = 1, title = "Pack", activitieDuration = -1, popupGiftID = 19903 }, ERechargeActivities.KR_POPUPGIFT);
		Assert.True(UICamera.Click(row.Find("Btn_Buy").gameObject));
		Assert.True(Job.Until(() => Job.Open<CrystalSureBuyWindow>() && Job.Text("CrystalSureBuyWindow/Lbl_Name") == RefItem.GetRefItem(1903).GetName()), "the pack was not shown");
		Transform contents = Job.Widget("CrystalSureBuyWindow/Container_ChestDesc/Panel/Wrap").transform;
		Assert.Equal("2", contents.GetChild(1).GetChildControl<UILabel>("Lbl_Num").text);
		Assert.False(Job.Game.Asked(0x09, 0x72));

		Job.Click("CrystalSureBuyWindow/Btn_Sure");
		Assert.True(Job.Until(() => Job.Game.Asked(0x09, 0x72)), "the pack was not ordered");
		Assert.Equal(2403, Job.Game.Got<c2g.C_RequestBuyCrystal.data>(0x09, 0x72).goodsId);
	}

	// A rebate offer with more days left (10) than its rebuy threshold (5) is not ordered again: the
	// tip says when it may be.
	[Fact]
	public void RebateStillRunningIsNotOrderedAgain()
	{
		Transform row = OpenShop(new core.CrystalGoodsInfo.data { id = 2402, price = 3000, buyCount = 300, title = "Rebate", activitieDuration = -1, remainRebateDays = 10, rebateBuyAgainRemainDays = 5 }, ERechargeActivities.REBATE);
		Assert.True(UICamera.Click(row.Find("Btn_Buy").gameObject));
		Assert.True(Job.Tip("Your 300-crystal rebate is still running. Buy it again when 5 days are left."), "the refusal is not shown");
		Assert.False(Job.Game.Asked(0x09, 0x72));
	}
}
