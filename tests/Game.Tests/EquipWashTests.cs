// Wash gear: the wash button of the worn sword opens EquipWashWindow; a normal wash (C1110)
// shows the server's washed stats beside the sword's, and the save (C1111) keeps them: the server's
// update of the sword (8,76) and its reply (17,17) show the washed attack.
using UnityEngine;
using Xunit;

public class EquipWashTests
{
	const string Wash = "EquipWashWindow/";

	static void OpenWash(int uid, int gold)
	{
		EquipTests.OpenGear(uid, gold, EquipTests.Sword(1));
		Job.Click(EquipTests.Detail + "Btn_Wash");
		Assert.True(Job.Until(() => Job.Open<EquipWashWindow>() && Job.Text(Wash + "Info/Lbl_Name") == RefEquipInfo.GetRefEquip(2101).GetName()), "the wash did not open");
	}

	static string Attack(int value)
	{
		return string.Format("{0}+{1}", GeneralDefine.GetPropName(BuffType.Attack), value);
	}

	[Fact]
	public void WashedAttackIsSaved()
	{
		OpenWash(211, 3456);
		Assert.Equal(Attack(50), Job.Text(Wash + "Info/Container_1/Lbl_EnhanceValue"));
		Assert.Equal("(0/20)", Job.Text(Wash + "Info/Container_1/Lbl_EnhanceTop"));
		c2g.S_WashEquip.data washed = new c2g.S_WashEquip.data { result = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, sid = 501 };
		washed.attrs.Add(new core.EquipWashAttr.data { buffType = (int)BuffType.Attack, addition = 5 });
		Job.Game.On(0x11, 0x10, (0x11, 0x10, washed));
		Job.Click(Wash + "Container_Before/Btn_One");
		Assert.True(Job.Until(() => Job.Widget(Wash + "Container_After").activeSelf), "the washed stats were not shown");
		c2g.C_WashEquip.data sent = Job.Game.Got<c2g.C_WashEquip.data>(0x11, 0x10);
		Assert.Equal((501L, (int)EquipWashType.WashTypeNormal, 1), (sent.sid, sent.washType, sent.times));
		Assert.Equal("+5", Job.Text(Wash + "Info/Container_1/Lbl_EffectAfter"));

		core.EquipInfo.data sword = EquipTests.Sword(1);
		sword.washAttrs.Add(new core.EquipWashAttr.data { buffType = (int)BuffType.Attack, addition = 5 });
		Job.Game.On(0x11, 0x11, (0x08, 0x4c, new c2g.S_UpdateEquipInfo.data { info = sword }), (0x11, 0x11, new c2g.S_WashEquipAccept.data { succ = true, sid = 501 }));
		Job.Click(Wash + "Container_After/Btn_Save");
		Assert.True(Job.Until(() => Job.Widget(Wash + "Container_Before").activeSelf), "the wash was not saved");
		Assert.Equal(501, Job.Game.Got<c2g.C_WashEquipAccept.data>(0x11, 0x11).sid);
		Assert.Equal(Attack(55), Job.Text(Wash + "Info/Container_1/Lbl_EnhanceValue"));
		Assert.Equal("(5/20)", Job.Text(Wash + "Info/Container_1/Lbl_EnhanceTop"));
		Job.Click(Wash + "Btn_Out");
		Assert.True(Job.Until(() => !Job.Open<EquipWashWindow>()), "the wash did not close");
		Assert.Equal(Attack(55), Job.Text(EquipTests.Detail + "EquipEffect/Attr_1/Lbl_EnhanceValue"));
		EquipTests.Close();
	}

	// A washed result that raises nothing (attack -3) is washed again by continue at once (C1110);
	// until that wash's reply comes, the continue button takes no second touch.
	[Fact]
	public void ContinueWashesOnceUntilTheReply()
	{
		OpenWash(213, 3456);
		// The window finishes opening at the frame's end, which forgets the last wash.
		Job.Until(() => false, 0.2f);
		c2g.S_WashEquip.data washed = new c2g.S_WashEquip.data { result = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, sid = 501 };
		washed.attrs.Add(new core.EquipWashAttr.data { buffType = (int)BuffType.Attack, addition = -3 });
		Job.Game.On(0x11, 0x10, (0x11, 0x10, washed));
		Job.Click(Wash + "Container_Before/Btn_One");
		Assert.True(Job.Until(() => Job.Widget(Wash + "Container_After").activeSelf), "the washed stats were not shown");

		Job.Game.Forget();
		Job.Click(Wash + "Container_After/Btn_Continue");
		Assert.False(UICamera.Click(Job.Widget(Wash + "Container_After/Btn_Continue")));
		Assert.True(Job.Until(() => Job.Widget(Wash + "Container_After/Btn_Continue").GetComponent<UIButton>().isEnabled), "the second wash did not come");
		Assert.Equal(1, Job.Game.Got<c2g.C_WashEquip.data>(0x11, 0x10).times);
		Job.Click(Wash + "Btn_Out");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => !Job.Open<EquipWashWindow>()), "the wash did not close");
		EquipTests.Close();
	}

	// A normal wash costs 100 gold: with 50 the prompt to buy gold shows and nothing is sent.
	[Fact]
	public void WashIsRefusedShortOfGold()
	{
		OpenWash(212, 50);
		Job.Click(Wash + "Container_Before/Btn_One");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Gold_NoEnough_Tip"))), "the lack of gold was not shown");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Game.Asked(0x11, 0x10));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Job.Click(Wash + "Btn_Out");
		EquipTests.Close();
	}
}
