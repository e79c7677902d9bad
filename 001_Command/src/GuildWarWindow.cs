/*
 * Drives the guild war main screen. It builds one map widget per stronghold held by GuildWarMgr,
 * sorts the same strongholds into four quick-view sections (signed up, own guild, unowned, other
 * guilds), and shows quality counts, score, stage banner and remaining attempts.
 * OnInitUIControlLogic looks up every control once. OnPreOpen registers the daily-refresh, scale,
 * return-button and packet handlers that OnPreClose removes in matching pairs, and OnOpen then
 * draws everything through RefreshWnd. Each server packet either redraws the whole window, redraws
 * the stronghold list, re-renders one stronghold, or opens a follow-up window when its reply
 * reports success.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using RenreVio;
using _ProtoType = core.ProtoEnum;
using _ClientProto = c2g;

public class GuildWarWindow : BaseWindowWrapper<GuildWarWindow>
{
	GameObject stageGarrison;
	GameObject stagePlunder;
	GameObject stageClose;
	
	UIButton guildWarLog;
	UIButton viewReward;
	UIButton viewRank;
	UIButton btnRule;

	UILabelEx score;
	UILabelEx times;

	public GameObject strongholdRoot;
	UIPanel strongHoldPanel;
	GameObject strongHoldPrefab;
	
	UIPlayTween tween;
	UIToggle tweenToggle;
	UILabelEx fastTitle;
	UIPanel fastViewPanel;
	UITable fastViewTable;
	UIPanel panelBg;
	UIScrollView strongHoldScroll;
	GameObject scrollBg;
	
	/// <summary>
	/// One counter per quality label, at most four, filled once in OnInitUIControlLogic.
	/// </summary>
	List<UIStrongHoldCount> qualityCount = new List<UIStrongHoldCount>();
	/// <summary>
	/// Map widgets indexed like GuildWarMgr.Instance.strongHoldList. The list only grows, so the
	/// widget made for index i is reused on every later refresh.
	/// </summary>
	List<UIStrongholdGroup> strongHoldList = new List<UIStrongholdGroup>();
	/// <summary>
	/// The four quick-view sections. Each stronghold goes into one of self, empty or other, and
	/// also into signup when the player's guild has signed up for it.
	/// </summary>
	StrongholdListGroup signupGroup = new StrongholdListGroup();
	StrongholdListGroup selfGroup = new StrongholdListGroup();
	StrongholdListGroup emptyGroup = new StrongholdListGroup();
	StrongholdListGroup otherpGroup = new StrongholdListGroup();
	
	static EventDelegate.Callback us;
	
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		// Cleared before rebuilding so both lists hold only widgets bound to the current prefab.
		qualityCount.Clear();
		strongHoldList.Clear();
		
		strongholdRoot = uiPrefab.GetChildControl<Transform>("Container_StrongHold/Point_Root").gameObject;
		strongHoldPanel = uiPrefab.GetChildControl<UIPanel>("Container_StrongHold");
		strongHoldPrefab = uiPrefab.GetChildControl<Transform>("Container_Hold").gameObject;
		// The template stays hidden. Clones made in RefreshStrongHoldList become visible through
		// SetGroupValue when their stronghold has a nonzero ID.
		strongHoldPrefab.SetActive(false);
		
		stageGarrison = uiPrefab.GetChildControl<Transform>("Container_Stage1").gameObject;
		stagePlunder = uiPrefab.GetChildControl<Transform>("Container_Stage2").gameObject;
		stageClose = uiPrefab.GetChildControl<Transform>("Container_Stage3").gameObject;

		guildWarLog = uiPrefab.GetChildControl<UIButton>("Container_Button/Btn_Log");
		EventDelegate.Add(guildWarLog.onClick, GuildWarLogWindow.Open);
		viewReward = uiPrefab.GetChildControl<UIButton>("Container_Button/Btn_Reward");
		EventDelegate.Add(viewReward.onClick, GuildWarRewardWindow.Open);
		viewRank = uiPrefab.GetChildControl<UIButton>("Container_Button/Btn_Rank");
		EventDelegate.Add(viewRank.onClick, GuildWarRankWindow.Open);
		btnRule = uiPrefab.GetChildControl<UIButton>("Container_Button/Btn_Rule");
		EventDelegate.Add(btnRule.onClick, () => { RuleWindow.instance.OpenWindow(RuleType.GuildWar); });

		// Binds quality entries, in the table's enumeration order, to labels Lbl_Point1 to
		// Lbl_Point4. The break when i reaches 4 caps this at four even if the table holds more,
		// and fewer entries leave the later labels unbound.
		int i = 1;
		foreach(RefGuildStrongHoldQuality data in RefGuildStrongHoldQuality.strongHoldQuality.Values)
		{
			UIStrongHoldCount item = new UIStrongHoldCount();
			item.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Score/Lbl_Point" + i).gameObject, data);
			qualityCount.Add(item);
			if(i == 4) break;
			i++;
		}

		score = uiPrefab.GetChildControl<UILabelEx>("Container_Score/Lbl_Score");
		times = uiPrefab.GetChildControl<UILabelEx>("Container_Score/Lbl_Times");

		tween = uiPrefab.GetChildControl<UIPlayTween>("Container_Info/Info/Btn_Toggle");
		tweenToggle = uiPrefab.GetChildControl<UIToggle>("Container_Info/Info/Btn_Toggle");
		
		fastTitle = uiPrefab.GetChildControl<UILabelEx>("Container_Info/Info/Lbl_Title");
		fastViewPanel = uiPrefab.GetChildControl<UIPanel>("Container_Info/Info/UISv_PointList/Panel");
		fastViewTable = uiPrefab.GetChildControl<UITable>("Container_Info/Info/UISv_PointList/Panel/UIGrid");
		
		signupGroup.InitGroup(fastViewTable.GetChildControl<Transform>("Container_Signup").gameObject);
		selfGroup.InitGroup(fastViewTable.GetChildControl<Transform>("Container_Self").gameObject);
		emptyGroup.InitGroup(fastViewTable.GetChildControl<Transform>("Container_Empty").gameObject);
		otherpGroup.InitGroup(fastViewTable.GetChildControl<Transform>("Container_Other").gameObject);

		panelBg = uiPrefab.GetChildControl<UIPanel>("PanelBg");
		// The same PanelBg node supplies both the panel and the scroll view that OnReturn resets.
		strongHoldScroll = uiPrefab.GetChildControl<UIScrollView>("PanelBg");

		scrollBg = uiPrefab.GetChildControl<Transform>("PanelBg/Texture_BG").gameObject;

		subUIPanels.Add(panelBg);
		subUIPanels.Add(strongHoldPanel);
		subUIPanels.Add(uiPanel);
		subUIPanels.Add(fastViewPanel);
	}
	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// Every registration here has a matching removal in OnPreClose. Adding a handler in only
		// one place would leave it firing after close or registered twice on reopen.
		WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 16, UpdateGuildWarInfo);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 17, UpdateGuildWarInfo);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 32, GetStrongHoldList);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 35, UpdateStrongHold);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 48, EnterPlunderPrepare);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 54, GetPointSignupInfo);
		WinMsg.RegisterMsg(WinMsgType.GuildWarScale, ScaleWindowBg);
		PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.GuildWar);
		EventDelegate.Add(Launch.OnClickReturn, OnReturn);
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshWnd();
	}
	
	protected override void OnPreClose()
	{
		base.OnPreClose();
		WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 16, UpdateGuildWarInfo);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 17, UpdateGuildWarInfo);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 32, GetStrongHoldList);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 35, UpdateStrongHold);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 48, EnterPlunderPrepare);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 54, GetPointSignupInfo);
		WinMsg.UnregisterMsg(WinMsgType.GuildWarScale, ScaleWindowBg);
		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
	}

	/// <summary>
	/// Scales the background and the stronghold root to the boxed float in _objs[0]. fixScale is
	/// the ratio of new to old background scale and must be read before the assignment. Going from
	/// 1.0 to 1.5 gives 1.5, and from 1.5 to 0.75 gives 0.5, so each live effect is scaled relative
	/// to its current size. Widgets whose effect is null are skipped.
	/// </summary>
	private void ScaleWindowBg(params object[] _objs)
	{
		float scale = (float)_objs[0];
		float fixScale = scale / scrollBg.transform.localScale.x;
		scrollBg.transform.localScale = new Vector3(scale, scale, scale);
		strongholdRoot.transform.localScale = new Vector3(scale, scale, scale);
		for(int i = 0; i < strongHoldList.Count; i++)
		{
			if(strongHoldList[i].effect != null)
				strongHoldList[i].effect.ScaleEffect(fixScale);
		}
	}
	protected override void OnClose()
	{
		base.OnClose();
	}

	/// <summary>
	/// Resets the map scroll and, if the quick-view panel is open, plays its tween backwards and
	/// unchecks the toggle. The next open then starts from the default view. The base return
	/// handling runs last.
	/// </summary>
	public override void OnReturn()
	{
		strongHoldScroll.ResetPosition();
		if(tweenToggle.value)
		{
			tween.Play(false);
			tweenToggle.value = false;
		}
		base.OnReturn();
	}

	/// <summary>
	/// Full redraw: map widgets and quick view first, then quality counts with score and stage
	/// banner, then the attempts label.
	/// </summary>
	private void RefreshWnd()
	{
		RefreshStrongHoldList();
		RefreshStrongHoldCount();
		RefreshChallengeTimes();
	}

	/// <summary>
	/// Creates missing widgets by cloning the hidden template under strongholdRoot, then rebinds
	/// every index to the manager's entry. The quick view is rebuilt from the same data afterwards.
	/// </summary>
	void RefreshStrongHoldList()
	{
		for(int i=0; i<GuildWarMgr.Instance.strongHoldList.Count; i++)
		{
			if(strongHoldList.Count <= i)
			{
				UIStrongholdGroup item = new UIStrongholdGroup();
				item.InitGroup(NGUITools.AddChild(strongholdRoot, strongHoldPrefab));
				strongHoldList.Add(item);
			}
			strongHoldList[i].SetGroupValue(GuildWarMgr.Instance.strongHoldList[i]);
		}
		RefreshFastViewList();
	}

	void RefreshFastViewList()
	{
		List<StrongHoldInfo> signupList = new List<StrongHoldInfo>();
		List<StrongHoldInfo> selfGuildList = new List<StrongHoldInfo>();
		List<StrongHoldInfo> emptyList = new List<StrongHoldInfo>();
		List<StrongHoldInfo> otherGuildList = new List<StrongHoldInfo>();

		for(int i=0; i<GuildWarMgr.Instance.strongHoldList.Count; i++)
		{
			StrongHoldInfo strongHoldInfo = GuildWarMgr.Instance.strongHoldList[i];
			// Signup membership is checked separately from ownership, so one stronghold can appear
			// in the signup section and also in one of the other three.
			if(strongHoldInfo.signGuildList.Contains(GuildMgr.Instance.guildInfo.sid))
			{
				signupList.Add(strongHoldInfo);
			}
			// Any stronghold in the Empty state counts as unowned, whatever its guildID is. The
			// owner is compared only for the other states.
			if(strongHoldInfo.state == StrongHoldState.Empty)
			{
				emptyList.Add(strongHoldInfo);
			}
			else if(strongHoldInfo.guildID == GuildMgr.Instance.guildInfo.sid)
			{
				selfGuildList.Add(strongHoldInfo);
			}
			else
			{
				otherGuildList.Add(strongHoldInfo);
			}
		}

		fastTitle.text = GameMessage.GetLang("GuildWar_MaxOwn", PluginSingleton<GeneralDefine>.Instance.MaxStrongholdAmount);
		// Used signups over the guild limit. For example, 2 used with a limit of 5 gives 2/5.
		string signupCount = string.Format("{0}/{1}", GuildWarMgr.Instance.guildWarInfo.signupCount, PluginSingleton<GeneralDefine>.Instance.GuildSignupLimitCount);
		signupGroup.SetGroupValue(signupList, GameMessage.GetLang("GuildWarPoint_SignInfo", signupCount));
		selfGroup.SetGroupValue(selfGuildList, GameMessage.GetLang("GuildWarPoint_DefNum", selfGuildList.Count));
		emptyGroup.SetGroupValue(emptyList, GameMessage.GetLang("GuildWarPoint_NoOwnerNum", emptyList.Count));
		otherpGroup.SetGroupValue(otherGuildList, GameMessage.GetLang("GuildWarPoint_OtherOwnerNum", otherGuildList.Count));

		// Repositions after filling so the table lays out sections whose item counts just changed.
		fastViewTable.Reposition();
	}
	
	void RefreshStrongHoldCount()
	{
		// A quality missing from the dictionary leaves count at 0, because TryGetValue sets the
		// out value to its default.
		Dictionary<StrongHoldQuality, int> dict = GuildWarMgr.Instance.GetQualityCounts();
		for(int i=0; i<qualityCount.Count; i++)
		{
			int count = 0;
			dict.TryGetValue(qualityCount[i].strongHoldQuality.Quality, out count);
			qualityCount[i].SetGroupValue(count);
		}

		score.text = GameMessage.GetLang("$Win_Act_Divination_Score") + ":" + GuildWarMgr.Instance.guildWarInfo.score;
		// Exactly one stage banner shows for Garrison, Plunder or Closed. In any other state all
		// three are hidden.
		stageGarrison.SetActive(GuildWarMgr.Instance.guildWarInfo.state == GuildWarState.Garrison);
		stagePlunder.SetActive(GuildWarMgr.Instance.guildWarInfo.state == GuildWarState.Plunder);
		stageClose.SetActive(GuildWarMgr.Instance.guildWarInfo.state == GuildWarState.Close);

	}

	/// <summary>
	/// In Garrison, shows used signups against the guild signup limit. In every other state, shows
	/// remaining daily challenges against the daily limit. Red marks nothing left: with a limit of
	/// 3 and 3 signups, count is 0 and the color is red.
	/// </summary>
	void RefreshChallengeTimes()
	{
		if(GuildWarMgr.Instance.guildWarInfo.state == GuildWarState.Garrison)
		{
			int count = PluginSingleton<GeneralDefine>.Instance.GuildSignupLimitCount - GuildWarMgr.Instance.guildWarInfo.signupCount;
			string color = count == 0 ? "[FF0000]" : "[FFFFFF]";
			times.text = GameMessage.GetLang("Point_SignupCount", color, 
			                                 GuildWarMgr.Instance.guildWarInfo.signupCount, 
			                                 PluginSingleton<GeneralDefine>.Instance.GuildSignupLimitCount);
		}
		else
		{
			int count = DailyRefreshValueMgr.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildWarChallenge);
			int challengeTimes = PluginSingleton<GeneralDefine>.Instance.GuildWarDailyChallengeCount - count;
			string color = challengeTimes == 0 ? "[FF0000]" : "[FFFFFF]";

			// With a daily limit of 5 and 2 used, this appends :[FFFFFF]3[-]/5. The [-] ends the
			// NGUI color tag, so only the remaining number is colored.
			times.text = GameMessage.GetLang("$Win_TrialReady_FightTime") + string.Format(":{0}{1}[-]/{2}", color, challengeTimes, PluginSingleton<GeneralDefine>.Instance.GuildWarDailyChallengeCount);
		}
	}
	
	void OnDailyRefreshEvent(params object[] _objs)
	{
		// The payload arrives as a boxed int and is unboxed before the enum cast. Any other
		// refresh type leaves the label unchanged.
		DailyRefresh_ValueType type = (DailyRefresh_ValueType)((int)_objs[0]);
		if(type == DailyRefresh_ValueType.GuildWarChallenge)
		{
			RefreshChallengeTimes();
		}
	}
	
	void UpdateGuildWarInfo(NetworkPacket _msg)
	{
		RefreshWnd();
	}
	
	void GetStrongHoldList(NetworkPacket _msg)
	{
		RefreshStrongHoldList();
	}
	
	/// <summary>
	/// Re-renders only the widget whose sid matches the updated id, using the StrongHoldInfo that
	/// widget already holds rather than data.holdInfo. The whole quick view is then rebuilt.
	/// </summary>
	void UpdateStrongHold(NetworkPacket _msg)
	{
		_ClientProto.S_GuildWar_UpdateStrongHoldInfo.data data = _msg.GetPacketData <_ClientProto.S_GuildWar_UpdateStrongHoldInfo.data>();
		
		for(int i=0; i<strongHoldList.Count; i++)
		{
			if(strongHoldList[i].sid == data.holdInfo.id)
			{
				strongHoldList[i].Refresh();
			}
		}
		RefreshFastViewList();
	}

	/// <summary>
	/// Opens the plunder preparation window for the returned id only on success. Any other result
	/// does nothing here.
	/// </summary>
	void EnterPlunderPrepare(NetworkPacket _msg)
	{
		_ClientProto.S_GuildWar_EnterPlunderPrepare.data data = _msg.GetPacketData<_ClientProto.S_GuildWar_EnterPlunderPrepare.data>();
		if(data.ret == _ProtoType.GeneralErrorResult.Successed)
		{
			GuildPlunderPrepareWindow.instance.OpenPlunderPrepare(data.id);
		}
	}

	/// <summary>
	/// Follows the same success-only rule, opening the signup window for the returned id.
	/// </summary>
	void GetPointSignupInfo(NetworkPacket _msg)
	{
		_ClientProto.S_GuildWar_SignupInfo.data data = _msg.GetPacketData<_ClientProto.S_GuildWar_SignupInfo.data>();
		if(data.ret == _ProtoType.GeneralErrorResult.Successed)
		{
			GuildWarSignWindow.instance.OpenSignupWindow(data.id);
		}
	}
}
