// VIP: the crystal shop's VIP button opens Vip with the player's tier, the recharge still
// needed and the tier's gift pack; the pack is bought (C0227 -> (2,39)) and shows bought; the
// arrows browse the tiers, a tier not reached cannot be bought; a VIP rise pushed by the server
// (2,7) opens VIPUp with the new tier's perks.
using Xunit;

public class VipTests
{
	// The server's VIP info: the tier, the recharge so far and which tiers' packs are bought.
	static c2g.S_UpdateVipInfo.data Vip(int level, params int[] bought)
	{
		c2g.S_UpdateVipInfo.data vip = new c2g.S_UpdateVipInfo.data { vipLevel = level, totalRecharge = 150 };
		for (int i = 0; i < 13; i++) vip.buyGiftStatus.Add(System.Array.IndexOf(bought, i) >= 0);
		return vip;
	}

	[Fact]
	public void GiftPackIsBoughtAndARiseShowsTheNewTier()
	{
		Job.Script(1001);
		Job.Game.On(0x09, 0x70, (0x09, 0x70, new c2g.S_CrystalGoodsList.data()), (0x02, 0x26, Vip(1)));
		Job.EnterCity();
		Job.Click("PlayerResourceBarWindow/Container_Main/Group_CryStal/Btn_Add");
		Job.Click("ShopBuyCrystalWindow/Btn_CheckVip");
		Assert.True(Job.Until(() => Job.Text("VipWindow/Lbl_VipLevel") == "vip1"), "the player's tier is not shown");
		Assert.Equal("50", Job.Text("VipWindow/Container_Info/Lbl_RechargeMoreValue"));
		Assert.Equal("150/200", Job.Text("VipWindow/UIPrg_Vip/Lbl_Content"));
		Assert.Equal(GameMessage.GetLang("VipPrivilegeBuy"), Job.Text("VipWindow/Btn_Receive/Lbl_Content"));

		Job.Game.On(0x02, 0x27, (0x02, 0x26, Vip(1, 1)), (0x02, 0x27, new c2g.S_BuyVipPrivateGift.data { success = true, vipLevel = 1 }));
		Job.Click("VipWindow/Btn_Receive");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the pack's items are not shown");
		Assert.Equal(1, Job.Game.Got<c2g.C_BuyVipPrivateGift.data>(0x02, 0x27).vipLevel);
		Assert.Equal(GameMessage.GetLang("VipPrivilegePurchased"), Job.Text("VipWindow/Btn_Receive/Lbl_Content"));
		Job.Click("GetRewardWindow/Btn_OK");

		// The next tier's pack is not for sale below it.
		Job.Click("VipWindow/Btn_Right");
		Assert.Equal(string.Format(GameMessage.GetLang("VipPrivilegeNotBuy"), 2), Job.Text("VipWindow/Btn_Receive/Lbl_Content"));
		Assert.False(UnityEngine.GameObject.Find("UI Root/VipWindow/Btn_Receive").GetComponent<UIButton>().isEnabled);

		// A recharge raises the tier: the server pushes it (here with the shop's offers asked again).
		Job.Game.On(0x09, 0x70, (0x09, 0x70, new c2g.S_CrystalGoodsList.data()), (0x02, 0x07, new c2g.S_PlayerVipChange.data { vipLvl = 2 }));
		Job.Click("VipWindow/Btn_Close");
		Job.Click("PlayerResourceBarWindow/Container_Level/Btn_Back");
		Assert.True(Job.Until(() => Job.Open<MainWindow>()), "the shop did not lead back");
		Job.Click("PlayerResourceBarWindow/Container_Main/Group_CryStal/Btn_Add");
		Assert.True(Job.Until(() => Job.Open<VIPUpWindow>()), "the rise is not shown");
		Assert.Equal(string.Format(GameMessage.GetLang("VipPrivilege"), 2), Job.Text("VIPUpWindow/UISv_VipInfo/Lbl_Title"));
	}

	// The pack of the player's tier costs 50 crystals: with 40 the crystal prompt shows and
	// nothing is sent.
	[Fact]
	public void GiftPackIsNotBoughtShortOfCrystals()
	{
		Job.Script(1002);
		Job.Game.On(0x09, 0x70, (0x09, 0x70, new c2g.S_CrystalGoodsList.data()), (0x02, 0x26, Vip(1)), (0x02, 0x03, new c2g.S_PlayerMoneyChange.data { gold = 3456, crystal = 40 }));
		Job.EnterCity();
		Job.Click("PlayerResourceBarWindow/Container_Main/Group_CryStal/Btn_Add");
		Job.Click("ShopBuyCrystalWindow/Btn_CheckVip");
		Assert.True(Job.Until(() => Job.Text("VipWindow/Btn_Receive/Lbl_Content") == GameMessage.GetLang("VipPrivilegeBuy")), "the pack is not offered");
		Job.Click("VipWindow/Btn_Receive");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("NoEnough_Crystal"))), "the crystal prompt did not show");
		Assert.False(Job.Game.Asked(0x02, 0x27));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Job.Click("VipWindow/Btn_Close");
	}
}
