// Runes, merge: the rune chips from the login data load (C0861) show in the bag; the chip's
// merge button opens BagMerge, whose merge sends C0862 for the rune the chips make; the made rune
// shows in GetReward. A rune is put on a card's place (C0863) and the card's quality raised with
// its five runes (C0864).
using UnityEngine;
using Xunit;

public class RuneTests
{
	// Logs in with count chips of 2201 (ten make rune 2202 for 500 gold) and picks them in the bag.
	static void OpenChips(int count)
	{
		c2g.S_RuneList.data runes = new c2g.S_RuneList.data();
		runes.lst.Add(new core.RuneInfo.data { runeId = 2201, count = count });
		BagTests.OpenBag(122, () => Job.Game.On(0x08, 0x61, (0x08, 0x61, runes)), () => Singleton<ItemMgr>.Instance.runeList.ContainsKey(2201), count);
		Job.Click(BagTests.Detail + "Grid/Btn_Merge");
		Assert.True(Job.Until(() => Job.Open<BagMergeWindow>()), "the merge was not offered");
	}

	[Fact]
	public void ChipsMergeIntoTheirRune()
	{
		OpenChips(12);
		Job.Game.On(0x08, 0x62, (0x08, 0x62, new c2g.S_SynthesisRune.data { runeId = 2202, count = 1 }));
		Assert.Equal("500", Job.Text("BagMergeWindow/Btn_Merge/Lbl_Gold"));
		Job.Click("BagMergeWindow/Btn_Merge");

		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the rune was not given");
		c2g.C_SynthesisRune.data merge = Job.Game.Got<c2g.C_SynthesisRune.data>(0x08, 0x62);
		Assert.Equal(2202, merge.runeId);
		Assert.Equal(1, merge.count);
		Transform items = Job.Widget("GetRewardWindow/AttachmentExample/ItemGrid").transform;
		Assert.Equal("1", items.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Assert.False(Job.Open<BagMergeWindow>());
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// Five chips of the ten a rune takes merge nothing: no request is sent.
	[Fact]
	public void TooFewChipsDoNotMerge()
	{
		OpenChips(5);
		Job.Click("BagMergeWindow/Btn_Merge");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x08, 0x62));
		Assert.True(Job.Widget("BagMergeWindow/Lbl_Tip").activeSelf);
	}

	const string Hero = "CardDetailWindow/Container_Hero/";

	// The hero's fifth rune place takes the rune owned (C0863), the quality, refused while a place
	// was empty, is raised with the five (C0864); the next quality's great runes need level 30, so
	// the hero (20) is refused one and nothing is sent.
	[Fact]
	public void RunesPutOnRaiseTheCardsQuality()
	{
		core.CardInfo.data hero = new core.CardInfo.data { sId = 11, refId = 70001, level = 20, quality = 1, starLevel = 1, rune_1 = 2202, rune_2 = 2202, rune_3 = 2202, rune_4 = 2202 };
		CardTests.ScriptCards(126, 3456, 0, hero);
		c2g.S_RuneList.data runes = new c2g.S_RuneList.data();
		runes.lst.Add(new core.RuneInfo.data { runeId = 2202, count = 1 });
		runes.lst.Add(new core.RuneInfo.data { runeId = 2203, count = 1 });
		Job.Game.On(0x08, 0x61, (0x08, 0x61, runes));
		CardTests.Enter();
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Hero");
		Assert.True(Job.Until(() => Job.Open<CardDetailWindow>() && Job.Text(Hero + "Lbl_CardLevel") == "20"), "the hero's card did not open");
		Assert.False(UICamera.Click(Job.Widget(Hero + "Btn_QualityUp")));

		c2g.S_UpdateCardRuneList.data placed = new c2g.S_UpdateCardRuneList.data { sId = 11 };
		placed.runeIds.AddRange(new[] { 2202, 2202, 2202, 2202, 2202 });
		Job.Game.On(0x08, 0x63, (0x08, 0x68, placed), (0x08, 0x63, new c2g.S_PutonRune.data { success = true, cardSid = 11, runeId = 2202, index = 5 }));
		Job.Click(Hero + "Container_Rune/Rune5");
		// The rune window hears the put-on's reply from the end of the frame it opens in.
		Job.Until(() => false, 0.2f);
		Job.Click("RuneItemWindow/Container_RuneDetial/Btn_Equip");
		Assert.True(Job.Until(() => !Job.Open<RuneItemWindow>()), "the rune was not put on");
		c2g.C_PutonRune.data on = Job.Game.Got<c2g.C_PutonRune.data>(0x08, 0x63);
		Assert.Equal((11L, 2202, 5), (on.cardSid, on.runeId, on.index));

		core.CardInfo.data raised = new core.CardInfo.data { sId = 11, refId = 70001, level = 20, quality = 2, starLevel = 1 };
		Job.Game.On(0x08, 0x64, (0x03, 0x02, new c2g.S_CardInfo.data { card = raised }), (0x08, 0x64, new c2g.S_CardQualityUpWithRune.data { sId = 11, result = core.ProtoEnum.QualityUpResult.QUALITY_UP_SUCCESS }));
		Job.Click(Hero + "Btn_QualityUp");
		Assert.True(Job.Until(() => Job.Open<QualityUpSuccessWindow>()), "the raised quality was not shown");
		Assert.Equal(11L, Job.Game.Got<c2g.C_CardQualityUpWithRune.data>(0x08, 0x64).sId);
		Job.Click("QualityUpSuccessWindow/Btn_Sure");

		Job.Game.Forget();
		Job.Click(Hero + "Container_Rune/Rune1");
		Job.Click("RuneItemWindow/Container_RuneDetial/Btn_Equip");
		Assert.True(Job.Tip(GameMessage.GetLang("NeedHeroLv", 30)), "the level the rune needs was not shown");
		Assert.False(Job.Game.Asked(0x08, 0x63));
	}
}
