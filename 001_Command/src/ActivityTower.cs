/*
 * Shows the tower-climbing activity summary: countdown, the player's score and rank, rewards
 * earned at that rank, rewards for the next layer, and the ranking list. On open it registers the
 * ranking reply handler, starts the per-frame countdown, sends the ranking query, and draws at
 * once from cached ActivityTowerMgr state. The reply redraws the same panel. All data is read from
 * ActivityTowerMgr and is never taken from the packet.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RenreVio;
using core;
using c2g;

public class ActivityTower : ActivitySubWindow
{
	private UILabelEx time;
	private UIButton gotoTD;
	//自己的排名信息
	private UILabelEx score;
	private UILabelEx rank;
	//已获得奖励
	private GameObject noRewardTips;
	/// <summary>
	/// Four fixed slots bound to Prefab_Reward0..Prefab_Reward3.
	/// </summary>
	private ItemGroup[] rewardList = new ItemGroup[4];
	RankRewardInfo rewardInfo;
	/// <summary>
	/// Number of earned-reward slots filled by the last RefreshPanel.
	/// </summary>
	int max;
	//当前层数奖励
	private UIPanel curRewardPanel;
	private GameObject rewardPrefab;
	private UIGrid curRewardGrid;
	/// <summary>
	/// Pool that only grows; entries beyond the current reward count are hidden, not destroyed.
	/// </summary>
	public List<BagItemGroup> itemGroupList = new List<BagItemGroup>();

	private WrapRankAndReward rankRewardView = new WrapRankAndReward();

    protected override void OnInitUIControlLogic() {
		base.OnInitUIControlLogic();
		time = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
		gotoTD = uiPrefab.GetChildControl<UIButton>("Information/Btn_Go");
		EventDelegate.Add(gotoTD.onClick, GoTowerWindow);
		score = uiPrefab.GetChildControl<UILabelEx>("Information/Lbl_Score");
		rank = uiPrefab.GetChildControl<UILabelEx>("Information/Lbl_Rank");
		noRewardTips = uiPrefab.GetChildControl<Transform>("Information/Lbl_NoRewardTip").gameObject;

		rewardPrefab = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Reward");
		curRewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
		curRewardGrid = uiPrefab.GetChildControl<UIGrid>("UISv_Reward/Panel/UIGrid");
		
		rewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Rank/Panel");
		rankRewardView.Init(rewardPanel, GameMessage.GetLang("TowerLayer"));
		for (int i = 0; i < rewardList.Length; i++)
		{
			// Reuses any group object already in the slot and only rebinds it.
			if (rewardList[i] == null)
			{
				rewardList[i] = new ItemGroup();
			}
			rewardList[i].InitGroup(uiPrefab.GetChildControl<Transform>("Information/RewardList/Prefab_Reward" + i).gameObject);
		}
		
		subUIPanels.Add(rewardPanel);
		subUIPanels.Add(curRewardPanel);
	}
	#region 生命周期
	
	protected override void OnPreOpen() {
        base.OnPreOpen();
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(5, 134, OnS0586_QueryLevelTowerRankingList, false);
		EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
		Singleton<ActivityTowerMgr>.Instance.Send_QueryEndlessRankingList();
		RefreshPanel();
	}
	
    protected override void OnPreClose() {
        base.OnPreClose();
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(5, 134, OnS0586_QueryLevelTowerRankingList);
		EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
	}
	#endregion

	#region Window
	//点击进入爬塔活动界面
	void GoTowerWindow()
	{
		// endTime is scaled by 1000 as a long before conversion, which avoids int overflow.
		DateTime endDate = TimeUtil.FromUTC(Singleton<ActivityTowerMgr>.Instance.towerInfo.endTime * 1000L);
		DateTime nowDate = PluginSingleton<VersionMgr>.Instance.Now;
		// A negative gap means the end time has passed, so the tower window is not opened.
		if ((endDate - nowDate).TotalHours < 0)
		{
			//活动已经结束了
			GameMessage.ShowMessage("ActivityTimeOut");
		}
		else
		{
			DefaultOpen.OpenActivityTowerWindow();
		}
	}
	
	//刷新右边数据界面
	void RefreshPanel()
	{
		RefCard cardRef = RefCard.GetCardData(Singleton<ActivityTowerMgr>.Instance.towerInfo.multipleCard);
		//自己排名数据
		score.text = Singleton<ActivityTowerMgr>.Instance.myScore.ToString();
        // Rank 0 shows the text for being outside the ranking, using the ActivityMaxReward limit.
        rank.text = Singleton<ActivityTowerMgr>.Instance.myRank == 0 ? GameMessage.GetLang("OutofTenRank", PluginSingleton<GeneralDefine>.Instance.ActivityMaxReward) : GameMessage.GetLang("SprintLevel_InRank", Singleton<ActivityTowerMgr>.Instance.myRank);

		//已获得奖励信息
		rewardInfo = ActivityMgr.GetRankReward(Singleton<ActivityTowerMgr>.Instance.myRank, Singleton<ActivityTowerMgr>.Instance.towerRewards);
		// Fills up to the smaller of the reward count and four; 6 rewards fill 4 slots, and a null
		// reward info fills none and shows the no-reward tip.
		max = rewardInfo != null ? Mathf.Min(rewardInfo.rewardList.Count, rewardList.Length) : 0;
		noRewardTips.SetActive(max == 0);
		for (int i = 0; i < max; i++)
		{
			rewardList[i].SetGroupValue(rewardInfo.rewardList[i]);
			rewardList[i].UseItemTips(UIWidget.Pivot.Top);
		}
		for (int i = max; i < rewardList.Length; i++)
		{
			rewardList[i].Show(false);
		}
		
		//排名信息
		rankRewardView.RefreshListView(Singleton<ActivityTowerMgr>.Instance.towerRankList, Singleton<ActivityTowerMgr>.Instance.towerRewards);

		RefreshCurReward();
	}
	
	#region 爬塔当前层奖励
	void RefreshCurReward()
	{
		// Shows rewards for the next layer; with currentLevel 7, layer 8's rewards appear.
		int layer = Singleton<ActivityTowerMgr>.Instance.progressInfo.data.currentLevel + 1;
		RefLevelTower levelTowerRef = RefLevelTower.GetRef(layer);
		ClimbRewardInfo rewardInfo;
		// A ClimbRewardJpWindow config for the layer takes priority over the tower table's reward.
		if (BaseWindowWrapper<ClimbRewardJpWindow>.instance.CheckHasConfig(layer) != null)
		{
			rewardInfo = new ClimbRewardInfo(layer, BaseWindowWrapper<ClimbRewardJpWindow>.instance.CheckHasConfig(layer));
		}
		else
		{
			rewardInfo = new ClimbRewardInfo(layer, RefReward.GetRewardList(levelTowerRef.Reward));
		}
		List<RewardStruct> rewardsList = rewardInfo.rsList;
		for (int i = 0; i < rewardsList.Count; i++)
		{
			if (i >= itemGroupList.Count)
			{
				BagItemGroup itemGroup = new BagItemGroup();
				GameObject itemObj = NGUITools.AddChild(curRewardGrid.gameObject, rewardPrefab);
				itemGroup.InitGroup(itemObj);
				itemGroupList.Add(itemGroup);
			}
			itemGroupList[i].parent.SetActive(true);
			itemGroupList[i].SetGroupValue(rewardsList[i]);
			// Zero-padded to eight digits (2 becomes "00000002"), so name order matches index
			// order if the grid sorts by name.
			itemGroupList[i].parent.name = i.ToString("D8");
			curRewardGrid.repositionNow = true;
		}
		
		for (int i = rewardsList.Count; i < itemGroupList.Count; i++)
		{
			itemGroupList[i].parent.SetActive(false);
		}
	}
	#endregion
	#endregion
	#region Net
	void OnS0586_QueryLevelTowerRankingList(NetworkPacket msg)
	{
		RefreshPanel();
	}
	#endregion

	void RefreshTime()
	{
		time.text = TimeUtil.GetActivityTime(Singleton<ActivityTowerMgr>.Instance.towerInfo.endTime);
	}
}
