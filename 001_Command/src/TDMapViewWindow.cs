/*
 * Shows one tower-defence mine picked by view type (Collect or Plunder): its name, the search
 * cost, a computed reward, three defence team slots and a countdown. OnInitUIControlLogic looks up
 * the controls once. OnPreOpen registers three protocol handlers and the return hook, and
 * OnPreClose removes them; OnOpen then fills the view through RefreshWnd. OpenWindow must set
 * viewType before opening, because RefreshWnd reads it. A search request disables its button until
 * a reply arrives; a successful reply either refreshes directly or plays a timed effect coroutine
 * that refreshes at its end.
 */
using UnityEngine;
using System.Collections;

public class TDMapViewWindow : BaseWindowWrapper<TDMapViewWindow>
{
	/// <summary>
	/// Defaults to Collect. It decides which mine GuildTDMgr returns, whether the countdown closes
	/// the window, and which window the fight button opens.
	/// </summary>
	TDMapViewType viewType = TDMapViewType.Collect;

	#region UI控制逻辑

	ResourceUIButton tdActivity;

	UIButtonEx btnRule;
	UIButtonEx btnFight;
	UIButtonEx btnSearch;
	UILabelEx lblSearchCost;
	UILabelEx lblRwdCount;
	UISprite sptRwdType;
	UILabelEx lblTime;
	UILabelEx lblTimeTitle;
	UILabelEx lblMineName;
	/// <summary>
	/// Three slots mapped to Container_Point/Point1..Point3; RefreshWnd reads
	/// mineInfo.tdDefenceTeams with the same index, so that array needs at least three entries.
	/// </summary>
	TeamViewGroup[] teamGroup = new TeamViewGroup[3];
	
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		this.lblMineName	= this.uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelName");
		this.btnRule		= this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Rule");
		this.btnFight		= this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight");
		this.btnSearch		= this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Search");
		this.lblSearchCost	= this.uiPrefab.GetChildControl<UILabelEx>("Btn_Search/Lbl_Cost");
		this.lblRwdCount	= this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Resource");
		this.sptRwdType		= this.uiPrefab.GetChildControl<UISprite>("Lbl_Resource/Spt_Icon");
		this.lblTime		= this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
		this.lblTimeTitle	= this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Time/Lbl_T");

		// EventDelegate.Set replaces existing click delegates rather than adding, so running init
		// again does not stack handlers.
		EventDelegate.Set(this.btnRule.onClick, delegate() {
			BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.TD);
		});
		EventDelegate.Set(this.btnFight.onClick, this.OnBtnFightClick);
		EventDelegate.Set(this.btnSearch.onClick, this.OnBtnSearchClick);

		for (int i = 0; i < this.teamGroup.Length; i++)
		{
			this.teamGroup[i]	= new TeamViewGroup();
			this.teamGroup[i].InitGroup(this.uiPrefab.GetChildControl<Transform>("Container_Point/Point" + (i + 1)).gameObject);
		}

		this.tdActivity = new ResourceUIButton();
		this.tdActivity.InitGroup(this.uiPrefab.GetChildControl<Transform>("Group_TDActivity").gameObject);
		// Press shows the activity tooltip and release hides it; the release also removes the
		// update callback that the press added.
		EventDelegate.Set(this.tdActivity.groupButton.onPress, OpenTDActivityTips);
		EventDelegate.Set(this.tdActivity.groupButton.onRelease, CloseTDActivityTips);

		this.effectParent_1	= this.uiPrefab.GetChildControl<Transform>("Effect_1").gameObject;
		this.effectParent_2	= this.uiPrefab.GetChildControl<Transform>("Effect_2").gameObject;
	}

	/// <summary>
	/// Anchors for the two search effects played by PlayerEffect; they are assigned at the end of
	/// OnInitUIControlLogic.
	/// </summary>
	GameObject effectParent_1;
	GameObject effectParent_2;

	/// <summary>
	/// 窗口预打开
	/// </summary>
	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.TDMapView);
		// Added here and removed in OnPreClose, so each open/close pair leaves no return handler
		// behind.
		EventDelegate.Add(Launch.OnClickReturn, this.OnReturn);

		// Main id 18 with sub ids 17, 23 and 22; OnPreClose must unregister the same id pairs with
		// the same delegates.
		Singleton<ProtolHandler>.Instance.RegisterHandler(18, 17, this.S1211_GuildTD_UpdateFightTimes);
		Singleton<ProtolHandler>.Instance.RegisterHandler(18, 23, this.S1217_GuildTD_SearchOpenMine);
		Singleton<ProtolHandler>.Instance.RegisterHandler(18, 22, this.S1216_GuildTD_SearchAtkMine);
	}

	/// <summary>
	/// 窗口预关闭
	/// </summary>
	protected override void OnPreClose()
	{
		base.OnPreClose();

		EventDelegate.Remove(Launch.OnClickReturn, this.OnReturn);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 17, this.S1211_GuildTD_UpdateFightTimes);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 23, this.S1217_GuildTD_SearchOpenMine);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 22, this.S1216_GuildTD_SearchAtkMine);
	}

	/// <summary>
	/// 窗口打开
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshWnd();
	}

	/// <summary>
	/// 窗口关闭
	/// </summary>
	protected override void OnClose()
	{
		base.OnClose();
		// Hides a tower tooltip that a team slot press may have left open.
		Singleton<TDTeamToolTips>.Instance.HideToolTips();
	}

	
	#endregion

	public void OpenWindow(TDMapViewType _viewType)
	{
		// Stored before opening, so the RefreshWnd call from OnOpen uses the new type.
		this.viewType = _viewType;
		WindowManager.Instance.OpenAndRecordAllOpen<TDMapViewWindow>(BaseWindowWrapper<TDMapViewWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
	}

	void RefreshWnd()
	{
		// Activity is updated first because the early return below skips everything else when
		// there is no mine.
		this.SetTDActivityValue();

		TDMineInfo mineInfo = Singleton<GuildTDMgr>.Instance.GetChallengeMine(this.viewType);
		// With no mine, the labels, slots and countdown keep whatever they showed before.
		if (mineInfo == null)
		{
			return;
		}
		this.lblMineName.text			= mineInfo.GetMineName();
		this.lblSearchCost.text			= Singleton<GuildTDMgr>.Instance.CalculateSearchCostPrice().ToString();

		RewardStruct outPut				= mineInfo.GetOutput();
		if (outPut != null)
		{
			// Both rates are ratios in units of 1/10000. Example: totalIncome 5000, TD_RobGetRate
			// 2000 and OutputNumber 10000 give 5000 × 0.2 × 1.0 = 1000, and the int cast truncates
			// any fraction.
			float count					= mineInfo.totalIncome * Singleton<GeneralDefine>.Instance.TD_RobGetRate / 10000f * mineInfo.refTDMine.OutputNumber / 10000f;
			this.lblRwdCount.text		= ((int)count).ToString();
			RefIcon.SetSprite(this.sptRwdType, ItemMgr.GetItemIconID(outPut.ItemType, outPut.ItemID));
		}

		for (int i = 0; i < teamGroup.Length; i++)
			teamGroup[i].SetGroupValue(mineInfo.tdDefenceTeams[i]);

		// The countdown starts on dueTime in both cases. In Plunder, reaching the end closes the
		// window through OnReturn. Otherwise the finish delegates are cleared and the label is
		// immediately overwritten with the mine's fixed refTDMine.Time.
		UICutDown uiCutDown			= UICutDown.Begin(this.lblTime, mineInfo.dueTime, "{0}");
		if (this.viewType == TDMapViewType.Plunder)
		{
			EventDelegate.Add(uiCutDown.onFinished, this.OnReturn);
			this.lblTimeTitle.SetActive(true);
		}
		else
		{
			uiCutDown.onFinished.Clear();
			this.lblTime.text		= TimeUtil.SecondsToTime_One(mineInfo.refTDMine.Time);
			this.lblTimeTitle.SetActive(true);
		}
	}
	
	void SetTDActivityValue()
	{
		string colorEffect		= string.Empty;
		// Above the daily allowance is green, zero or below is red, anything else is white.
		// Example with DailyTDActivity 5: 6/5 green, 5/5 white, 0/5 red.
		if (Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity > Singleton<GeneralDefine>.Instance.DailyTDActivity)
			colorEffect			= "[00FF00]";
		else if (Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity <= 0)
			colorEffect			= "[FF0000]";
		else
			colorEffect			= "[FFFFFF]";

		// "[-]" closes the colour tag, so only the current value is coloured and "/max" is not.
		string text				= string.Format("{0}{1}[-]/{2}", colorEffect, Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity, Singleton<GeneralDefine>.Instance.DailyTDActivity);
		this.tdActivity.value.SetText(text, UIAnimType.ScaleTransform);
	}

	/// <summary>
	/// Shades the UI, plays the cloud effect for 3.6 s, waits 4 s, plays the new-mine effect, waits
	/// 0.3 s, then unshades and refreshes. Both effect assets come from the TDInfoWindow instance.
	/// </summary>
	IEnumerator PlayerEffect()
	{
		UIEffectControl.Instance.ShadeNGUI(true);

		UINormalEffect.BeginEffect(this, BaseWindowWrapper<TDInfoWindow>.instance.SearchEffect_Cloud_1, effectParent_1, 0f, 3.6f, true);

		yield return new WaitForSeconds(4f);
		UINormalEffect.BeginEffect(this, BaseWindowWrapper<TDInfoWindow>.instance.SearchEffect_NewMine_2, effectParent_2, 0f, 0.5f, true);

		yield return new WaitForSeconds(0.3f);
		UIEffectControl.Instance.ShadeNGUI(false);
		// Refreshing only after the effects means the new mine's data appears as the shading
		// lifts.
		this.RefreshWnd();
	}

	#region Events

	void OnBtnFightClick()
	{
		// Only exactly zero redirects to buying activity; a negative value falls through to the
		// fight branches.
		if (Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity == 0)
		{
			Singleton<PlayerInforMgr>.Instance.PopToBuyTDActivity();
			return;
		}

		if (this.viewType == TDMapViewType.Collect)
		{
			// GuildTDMgr.teamDatas_Temp is passed along with the same mine this window shows.
			BaseWindowWrapper<TDTeamWindow>.instance.OpenWindow(Singleton<GuildTDMgr>.Instance.GetChallengeMine(this.viewType), Singleton<GuildTDMgr>.Instance.teamDatas_Temp);
		}
		else if (this.viewType == TDMapViewType.Plunder)
		{
			WindowManager.Instance.OpenAndRecordAllOpen<TDStealWindow>(BaseWindowWrapper<TDStealWindow>.instance);
		}

	}

	void OnBtnSearchClick()
	{
		int searchPrice		= Singleton<GuildTDMgr>.Instance.CalculateSearchCostPrice();
		// When CheckCurrency returns false, nothing is sent and the button stays enabled.
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, searchPrice, true))
			return;

		Singleton<GuildTDMgr>.Instance.Send_C1216_GuildTD_SearchAtkMine(false);
		// Stays disabled until the S1216 or S1217 handler re-enables it.
		this.btnSearch.isEnabled = false;
	}

	void OpenTDActivityTips()
	{
		Singleton<FontToolTips>.Instance.ShowTips(this.tdActivity.bg.gameObject, UIWidget.Pivot.Bottom);
		// Registering on the tooltip label's UpdateCallBack lets UpdateTDActivityTips rewrite the
		// recovery text while the press lasts.
		EventDelegate.Add(Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateTDActivityTips);
	}

	void UpdateTDActivityTips()
	{
		Singleton<FontToolTips>.Instance.tipsLabel.text		= Singleton<DailyRefreshValueMgr>.Instance.tdActivityRefreshInfo.GetRecoverTips();
	}

	void CloseTDActivityTips()
	{
		// ShowTips with a null target is the release counterpart of the call in
		// OpenTDActivityTips.
		Singleton<FontToolTips>.Instance.ShowTips(null, UIWidget.Pivot.Bottom);
		EventDelegate.Remove(Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateTDActivityTips);
	}
	#endregion
	
	#region 消息回调	
	/// <summary>
	/// The packet content is ignored; only playerInfo.tdActivity is re-read.
	/// </summary>
	void S1211_GuildTD_UpdateFightTimes(RenreVio.NetworkPacket _msg)
	{
		this.SetTDActivityValue();
	}

	void S1217_GuildTD_SearchOpenMine(RenreVio.NetworkPacket _msg)
	{
		c2g.S_GuildTD_SearchOpenMine.data s_data		= _msg.GetPacketData<c2g.S_GuildTD_SearchOpenMine.data>();

		// Re-enabled before the result check, so a failed search can be retried.
		this.btnSearch.isEnabled = true;

		if (s_data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			this.RefreshWnd();
		}
	}

	void S1216_GuildTD_SearchAtkMine(RenreVio.NetworkPacket _msg)
	{
		c2g.S_GuildTD_SearchAtkMine.data s_data			= _msg.GetPacketData<c2g.S_GuildTD_SearchAtkMine.data>();
		this.btnSearch.isEnabled						= true;
		
		if (s_data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			// The coroutine runs on uiWindow. Unlike the S1217 reply, which refreshes at once,
			// this success path delays RefreshWnd until the effects finish.
			this.uiWindow.StartCoroutine(this.PlayerEffect());
		}
	}

	#endregion

	#region UI组控件

	/// <summary>
	/// One defence-team slot: it shows the portrait of the team's first recorded card, shows
	/// TDTeamToolTips for that team on press, and hides it on release.
	/// </summary>
	public class TeamViewGroup : UIGroup
	{
		private TDDefenceTeam teamData;

		private UIButton button;
		private UISprite sptPortrait;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			// AddMissingComponent gives the slot an event trigger even if the prefab has none.
			this.groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);

			this.button						= _parent.GetComponent<UIButton>();
			this.sptPortrait				= _parent.GetChildControl<UISprite>("Spt_Portrait");
		}
		
		public void SetGroupValue(TDDefenceTeam _teamData)
		{
			// sid becomes the team position, or 0 for an empty slot.
			base.sid						= _teamData != null ? _teamData.position : 0;

			if ( _teamData == null)
			{
				this.ClearGroup();
				return;
			}
			
			this.teamData					= _teamData;
			// Only the first recordBattle entry is shown. team and recordBattle must exist and be
			// non-empty, but the entry itself may be null.
			CardInfo card					= this.teamData.team.recordBattle[0];

			// A null first card disables the button and hides the portrait, yet the press handlers
			// are still set.
			this.button.isEnabled			= card != null;
			EventDelegate.Set(this.groupButton.onPress, PressTower);
			EventDelegate.Set(this.groupButton.onRelease, Singleton<TDTeamToolTips>.Instance.HideToolTips);
			
			this.sptPortrait.gameObject.SetActive(card != null);
			
			if (card != null)
			{
				RefIcon.SetSprite(this.sptPortrait, card.cardData.ID);
			}
		}

		private void PressTower()
		{
			Singleton<TDTeamToolTips>.Instance.ShowTeamTips(base.parent, UIWidget.Pivot.Top, this.teamData);
		}
	}
	#endregion
}
