// Equip, enhance and unequip gear: the gear button opens EquipWindow on the card list; the
// centred card opens its gear places with the weapon place chosen; the sword from the login's gear
// list (C0845) is put on (C0850), enhanced (C0849) and taken off (C0848), each shown once the
// server's gear update (8,76) and reply come; the equip-all button puts on the best gear (C0847).
using UnityEngine;
using Xunit;

public class EquipTests
{
	internal const string Detail = "EquipWindow/EquipDetial/";

	internal static core.EquipInfo.data Sword(int cardSid = 0, int level = 0)
	{
		return new core.EquipInfo.data { sId = 501, refId = 2101, equipCardId = cardSid, cellIndex = cardSid == 0 ? 0 : 1, enhanceLevel = level };
	}

	// Logs in with the leader and the sword (worn by the leader or not) and opens the leader's gear
	// places in EquipWindow.
	internal static void OpenGear(int uid, int gold, core.EquipInfo.data sword)
	{
		CardTests.ScriptCards(uid, gold, 0, CardTests.Card(1, 101, 2));
		c2g.S_EquipList.data equips = new c2g.S_EquipList.data();
		equips.lst.Add(sword);
		Job.Game.On(0x08, 0x45, (0x08, 0x45, equips));
		CardTests.Enter();
		Assert.True(Job.Until(() => Singleton<ItemMgr>.Instance.GetEquipInfo(501) != null), "the gear list did not load");
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Equip");
		Assert.True(Job.Until(() => Job.Open<EquipWindow>()), "the gear window did not open");
		// The carousel springs to its first card and takes touches on it once centred, within a
		// second of game time.
		float opened = Time.time;
		Job.Until(() => Time.time - opened > 1);
		Job.Click("EquipWindow/Container_HeroList/UISv_HeroList1/Panel/UIGrid/Card0");
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_Name") == RefEquipInfo.GetRefEquip(2101).GetName()), "the card's weapon place did not open");
	}

	// The server's update of the sword and its reply to the request (op 8, sub).
	static void Answer(int sub, core.EquipInfo.data sword, object reply)
	{
		Job.Game.On(0x08, sub, (0x08, 0x4c, new c2g.S_UpdateEquipInfo.data { info = sword }), (0x08, sub, reply));
	}

	[Fact]
	public void SwordIsPutOnEnhancedAndTakenOff()
	{
		OpenGear(201, 3456, Sword());
		Assert.Equal("100", Job.Text(Detail + "Container_Spend/Lbl_Cost"));
		Answer(0x50, Sword(1), new c2g.S_PutonEquipSpecial.data { success = true, sId = 501, cardSid = 1, cellIndex = 1 });
		Job.Click(Detail + "Btn_Equip");
		Assert.True(Job.Until(() => Job.Widget(Detail + "Btn_UnEquip").activeSelf), "the sword was not put on");
		c2g.C_PutonEquipSpecial.data on = Job.Game.Got<c2g.C_PutonEquipSpecial.data>(0x08, 0x50);
		Assert.Equal((501, 1, 1), (on.sid, on.cardSid, on.cellIndex));
		Assert.Equal("icon_sword", Job.Widget("EquipWindow/EquipList/Tge_Arm/Spt_Icon").GetComponent<UISprite>().spriteName);

		c2g.S_EnhanceEquip.data enhanced = new c2g.S_EnhanceEquip.data { res = core.ProtoEnum.EnhanceEquipResult.ENHANCE_EQUIP_SUCCESS, sId = 501 };
		enhanced.infos.Add(new core.EnhanceEquipInfo.data { enhanceLevel = 1, oldEnhanceLevel = 0 });
		Answer(0x49, Sword(1, 1), enhanced);
		Job.Click(Detail + "Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_Name/Lbl_Level") == "+1"), "the enhanced level is not shown");
		c2g.C_EnhanceEquip.data up = Job.Game.Got<c2g.C_EnhanceEquip.data>(0x08, 0x49);
		Assert.Equal((501L, 1), (up.sid, up.times));
		Assert.Equal("150", Job.Text(Detail + "Container_Spend/Lbl_Cost"));

		Answer(0x48, Sword(), new c2g.S_TakedownEquip.data { success = true, sId = 501 });
		Job.Click(Detail + "Btn_UnEquip");
		Assert.True(Job.Until(() => Job.Widget(Detail + "Btn_Equip").activeSelf), "the sword was not taken off");
		Assert.Equal(501, Job.Game.Got<c2g.C_TakedownEquip.data>(0x08, 0x48).sid);
		Assert.Equal("", Job.Widget("EquipWindow/EquipList/Tge_Arm/Spt_Icon").GetComponent<UISprite>().spriteName);
		Close();
	}

	// Equip-all puts the unworn sword on the card (C0847); with no gear left unworn it says so and
	// sends nothing.
	[Fact]
	public void EquipAllPutsOnTheUnwornGear()
	{
		OpenGear(203, 3456, Sword());
		Answer(0x47, Sword(1), new c2g.S_PutonEquip.data { success = true, sId = 501, cardSid = 1 });
		Job.Click("EquipWindow/Btn_OneKeyEquip");
		Assert.True(Job.Until(() => Job.Widget("EquipWindow/EquipList/Tge_Arm/Spt_Icon").GetComponent<UISprite>().spriteName == "icon_sword"), "the sword was not put on");
		c2g.C_PutonEquip.data on = Job.Game.Got<c2g.C_PutonEquip.data>(0x08, 0x47);
		Assert.Equal((501L, 1L), (on.sid, on.cardSid));

		Job.Game.Forget();
		Job.Click("EquipWindow/Btn_OneKeyEquip");
		Assert.True(Job.Until(() => TipShown(GameMessage.GetLang("NoCanEquipTips"))), "the lack of gear was not shown");
		Assert.False(Job.Game.Asked(0x08, 0x47));
		Close();
	}

	// An enhancement costs the gold of the level's row (100 for the first) and may not pass the
	// player's level (5): with 50 gold the prompt to buy gold shows, at +5 the tip that the level is
	// reached; neither sends C0849.
	[Fact]
	public void EnhanceIsRefusedShortOfGoldOrAtThePlayersLevel()
	{
		OpenGear(202, 50, Sword(1));
		Job.Click(Detail + "Btn_Upgrade");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Gold_NoEnough_Tip"))), "the lack of gold was not shown");
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Close();

		OpenGear(202, 3456, Sword(1, 5));
		// The weapon's sixth enhancement costs 350.
		Assert.Equal("350", Job.Text(Detail + "Container_Spend/Lbl_Cost"));
		Job.Click(Detail + "Btn_Upgrade");
		Assert.True(Job.Until(() => TipShown(GameMessage.GetLang("noneEnoughEnhanceLevel"))), "the level limit was not shown");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x08, 0x49));
		Close();
	}

	// A tip fading in the middle of the screen: a shown copy of the tips window's label.
	internal static bool TipShown(string text)
	{
		GameObject tips = GameObject.Find("UI Root/CenterTipsWindow");
		if (tips == null) return false;
		foreach (UILabelEx tip in tips.GetComponentsInChildren<UILabelEx>())
			if (tip.gameObject.activeInHierarchy && tip.text == text) return true;
		return false;
	}

	// Back from the gear places to the card list, then out of the window.
	internal static void Close()
	{
		Job.Click("PlayerResourceBarWindow/Container_Level/Btn_Back");
		Job.Until(() => false, 1);
		Job.Click("PlayerResourceBarWindow/Container_Level/Btn_Back");
		Assert.True(Job.Until(() => !Job.Open<EquipWindow>()), "the gear window did not close");
	}
}
