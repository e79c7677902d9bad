/*
 * Runs a treasure-hunt activity panel where the player spends free tries or crystal on one or ten
 * draws, tracks a count-based progress bar with up to three stage rewards, and browses preview
 * tiles built from the treasure-hunt config. Server replies arrive through protocol handlers that
 * exist only between OnPreOpen and OnPreClose. Most replies redraw from the shared
 * ActivityMgr.treasurePanelInfo rather than from the packet. A successful draw stores its rewards
 * and type, then chains effects (glow, fly to the bar, burst on the bar) whose last link hands the
 * stored rewards to the chest window. TreasureStageGroup draws one stage marker and either claims
 * it or shows where its item comes from, and ActivitySearchRankWindow queries and lists the
 * ranking.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RenreVio;
using core;
using c2g;

public class ActivitySearch : ActivitySubWindow
{
	//搜索精灵
	private UIButton viewRank;						//查看排行
	/// <summary>
	/// Holds both draw buttons; Refresh repositions it because the ten-draw button can be hidden.
	/// </summary>
	private UIGrid searchGrid;						//搜索精灵grid
	private UIButton once;							//搜索精灵1次
	private UIButton tenTimes;						//搜索精灵10次
	private UILabelEx oncePrice;					//1次价格
	private UILabelEx tenPrice;						//10次价格
	//活动状态
	private UILabelEx time;							//活动时间
	//活动进度
	private UIProgressBar progress;					//活动进度条
	private UILabelEx drawTimes;					//搜索次数
	/// <summary>
	/// Bound to the prefab markers Spt_Point1..Spt_Point3; RefreshStageView fills at most this many
	/// from server data.
	/// </summary>
	private TreasureStageGroup[] stageRewardList = new TreasureStageGroup[3];			//阶段奖励列表
	//奖励列表
	private List<ItemGroup> libReward = new List<ItemGroup>();                  //奖励组件列表
	//数据信息
	private List<RewardStruct> rewards;				//抽卡奖励
	/// <summary>
	/// Copied from the reply's opType, not from which button was pressed.
	/// </summary>
	private int treasureType;						//宝箱类型 1为1次  10为10次在领取奖励用
	#region Unity

    /// <summary>
    /// Binds controls and builds one preview tile per treasure-hunt config entry; tiles are created
    /// only here, so later refreshes only restyle them.
    /// </summary>
    protected override void OnInitUIControlLogic()
	{
        base.OnInitUIControlLogic();
		viewRank = uiPrefab.GetChildControl<UIButton>("Btn_Rank");
		// The rank window fetches its own data when it opens.
		EventDelegate.Add(viewRank.onClick, BaseWindowWrapper<ActivitySearchRankWindow>.Open);

		searchGrid = uiPrefab.GetChildControl<UIGrid>("Grid");
        once = uiPrefab.GetChildControl<UIButton>("Grid/Btn_DrawOnce");
        tenTimes = uiPrefab.GetChildControl<UIButton>("Grid/Btn_DrawTen");
        EventDelegate.Add(once.onClick, TreasureOnce);
        EventDelegate.Add(tenTimes.onClick, TreasureTenTimes);
        oncePrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Btn_DrawOnce/Lbl_Cost");
        tenPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Btn_DrawTen/Lbl_Cost");

		time = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");

		progress = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_RewardOther");
		drawTimes = uiPrefab.GetChildControl<UILabelEx>("UIPrg_RewardOther/Lbl_Content");
		for (int i = 0; i < stageRewardList.Length; i++)
		{
			stageRewardList[i] = new TreasureStageGroup();
			// Prefab child names are 1-based while the array is 0-based, hence i + 1.
			stageRewardList[i].InitGroup(uiPrefab.GetChildControl<Transform>("UIPrg_RewardOther/Spt_Point" + (i + 1)).gameObject);
		}

        rewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        rewardTable = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        GameObject rewardItemObj = uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_Reward").gameObject;
		// Cleared so the list holds only the tiles created in this call.
		libReward.Clear();
		foreach (RefTreasureHunt cur in RefTreasureHunt.treasurehunt.Values)
		{
			RefTreasureHunt refTreasureHunt = cur;
			ItemGroup itemGroup = new ItemGroup();
			itemGroup.InitGroup(NGUITools.AddChild(rewardTable.gameObject, rewardItemObj));
		    RefUniformItem itemRef = RefUniformItem.GetRef(refTreasureHunt.ShowItemID);
		    // The tile shows one representative item with count 0, and the number label is hidden
		    // below, so only the icon and title are visible.
		    RewardStruct reward = new RewardStruct(itemRef, 0);
		    string title = GameMessage.GetLang(refTreasureHunt.Title);
            itemGroup.SetGroupValue(reward);
			itemGroup.itemNumber.gameObject.SetActive(false);
	        itemGroup.SetName(title);
            // A fresh list per entry, captured by this entry's click delegate.
            List<RewardStruct> rewardList = new List<RewardStruct>();
            // Pairs IDs with counts up to the shorter list, capped at 20; for example 25 IDs and
            // 22 counts give 20 entries, and 8 IDs and 12 counts give 8.
            for (int j = 0, max = Mathf.Min(refTreasureHunt.ItemIDList.Count, refTreasureHunt.ItemCountList.Count, 20); j < max; j++)     // SUP:20个奖励数量
            {
                rewardList.Add(new RewardStruct(RefUniformItem.GetRef(refTreasureHunt.ItemIDList[j]), refTreasureHunt.ItemCountList[j]));
            }
			// Entries without UseClick are display-only and get no click handler.
			if (refTreasureHunt.UseClick)
			{
			    // The delegate captures this iteration's title and rewardList, so each tile opens
			    // its own contents.
			    itemGroup.SetOnClickCall(delegate
			                             {
				                             BaseWindowWrapper<ViewItemWindow>.Open();
				                             BaseWindowWrapper<ViewItemWindow>.instance.SetTitle(title);
				                             BaseWindowWrapper<ViewItemWindow>.instance.SetData(rewardList);
			                             });
			}

			libReward.Add(itemGroup);
		}
		// Defers layout to the table's next update, after all tiles exist.
		rewardTable.repositionNow = true;
		subUIPanels.Add(rewardPanel);

		subUIPanels.Add(rewardPanel);
	}
	
	protected override void OnPreOpen()
	{
        base.OnPreOpen();
		// Handlers live only while the window is open; each maps a reply to the method named after
		// it.
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 149, S0c95_TreasureHuntPanel, false);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 151, S0c97_TreasureHuntSubmit, false);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 152, S0c98_FetchHuntNumAward, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 154, S0c9a_UpdateHuntNumAwardStatus, false);
		WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(OnUpdateItem));
		// Runs RefreshTime every window update so the countdown stays current.
		EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
        // The panel request is sent only when ActivityMgr reports the activity has something
        // pending; its reply reaches S0c95_TreasureHuntPanel, which calls Refresh.
        if (PluginSingleton<ActivityMgr>.Instance.CheckHasActivityTODO(eActivityType.eAT_TreasureHunt))
        {
            PluginSingleton<ActivityMgr>.Instance.Send_OpenActivityPanel(2001);
        }
    }
	
	/// <summary>
	/// Mirrors OnPreOpen so a closed window gets no packets, item broadcasts or per-frame updates.
	/// </summary>
	protected override void OnPreClose()
	{
        base.OnPreClose();
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 149, S0c95_TreasureHuntPanel);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 151, S0c97_TreasureHuntSubmit);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 152, S0c98_FetchHuntNumAward);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 154, S0c9a_UpdateHuntNumAwardStatus);
		WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(OnUpdateItem));
		EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
	}
	
	protected override void Refresh()
	{
        TreasureInfo info = PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo;
		// The ten-draw button shows only when the VIP check passes; repositioning the grid closes
		// the gap it leaves.
		tenTimes.gameObject.SetActive(Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit((int)VipFunctionIndex.more_treasurehunt));
		searchGrid.Reposition();
		drawTimes.text = GameMessage.GetLang("Activity_SearchCount",info.huntedNum);
		// The bar fraction is capped at 1; for example 15 hunts with maxStage 30 gives 0.5, and 45
		// gives 1.0.
		float barPercent = Mathf.Min(1.0f,(float)info.huntedNum / info.maxStage);
		progress.value = barPercent;
		RefreshStageView();
		// The argument is ignored; this refreshes the price labels.
		OnUpdateItem(null);
		//加入特效
		for(int i = 0; i < libReward.Count; ++i)
		{
			RewardStruct item = libReward[i].itemData;
			// Quality 5+ equipment gets a highlight effect, with a different effect when the
			// equipment belongs to a suit (SuitID above 0).
			if(item.quality>=5&&item.ItemType==PrizeType.Equip)
			{
				RefEquipInfo ei= RefEquipInfo.GetRefEquip(item.ItemID);
				if(ei.SuitID>0)
				{
				   UIWidgetEffect.BeginEffect(this, "UI_Card_TopArticle_1",libReward[i].parent, false);
				}
				else
				{
					UIWidgetEffect.BeginEffect(this, "UI_Card_TopArticle",libReward[i].parent, false);
				}
			}
		}
	}
	#endregion
	#region UI
	
	//刷新阶段奖励
	private void RefreshStageView()
	{
        TreasureInfo info = PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo;
		// Only as many markers as both the array and the server list allow are updated; markers
		// past the server list keep their previous state.
		for (int i = 0, max = Mathf.Min(stageRewardList.Length, info.numAwards.Count); i < max; i++)
		{
			// Places the marker by stage over maxStage; stage 10 with maxStage 40 sits 25% along
			// the bar's foreground widget.
			float stagePercent = (float)info.numAwards[i].stage / info.maxStage;
			Vector3 pos = stageRewardList[i].parent.transform.CulculateWidgetPercentPosition(progress.foregroundWidget, stagePercent, true, false);
			stageRewardList[i].SetGroupValue(info.numAwards[i], pos.x);
			// Claimable stages glow; all others have their glow stopped, so a stage that was just
			// claimed stops glowing.
			if (info.numAwards[i].status == FetchStatus.Can)
			{
				UIWidgetEffect.BeginEffect(this, "UI_DragonPalace_3", stageRewardList[i].parent, true);
			}
			else
			{
				UIWidgetEffect.StopEffect(stageRewardList[i].parent);
			}
		}
	}
	
	//刷新时间
	private void RefreshTime()
	{
		time.text = TimeUtil.GetActivityTime(((ActivityInfo)PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo).endTime);
	}

	private void TreasureOnce()
	{
	    // A single draw is allowed with a free try left or enough crystal for one draw; the result
	    // arrives in S0c97_TreasureHuntSubmit.
	    if (PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo.freeNum > 0 ||
	        Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= PluginSingleton<GeneralDefine>.Instance.TreasyreOnceCost)
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0c97_SubmitTreasureHunt(1);
		}
		else
		{
			// Otherwise a prompt offers Cancel, which does nothing, or opening the recharge
			// window.
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Crystal"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
		}
	}
	
	private void TreasureTenTimes()
	{
	    // Free tries do not apply here; only crystal is checked against the ten-draw cost.
	    if (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= PluginSingleton<GeneralDefine>.Instance.TreasyreTenCost)
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0c97_SubmitTreasureHunt(10);
		}
        else
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Crystal"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
        }
	}
	
	/// <summary>
	/// Second link of the one-draw chain: an effect travels from the button to the bar in 0.25 s,
	/// then FlyEndEffect runs.
	/// </summary>
	private void FlyOnceEffect()
	{
		Vector3[] path = new Vector3[]{ once.transform.position, progress.transform.position };
		UIPathEffect effect = UIPathEffect.BeginEffect(this, "UI_Treasure_4", once.gameObject, iTween.Hash("path",path,"time",0.25f), true);
		EventDelegate.Add(effect.OnFinished, FlyEndEffect);
	}
	
	private void FlyTenTimesEffect()
	{
		Vector3[] path = new Vector3[]{ tenPrice.transform.position, progress.transform.position };
		UIPathEffect effect = UIPathEffect.BeginEffect(this, "UI_Treasure_4", tenPrice.gameObject, iTween.Hash("path",path,"time",0.25f), true);
		EventDelegate.Add(effect.OnFinished, FlyEndEffect);
	}
	
	private void FlyEndEffect()
    {
		// Third link: a 0.25 s burst on the bar, then RewardResult.
		UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_Kingtreasure_3", progress.gameObject, 0.0f, 0.25f, true);
		EventDelegate.Add(effect.OnFinished, RewardResult);
	}
	
	/// <summary>
	/// Final link: lifts the shade set in S0c97_TreasureHuntSubmit and passes the stored rewards
	/// and draw type to the chest window.
	/// </summary>
	private void RewardResult()
	{
	    UIEffectControl.Instance.ShadeNGUI(false);
		BaseWindowWrapper<OpenChestsWindow>.instance.GetTreausreReward(rewards, null, treasureType);
	}
	#endregion
	#region net
	/// <summary>
	/// Also registered for UpdateUniformItem broadcasts, so prices recolour when the crystal
	/// balance changes.
	/// </summary>
	private void OnUpdateItem(object[] _objs)
	{
	    // The crystal icon is hidden while free tries remain, because the label then shows
	    // free-try text instead of a cost.
	    oncePrice.gameObject.GetChildControl<UISprite>("Spt_Icon").enabled = PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo.freeNum <= 0;
		if (PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo.freeNum > 0)
		{
			oncePrice.text = GameMessage.GetLang("$Win_Divination_Free", PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo.freeNum);
			oncePrice.color = Color.white;
		}
		else
		{
			oncePrice.text = PluginSingleton<GeneralDefine>.Instance.TreasyreOnceCost.ToString();
			// Red marks a cost the player cannot afford.
			oncePrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= PluginSingleton<GeneralDefine>.Instance.TreasyreOnceCost ? Color.white : Color.red;
		}
		tenPrice.text = PluginSingleton<GeneralDefine>.Instance.TreasyreTenCost.ToString();
		tenPrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= PluginSingleton<GeneralDefine>.Instance.TreasyreTenCost ? Color.white : Color.red;
	}
	
	//宝箱数据返回
	private void S0c95_TreasureHuntPanel(NetworkPacket msg)
	{
		// The packet is not read; Refresh pulls everything from ActivityMgr.
		Refresh();
	}
	
	//搜索精灵抽卡
	private void S0c97_TreasureHuntSubmit(NetworkPacket msg)
    {
		c2g.S_TreasureHuntSubmit.data data = msg.GetPacketData<c2g.S_TreasureHuntSubmit.data>();
		if (data.ret == core.ProtoEnum.GeneralErrorResult.GenErrResSuccess)
		{
            // Unlike Refresh, the bar tweens over 0.5 s instead of jumping, and the stage markers
            // are left to the stage-status reply.
            TreasureInfo info = PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo;
			drawTimes.text = GameMessage.GetLang("Activity_SearchCount",info.huntedNum);
			float barPercent = Mathf.Min(1.0f,(float)info.huntedNum / info.maxStage);
			UITweener tween = TweenProgress.Begin(progress.gameObject, 0.5f, barPercent);
			OnUpdateItem(null);
			treasureType = data.opType;
			// Kept for RewardResult, which runs only after the effect chain finishes.
			rewards = RefReward.GetNoStackRewardList(data.itemList);
			// opType 1 starts the chain at the single-draw button; any other value uses the
			// ten-draw button.
			if (data.opType == 1)
			{
				// The shade stays on until RewardResult removes it.
				UIEffectControl.Instance.ShadeNGUI(true);
		        UINormalEffect.BeginEffect(this, "UI_DragonPalace_2", once.gameObject, 0, 0.5f, true);
		        UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_DragonPalace_1", rewardPanel.gameObject, 0, 0.5f, true);
		        EventDelegate.Add(effect.OnFinished, FlyOnceEffect);
			}
			else
			{
				UIEffectControl.Instance.ShadeNGUI(true);
				UINormalEffect.BeginEffect(this, "UI_DragonPalace_2", tenTimes.gameObject, 0, 0.5f, true);
				UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_DragonPalace_1", rewardPanel.gameObject, 0, 0.5f, true);
				EventDelegate.Add(effect.OnFinished, FlyTenTimesEffect);
			}
		}
        else
        {
            // On failure, the error code's name is shown as the message.
            GameMessage.ShowMessage(data.ret.ToString());
        }
	}
	
	//获取搜索精灵次数奖励
	private void S0c98_FetchHuntNumAward(NetworkPacket msg)
	{
		c2g.S_FetchHuntNumAward.data data = msg.GetPacketData<c2g.S_FetchHuntNumAward.data>();
		if (data.ret == core.ProtoEnum.GeneralErrorResult.GenErrResSuccess)
		{
            TreasureInfo info = PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo;
			// Shows the reward window for each stage whose threshold equals the fetched num, using
			// the reward list already held in ActivityMgr.
			for (int i = 0; i < info.numAwards.Count; i++)
			{
				if (data.num == info.numAwards[i].stage)
				{
					BaseWindowWrapper<GetRewardWindow>.Open();
					BaseWindowWrapper<GetRewardWindow>.instance.SetData(info.numAwards[i].rwdItemList);
				}
			}
		}
        else
        {
            GameMessage.ShowMessage(data.ret.ToString());
        }
	}
	
	//阶段奖励返回
	private void S0c9a_UpdateHuntNumAwardStatus(NetworkPacket msg)
	{
		// Only the stage markers are redrawn; the count and bar stay as they are.
		RefreshStageView();
	}
	#endregion
}

/// <summary>
/// Draws one stage marker: its threshold, the stage's first reward item, and a fetched, claimable
/// or locked look; InitGroup must run before SetGroupValue.
/// </summary>
public class TreasureStageGroup : UIGroup
{
    public ItemGroup rewardItem = new ItemGroup();
    public UILabelEx stageNum;
    public UISprite sptHasGet;
    public UISprite sptCannot;
	public UILabelEx lblCan;
    public UITweener tween;
    public StageRewardInfo stageInfo;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
		stageNum = _parent.GetChildControl<UILabelEx>("Lbl_Num");
        rewardItem.InitGroup(_parent.GetChildControl<Transform>("Prefab_Reward").gameObject);
        sptHasGet = parent.GetChildControl<UISprite>("Spt_Sure");
        sptCannot = parent.GetChildControl<UISprite>("Spt_Cannot");
		lblCan = parent.GetChildControl<UILabelEx>("Lbl_Can");
        tween = parent.GetChildControl<UITweener>("Prefab_Reward");
    }

    public void SetGroupValue(StageRewardInfo _stageInfo, float _xPos)
    {
        // A null stage hides and clears the marker and sets sid to 0.
        sid = _stageInfo != null ? _stageInfo.stage : 0;
        parent.SetActive(_stageInfo != null);
        stageInfo = _stageInfo;
        if (_stageInfo == null)
        {
            this.ClearGroup();
            return;
        }
        // Only x moves; y and z keep their prefab values.
        parent.transform.localPosition = parent.transform.localPosition.SetX(_xPos);
        sptHasGet.gameObject.SetActive(stageInfo.status == FetchStatus.Fetched);
        // The item's tween plays only while the stage can be claimed.
        tween.enabled = stageInfo.status == FetchStatus.Can;
        sptCannot.gameObject.SetActive(stageInfo.status == FetchStatus.Cannot);
		lblCan.gameObject.SetActive(stageInfo.status == FetchStatus.Can);
        stageNum.text = _stageInfo.stage.ToString();
        // Only the first reward item is shown, so the list must hold at least one entry.
        rewardItem.SetGroupValue(_stageInfo.rwdItemList[0]);
		rewardItem.itemNumber.gameObject.SetActive(false);
        rewardItem.SetOnClickCall(ClickItem);
    }

    //物品点击的响应
    private void ClickItem()
    {
        // Locked equipment-chip or equipment rewards open the equipment source window, and other
        // locked types do nothing; claimable stages send a fetch whose reply reaches
        // S0c98_FetchHuntNumAward; fetched stages show a warning.
        if (stageInfo.status == FetchStatus.Cannot)
        {
            if (rewardItem.itemData.ItemType == PrizeType.Equipchip)
            {
                RefEquipChip chipRef = RefEquipChip.GetRef(rewardItem.itemData.ItemID);
                BaseWindowWrapper<EquipAccessWindow>.instance.OpenTheWindow(chipRef);
            }
            else if (rewardItem.itemData.ItemType == PrizeType.Equip)
            {
                RefEquipInfo equipInfoRef = RefEquipInfo.GetRefEquip(rewardItem.itemData.ItemID);
                BaseWindowWrapper<EquipAccessWindow>.instance.OpenTheWindow(equipInfoRef);
            }
        }
        else if (stageInfo.status == FetchStatus.Can)
        {
            PluginSingleton<ActivityMgr>.Instance.Send_C0c98_FetchHuntNumAward(stageInfo.stage);
        }
        else
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("WaringExchangeAgain"), MessageWindowType.Warning);
        }
	}
}

/// <summary>
/// Ranking window for the treasure hunt; it registers its reply handler before sending the query,
/// so the reply always finds a handler.
/// </summary>
public class ActivitySearchRankWindow : BaseWindowWrapper<ActivitySearchRankWindow>
{
    private UIButton btnClose;
	private WrapRankAndReward rankRewardView = new WrapRankAndReward();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Add(btnClose.onClick, OnReturn);
		rankRewardView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_Rank/Panel"),GameMessage.GetLang("$LimitDivination_Score"));
		subUIPanels.Add(rankRewardView.listPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 150, S0c96_QueryTreasureHuntRank, false);
	    PluginSingleton<ActivityMgr>.Instance.Send_C0c96_QueryTreasureHuntRank();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 150, S0c96_QueryTreasureHuntRank);
    }

	//搜索精灵排行响应
	private void S0c96_QueryTreasureHuntRank(NetworkPacket msg)
	{
		// The rank list and the rank rewards both come from ActivityMgr state, not from the
		// packet.
		rankRewardView.RefreshListView(PluginSingleton<ActivityMgr>.Instance.treasureRankList,PluginSingleton<ActivityMgr>.Instance.treasurePanelInfo.rankAwards);
	}
}
