// Daily counters and recovery timers: the login data load asks for the daily values (C0401 ->
// (4,1)) and the recovery timers (C0412 -> (4,18)); DailyRefreshValueMgr holds them, the challenge
// window's element badge shows the attempts left from them, and a value the server pushes ((4,2))
// changes the badge while the window is open.
using System;
using Xunit;

public class DailyRefreshTests
{
	[Fact]
	public void DailyValuesFromTheLoginShowAsAttemptsLeftAndFollowThePush()
	{
		Job.Script(331);
		// The all-values list is zero-based: entry i is the value of type i + 1.
		c2g.S_AllRefreshDailyValue.data all = new c2g.S_AllRefreshDailyValue.data();
		for (int i = 1; i <= (int)DailyRefresh_ValueType.ElementLevelCount_Fire; i++)
			all.values.Add(i == (int)DailyRefresh_ValueType.Buy_Power_Times ? 2 : i == (int)DailyRefresh_ValueType.ElementLevelCount_Earth ? 1 : 0);
		c2g.S_QuerySpecialMoneyRefreshInfo.data timers = new c2g.S_QuerySpecialMoneyRefreshInfo.data();
		timers.list.Add(new core.SpecialMoneyRefreshInfo.data { type = core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Activity, buyTimes = 2, nextRefeshTimeRemainSec = 300, refreshInternalSec = 360 });
		// Earth and fire are open today: one attempt each for VIP 0, and earth's is used.
		c2g.S_QueryElemLevelInfo.data elements = new c2g.S_QueryElemLevelInfo.data { group = 1 };
		elements.elements.Add((int)ElementType.Earth);
		elements.elements.Add((int)ElementType.Fire);
		Job.Game.On(0x04, 0x12, (0x04, 0x12, timers)).On(0x05, 0x60, (0x05, 0x60, elements))
			.On(0x04, 0x01, (0x04, 0x01, all));
		Levels.EnterCity();
		Assert.True(Job.Until(() => Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.ElementLevelCount_Earth) == 1), "the daily values were not taken");
		// The window shows the count once, as it opens: the element query's reply is awaited first.
		Job.Settle();
		DailyRefreshValueMgr daily = Singleton<DailyRefreshValueMgr>.Instance;
		Assert.Equal(2, daily.GetDailyRefreshValue(DailyRefresh_ValueType.Buy_Power_Times));
		Assert.Equal(2, daily.powerRecoverRefreshInfo.buyTimes);
		Assert.Equal(360, daily.powerRecoverRefreshInfo.refreshInternalSec);
		Assert.InRange((daily.powerRecoverRefreshInfo.nextRefreshTimeRemain - System.DateTime.Now).TotalSeconds, 200, 300);

		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		string badge = "ChallengeWindow/UISv_Select/Panel/Container_Element/Lbl_TipTimes";
		Assert.True(Job.Until(() => Job.Text(badge) == "1", 5), "the badge shows " + Job.Text(badge) + ", left " + Singleton<ElementLevelMgr>.Instance.TotalLeftCount + " of " + Singleton<ElementLevelMgr>.Instance.TotalChallengeCount);

		// The server counts the fire attempt (index = the type, one-based): no attempt is left.
		Job.Game.On(0x04, 0x01, (0x04, 0x02, new c2g.S_RefreshDailyValue.data { index = (int)DailyRefresh_ValueType.ElementLevelCount_Fire, value = 1 }));
		daily.Send_C0401_AllRefreshDailyValue();
		Assert.True(Job.Until(() => UnityEngine.GameObject.Find("UI Root/" + badge) == null), "the badge did not follow the pushed value");
		Assert.Equal(0, Singleton<ElementLevelMgr>.Instance.TotalLeftCount);
	}
}

// The levels jobs' helpers.
public static class Levels
{
	// Job.EnterCity with no card on the team's field (the card list and the team are answered) and
	// room in the bags (the server sends the bag limits: cards, type 3, and equipment, type 4, 100 places), and the city stage's load run to its end, so that the next test's Job.Start can load the
	// login stage.
	public static void EnterCity(params (int op, int sub, object body)[] more)
	{
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		team.battleCards.AddRange(new[] { 0, 0, 0, 0 });
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 3, extend = 100 });
		settings.lst.Add(new core.SettingInfo.data { type = 4, extend = 100 });
		Job.Game.On(0x03, 0x01, (0x03, 0x01, new c2g.S_CardList.data { success = true }), (0x0b, 0x0f, settings)).On(0x03, 0x08, (0x03, 0x08, team));
		// More: a card list (3,1) in place of the empty one, a team other than the normal one (3,8).
		foreach (var reply in more)
			if (reply.sub == 0x01)
				Job.Game.On(0x03, 0x01, reply, (0x0b, 0x0f, settings));
			else
				Job.Game.On(0x03, 0x08, (0x03, 0x08, team), reply);
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city's load did not end");
	}

	// Levels.EnterCity with the hero (card 70001, level 30, its life full) alone on the normal team's
	// field: the team that fights the levels to their end. Its place is 1, the first card's: a team
	// that an earlier login saved locally for a friend's hire (CardTeamTests) comes back at each
	// level's start and names its cards by their places.
	public static void EnterCityWithHero()
	{
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		cards.cards.Add(new core.CardInfo.data { sId = 1, refId = 70001, level = 30, starLevel = 1, quality = 1, currentHP = 5000 });
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.Normal };
		team.battleCards.AddRange(new[] { 1, 0, 0, 0 });
		EnterCity((0x03, 0x01, cards), (0x03, 0x08, team));
	}

	// Touches the widget once the window it belongs to (the path's first name) has opened: its
	// OnOpen runs at the end of the frame it opens in.
	public static void Click(string path)
	{
		string name = path.Split('/')[0];
		Assert.True(Job.Until(() => WindowManager.Instance.GetWindow(name) != null && WindowManager.Instance.GetWindow(name).hasOpen, 10), name + " did not open");
		UnityEngine.Engine.Step(0.05f);
		Job.Click(path);
	}
}
