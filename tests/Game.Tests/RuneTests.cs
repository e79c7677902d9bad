// J22 Runes, merge: the rune chips from the login data load (C0861) show in the bag; the chip's
// merge button opens BagMerge, whose merge sends C0862 for the rune the chips make; the made rune
// shows in GetReward.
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
}
