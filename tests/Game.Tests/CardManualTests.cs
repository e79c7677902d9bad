// Card collection, camp skills and fates: the card window's collection button opens
// CardManualWindow on the three kingdoms, with the cards collected from the login's collection
// (C023b), the camp skill they raise and the camp's cards; a card opens in CardManualDetailWindow
// with its fate. The bag's fate button shows the cards a gear has a fate with (EquipFateWindow).
using UnityEngine;
using Xunit;

public class CardManualTests
{
	// Logs in with the leader, the sword and the archer (1101) collected of the archer and lancer.
	static void Enter(int uid)
	{
		CardTests.ScriptCards(uid, 3456, 0, CardTests.Card(1, 101, 2));
		c2g.S_LoadCardManual.data manual = new c2g.S_LoadCardManual.data();
		manual.cardIdList.Add(1101);
		c2g.S_EquipList.data equips = new c2g.S_EquipList.data();
		equips.lst.Add(EquipTests.Sword());
		Job.Game.On(0x02, 0x3b, (0x02, 0x3b, manual)).On(0x08, 0x45, (0x08, 0x45, equips));
		CardTests.Enter();
		Assert.True(Job.Until(() => Singleton<CardManualMgr>.Instance.unlockCardsList.Contains(1101) && Singleton<ItemMgr>.Instance.GetEquipInfo(501) != null), "the collection did not load");
	}

	const string Cards = "CardManualWindow/UISv_RoleContain/Panel/Table/";

	[Fact]
	public void CollectionShowsTheCampSkillAndACardsFate()
	{
		Enter(151);
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>()), "the card window did not open");
		Job.Click("CardDetailWindow/Btn_BattleArray");
		Assert.True(Job.Until(() => Job.Open<CardManualWindow>() && Job.Text("CardManualWindow/Lbl_CollectNumber") == "1/2"), "the collection did not open");
		// One of the two cards that raise the three kingdoms' skill to its next level.
		Assert.Equal("LV1", Job.Text("CardManualWindow/Container_Buff/Lbl_Level"));
		Assert.Equal("1/2", Job.Text("CardManualWindow/Container_Buff/UIPrg_Level/Lbl_Content"));
		// The archer (two stars, collected) comes first, the lancer after it, greyed.
		Assert.False(Job.Widget(Cards + "00000000").transform.Find("Spt_Gray").gameObject.activeSelf);
		Assert.True(Job.Widget(Cards + "00000001/Spt_Gray").activeSelf);

		Job.Click(Cards + "00000000");
		Assert.True(Job.Until(() => Job.Open<CardManualDetailWindow>() && Job.Text("CardManualDetailWindow/Lbl_Name") == RefCard.GetCardData(1101).GetName()), "the card did not open");
		Transform fates = Job.Widget("CardManualDetailWindow/UISv_Fate/Panel/Table").transform;
		Assert.Equal(GameMessage.GetLang("Sword bond"), fates.GetChild(0).GetChildControl<UILabel>("Lbl_Name").text);
		Job.Click("CardManualDetailWindow/Btn_Close");
		Assert.True(Job.Until(() => !Job.Open<CardManualDetailWindow>()), "the card did not close");
		// The western camp, none of its cards collected, shows its skill's first level and the two it takes.
		Job.Click("CardManualWindow/Type/Btn_Western");
		Assert.True(Job.Until(() => Job.Text("CardManualWindow/Container_Buff/UIPrg_Level/Lbl_Content") == "0/2"), "the western camp's skill is not shown");
		Assert.Equal("LV1", Job.Text("CardManualWindow/Container_Buff/Lbl_Level"));
	}

	// The sword in the bag: its fate button lists the archer, collected.
	[Fact]
	public void GearsFateListsItsCards()
	{
		Enter(152);
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Bag");
		Assert.True(Job.Until(() => Job.Open<BagWindow>()), "the bag did not open");
		// The bag lays its items out, the first picked, at the end of the frame it opens in.
		Job.Until(() => false, 0.2f);
		Job.Click("BagWindow/Container_BG/UISv_Bag/Type/Btn_Equip");
		Assert.True(Job.Until(() => Job.Text(BagTests.Detail + "Lbl_Num") == string.Format(GameMessage.GetLang("Bag_EquipLevel"), 0)), "the sword was not picked");
		Job.Click(BagTests.Detail + "Grid/Btn_EquipFate");
		Assert.True(Job.Until(() => Job.Open<EquipFateWindow>()), "the gear's fates did not open");
		Assert.False(Job.Widget("EquipFateWindow/UISv_People/Panel/UIGrid/01101").transform.Find("Spt_Gray").gameObject.activeSelf);
		Assert.Null(GameObject.Find("UI Root/EquipFateWindow/Spt_Info"));
		Job.Click("EquipFateWindow/Btn_Out");
	}
}
