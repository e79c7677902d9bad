/*
 * Shows the player's own guild: its icon, name, level, ID, rank, notice, donation progress, member
 * count and a table of members, plus buttons for management, mercenaries, worship, leaving and the
 * guild ranking. Everything displayed is read from GuildMgr and PlayerInforMgr; this window only
 * turns that state into labels and rows. On pre-open it registers packet handlers, subscribes to
 * member-count messages and the global return event, and asks the server for the request info and
 * member list. Arriving packets then refresh the header, single rows or the whole list. OnPreClose
 * undoes every registration made in OnPreOpen, so the two must be kept in step.
 */
using System.Collections.Generic;
using c2g;
using RenreVio;
using UnityEngine;

public class GuildInfoWindow : BaseWindowWrapper<GuildInfoWindow>
{
	#region UI Controls

	private UILabelEx donate;
	private UIEventTrigger donateEvent;
	private UISprite guildIcon;
	private UILabelEx guildName;
	private UILabelEx guildID;
	private UILabelEx memberCount;
	private UILabelEx guildRank;
	private UILabelEx guildNotice;
	private UIProgressBar donateProgress;
	private UILabelEx donateValue;
	private UIPanel buttonPanel;
	private UIScrollView guildScroll;
	private UIButton buttonManage;
	private UILabelEx requestTag;
	private UIButton buttonFriend;
	private UIButton buttonWorship;
	private UIButton buttonLeave;
	private UIButton buttonRank;
	private UIPanel memberPanel;
	private UIScrollView memberScroll;
	private UITable memberTable;
	private GameObject memberPrefab;

	#endregion UI Controls

	#region Inner Classes

	/// <summary>
	/// One member row; the row object's name is its sort key in the alphabetically sorted member
	/// table.
	/// </summary>
	public class GuildMemberGroup : UIGroup
	{
		public UISprite icon;
		public UILabelEx level;
		public UILabelEx name;
		public UILabelEx state;
		public UILabelEx job;
		public UIButton worship;

		GuildMemberInfo memberInfo;
		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			icon = _parent.GetChildControl<UISprite>("Spt_Icon");
			level = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
			name = _parent.GetChildControl<UILabelEx>("Lbl_Name");
			state = _parent.GetChildControl<UILabelEx>("Lbl_State");
			job = _parent.GetChildControl<UILabelEx>("Lbl_Job");
			worship = _parent.GetChildControl<UIButton>("Btn_Worship");
		}

		public void SetGroupValue(GuildMemberInfo _data)
		{
			// sid holds the member cid, and WorshipPlayer passes it on. A null member clears the
			// row and returns before any label is touched.
			sid = _data != null ? _data.cid : 0;
			memberInfo = _data;
			if (_data == null)
			{
				ClearGroup();
				return;
			}
			RefIcon.SetSprite(icon, _data.icon);
			// The name is the job ID padded to five digits followed by int.MaxValue minus the
			// level. Alphabetic sorting therefore groups rows by job ID, and within a job puts
			// higher levels first. For example, job 2 at level 40 gives "000022147483607", which
			// sorts ahead of job 2 at level 30, "000022147483617".
			parent.name = _data.jobInfo.GuildJobID.ToString("D5") + (int.MaxValue - _data.lv).ToString("D5");
			level.text = _data.lv.ToString();
			name.text = _data.name;
			state.text = string.Empty;
			// A job with ShowName off gets blank spaces instead of a name, and the player's own
			// row gets an extra suffix label.
			job.text = _data.jobInfo.ShowName ? GameMessage.GetLang(_data.jobInfo.JobName) : "    ";
			if (_data.cid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
			{
				job.text += "          " + GameMessage.GetLang("krGuildInfoJob");
			}
			// The worship button appears only on other members whose level is above the player's
			// team level.
			worship.gameObject.SetActive(_data.cid != (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id && _data.lv > Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel);
			EventDelegate.Add(worship.onClick, WorshipPlayer);
			EventDelegate.Add(groupButton.onClick, OpenGuildMemberInfo);
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
		}

		void WorshipPlayer()
		{
			GuildWorshipWindow.instance.OpenWorshipPlayer(sid);
		}

		void OpenGuildMemberInfo()
		{
			// Clicking the player's own row does nothing; any other row opens that member's detail
			// window.
			if (memberInfo.cid != (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
			{
				GuildMemberInfoWindow.instance.OpenGuildMemberInfo(memberInfo);
			}
		}
	}

	#endregion Inner Classes

	#region Staff

	/// <summary>
	/// Row cache keyed by member cid; RefreshMemberListView removes entries whose cid is no longer
	/// in GuildMgr's member list.
	/// </summary>
	Dictionary<int, GuildMemberGroup> memberList = new Dictionary<int, GuildMemberGroup>();

	#endregion Staff

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		donate = uiPrefab.GetChildControl<UILabelEx>("Group_Donate/Lbl_Value");
		donateEvent = uiPrefab.GetChildControl<Transform>("Group_Donate").AddMissingComponent<UIEventTrigger>();
		// Holding the donate group shows a tooltip with the recent donation, and releasing it
		// clears the tooltip by passing nulls.
		EventDelegate.Add(donateEvent.onPress, () =>
		{
			Singleton<FontToolTips>.Instance.ShowTips(donateEvent.gameObject, GameMessage.GetLang("DonateToolTip", Singleton<GuildMgr>.Instance.memberInfo.recentDonate), UIWidget.Pivot.BottomLeft);
		});
		EventDelegate.Add(donateEvent.onRelease, () =>
		{
			Singleton<FontToolTips>.Instance.ShowTips(null, null, UIWidget.Pivot.Center);
		});
		// 公会信息
		guildIcon = uiPrefab.GetChildControl<UISprite>("GuildInfor/Spt_GuildIcon");
		guildName = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildName");
		guildID = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildID");
		memberCount = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildMemNum");
		guildRank = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_Rank");
		//公会资讯
		guildNotice = uiPrefab.GetChildControl<UILabelEx>("GuildNotice/Lbl_NoticeContain");
		donateProgress = uiPrefab.GetChildControl<UIProgressBar>("GuildNotice/UIPrg_Level");
		donateValue = uiPrefab.GetChildControl<UILabelEx>("GuildNotice/UIPrg_Level/Lbl_Content");
		buttonPanel = uiPrefab.GetChildControl<UIPanel>("GuildNotice/Panel");
		guildScroll = uiPrefab.GetChildControl<UIScrollView>("GuildNotice/Panel");
		buttonManage = uiPrefab.GetChildControl<UIButton>("GuildNotice/Panel/UIGrid/Btn_Manage");
		requestTag = uiPrefab.GetChildControl<UILabelEx>("GuildNotice/Panel/UIGrid/Btn_Manage/Lbl_Tag");
		buttonFriend = uiPrefab.GetChildControl<UIButton>("GuildNotice/Panel/UIGrid/Btn_Friend");
		buttonWorship = uiPrefab.GetChildControl<UIButton>("GuildNotice/Panel/UIGrid/Btn_Worship");
		buttonLeave = uiPrefab.GetChildControl<UIButton>("GuildNotice/Panel/UIGrid/Btn_Out");
		buttonRank = uiPrefab.GetChildControl<UIButton>("GuildInfor/Btn_Check");

		EventDelegate.Add(buttonManage.onClick, ManageGuild);
		EventDelegate.Add(buttonFriend.onClick, GuildMercenary);
		EventDelegate.Add(buttonWorship.onClick, GuildWorshipInfoWindow.Open);
		EventDelegate.Add(buttonLeave.onClick, LeaveGuild);
		EventDelegate.Add(buttonRank.onClick, ViewGuildRank);

		//会员列表
		memberPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Member/Panel");
		memberScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Member/Panel");
		memberTable = uiPrefab.GetChildControl<UITable>("UISv_Member/Panel/UIGrid");
		// Alphabetic sorting orders rows by GameObject name, which GuildMemberGroup.SetGroupValue
		// sets to the job-then-level key.
		memberTable.sorting = UITable.Sorting.Alphabetic;
		memberPrefab = uiPrefab.GetChildControl<Transform>("UISv_Member/GuildMemberTemp").gameObject;
		// The member template stays hidden; RefreshMember activates each copy explicitly, since
		// the row's SetGroupValue never does.
		memberPrefab.SetActive(false);
		subUIPanels.Add(buttonPanel);
		subUIPanels.Add(memberPanel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x13, OnGetGuildInfo, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x15, OnRefreshMember, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x17, OnDelMember, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x18, OnGetMemberList, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x3b, OnQueryGuildRankList, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x16, RefreshRequestTag, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x21, RefreshRequestTag, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0x3a, RefreshRequestTag, false);
		WinMsg.RegisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
		PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.MyGuild);
		// These requests are sent before the window opens, so the replies are handled by the
		// handlers registered just above.
		Singleton<GuildMgr>.Instance.Send_ReuireRequestInfo();
		Singleton<GuildMgr>.Instance.Send_ReuireMemberList();
		// The global return event is hooked only while open and is removed again in OnPreClose.
		EventDelegate.Add(Launch.OnClickReturn, OnReturn);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshGuildView();
		memberScroll.ResetPosition();
		guildScroll.ResetPosition();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x13, OnGetGuildInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x15, OnRefreshMember);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x17, OnDelMember);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x18, OnGetMemberList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x3b, OnQueryGuildRankList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x16, RefreshRequestTag);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x21, RefreshRequestTag);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0x3a, RefreshRequestTag);
		WinMsg.UnregisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public override void OnReturn()
	{
		base.OnReturn();
		GuildStage.guildControl.CameraTween(false);
	}

	void RefreshGuildView()
	{
		donate.text = Singleton<GuildMgr>.Instance.memberInfo.leftDonate.ToString();
		GuildMgr.SetGuildIcon(guildIcon, Singleton<GuildMgr>.Instance.guildInfo.icon);
		guildName.text = Singleton<GuildMgr>.Instance.guildInfo.name + string.Format(GameMessage.GetLang("GUILD_LEVEL"), Singleton<GuildMgr>.Instance.guildInfo.guildLevel.Level);
		guildID.text = Singleton<GuildMgr>.Instance.guildInfo.sid.ToString();
		guildNotice.text = Singleton<GuildMgr>.Instance.guildInfo.desc;
		guildRank.text = Singleton<GuildMgr>.Instance.guildInfo.rank.ToString();
		// The president never sees the leave button, and the manage button needs a job with
		// ViewGuildManage set.
		buttonLeave.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob != GuildJob.President);
		buttonManage.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.ViewGuildManage != 0);
		RefGuildLevel level = Singleton<GuildMgr>.Instance.guildInfo.guildLevel;
		// Below the top level, the bar is total donations over the upgrade cost, so 300 of 1200
		// fills a quarter and reads "300/1200". At the top level the bar is full and only the
		// total is shown.
		if (level.Level < RefGuildLevel.MaxLevel)
		{
			donateProgress.value = (float)Singleton<GuildMgr>.Instance.guildInfo.historyDonate / (float)level.UpgradeValue;
			donateValue.text = string.Format("{0}/{1}", Singleton<GuildMgr>.Instance.guildInfo.historyDonate, level.UpgradeValue);
		}
		else
		{
			donateProgress.value = 1.0f;
			donateValue.text = Singleton<GuildMgr>.Instance.guildInfo.historyDonate.ToString();
		}
		// The count is shown against the level's member cap, e.g. "18/30".
		RefreshGuildCount(Singleton<GuildMgr>.Instance.memberList.Count, level.MaxMemberAmount);
	}

	void RefreshMemberListView()
	{
		// Keys are copied first, because DelMember removes entries from memberList and changing a
		// Dictionary while looping over its Keys would throw.
		List<int> keys = new List<int>(memberList.Keys);
		foreach (int cid in keys)
		{
			if (!Singleton<GuildMgr>.Instance.memberList.ContainsKey(cid))
			{
				DelMember(cid);
			}
		}

		foreach (GuildMemberInfo member in Singleton<GuildMgr>.Instance.memberList.Values)
		{
			RefreshMember(member);
		}
		memberTable.Reposition();
		// The count is recomputed after the sync, since rows may have been removed or added.
		RefreshGuildCount(Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount);
	}

	void RefreshMember(GuildMemberInfo _data)
	{
		if (_data == null)
		{
			return;
		}
		GuildMemberGroup member = null;
		if (!memberList.TryGetValue(_data.cid, out member))
		{
			member = new GuildMemberGroup();
			GameObject obj = NGUITools.AddChild(memberTable.gameObject, memberPrefab);
			// Copies of the inactive template start inactive, so the row is switched on before
			// InitGroup.
			obj.SetActive(true);
			member.InitGroup(obj);
			memberList.Add(_data.cid, member);
		}
		member.SetGroupValue(_data);
		memberTable.repositionNow = true;
		// Re-evaluated on every row update, because a row update can follow a change in the
		// player's own job.
		buttonLeave.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob != GuildJob.President);
	}

	void DelMember(int _cid)
	{
		if (memberList.ContainsKey(_cid))
		{
			// Destroys the row's GameObject, drops it from the cache and lets the table close the
			// gap on its next reposition.
			memberList[_cid].parent.Destroy();
			memberList.Remove(_cid);
			memberTable.repositionNow = true;
		}
	}

	void ManageGuild()
	{
		if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.ViewGuildManage != 0)
		{
			GuildManageWindow.Open();
		}
		else
		{
			GameMessage.ShowMessage("LowGuildJob");
		}
	}

	void GuildMercenary()
	{
		Singleton<GuildMercenaryMgr>.Instance.Send_QueryGuildMercenaryList();
		GuildMercenaryWindow.Open();
	}

	void LeaveGuild()
	{
		// Leaving needs confirmation: confirm sends the leave request and cancel does nothing.
		SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("LeaveGuildWaring"), Singleton<GuildMgr>.Instance.Send_LeaveGuild, UnityEngineExtends.DoNothing);
	}

	void ViewGuildRank()
	{
		// Only sends the query; the ranking window opens in OnQueryGuildRankList when the reply
		// arrives.
		Singleton<GuildMgr>.Instance.Send_QueryGuildRankList();
	}

	/// <summary>
	/// Also the UpdateGuildMemberCount message handler, so every caller must pass the current count
	/// first and the cap second.
	/// </summary>
	void RefreshGuildCount(params object[] _objs)
	{
		memberCount.text = string.Format("{0}/{1}", _objs[0], _objs[1]);
	}

	#region Logic

	#region NetMessage

	void OnGetGuildInfo(NetworkPacket _msg)
	{
		RefreshGuildView();
	}

	void OnRefreshMember(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_RefreshMemberInfo.data>();
		// The row is rebuilt from GuildMgr's record for the cid in the packet, and the donate
		// label is refreshed too when that member is the player.
		RefreshMember(Singleton<GuildMgr>.Instance.memberList[data.member.cid]);
		if (data.member.cid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
		{
			donate.text = Singleton<GuildMgr>.Instance.memberInfo.leftDonate.ToString();
		}
	}

	void OnDelMember(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_DelMember.data>();
		DelMember(data.cid);
	}

	void OnGetMemberList(NetworkPacket _msg)
	{
		RefreshMemberListView();
	}

	void OnQueryGuildRankList(NetworkPacket _msg)
	{
		GuildRankWindow.Open();
	}

	private void RefreshRequestTag(NetworkPacket _msg)
	{
		// Shared by three packet types; the tag shows whenever GuildMgr holds at least one pending
		// request.
		requestTag.SetActive(Singleton<GuildMgr>.Instance.requestList.Count > 0);
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

	#endregion NetMessage

	#endregion Logic
}
