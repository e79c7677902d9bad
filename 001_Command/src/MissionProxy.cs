/*
 * Keeps the main-task list of a mission panel in step with the achievement data, using one
 * reusable row per achievement ID. Refresh() hides every row and then calls Refresh(id) for each
 * main task. Refresh(id) creates the row if needed, fills it through MainTaskUIGroup.SetData,
 * sends a FocusTask message with the row's Get button and asks the table to lay out again. After
 * each layout, RefreshCallBack sends FocusTask again for every row. In a row, a claim started by
 * OnGetPrize sets a pending state that keeps the row visible until DispearGroup's tween finishes
 * and clears it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 任务
/// </summary>
public class MainTaskProxy
{
	/// <summary>
	/// Rows are created once per achievement ID and then reused. They are hidden, never removed.
	/// </summary>
	public Dictionary<int, MainTaskUIGroup> cacheTaskList = new Dictionary<int, MainTaskUIGroup>();
	
	private UITable taskTable;
	private UIScrollViewEx sv;
	
	private GameObject taskTemp;

	public MainTaskProxy(GameObject _go)
	{
		taskTable = _go.GetChildControl<UITable>("Container_Mission/UISv_Mission/Panel/UIGrid");
		
		sv = _go.GetChildControl<UIScrollViewEx>("Container_Mission/UISv_Mission/Panel");
		
		taskTemp = _go.GetChildControl<Transform>("Container_Mission/Prefab_MissionTemp").gameObject;
		taskTemp.SetActive(false);
		// Custom sorting is used. MainTaskUIGroup.SetData names each row with a sort key.
		taskTable.sorting = UITable.Sorting.Custom;
		// After each layout, every cached row's Get button is sent again with FocusTask.
		taskTable.onReposition = RefreshCallBack;
	}

	public void Refresh(int achieveID)
	{
		//领取奖励的时候不刷新
		if (BaseWindowWrapper<GetRewardWindow>.instance.hasOpen) return;
		
		AchievementInfo achieve = null;
		// An unknown ID logs an error and returns without creating a row.
		bool findAchieve = Singleton<AchivementMgr>.Instance.achieves.TryGetValue(achieveID , out achieve);
		
		if (!findAchieve)
		{
			Debug.LogError("AchieveWinProxy Refresh achieveID not exist: " + achieveID);
				return;
		}
		MainTaskUIGroup group = null;
		if (!cacheTaskList.TryGetValue(achieveID , out group))
		{

			GameObject go = NGUITools.AddChild(taskTable.gameObject , taskTemp);
			group = new MainTaskUIGroup();
			group.InitGroup(go);
			go.ResetTween(true);
			cacheTaskList.Add(achieve.refData.ID , group);
		}
		
		group.SetActive(true);
		group.SetData(achieve);
		// Sends the achievement ID together with the row's Get button object.
		WinMsg.SendMsg(WinMsgType.FocusTask , new object[]{achieve.refData.ID, group.btn_Get.gameObject});
		taskTable.repositionNow = true;
		
	}

	void RefreshCallBack()
	{
		foreach (KeyValuePair<int ,MainTaskUIGroup> task in cacheTaskList)
		{
			WinMsg.SendMsg(WinMsgType.FocusTask, new object[] { task.Key, task.Value.btn_Get.gameObject });
		}
	}
	/// <summary>
	/// 刷新主线任务
	/// </summary>
	public void Refresh()
	{
		//领取奖励的时候不刷新
		if (BaseWindowWrapper<GetRewardWindow>.instance.hasOpen) return;
		
		// Hiding every row first means tasks no longer returned stay hidden. A row with a pending
		// claim ignores this because of the guard in MainTaskUIGroup.SetActive.
		foreach (MainTaskUIGroup group in cacheTaskList.Values)
		{
			group.SetActive(false);
		}

		List<AchievementInfo> tasks = Singleton<AchivementMgr>.Instance.GetAchievements(TaskType.MainTask);
		foreach (AchievementInfo achieve in tasks)
		{
			Refresh(achieve.refData.ID);
		}

		sv.ResetPosition();
	}
}

public class MainTaskUIGroup : UIGroup
{
	/// <summary>
	/// Reward item rows under rewardContainer, passed by ref to TaskRewardUtilty so they can be
	/// reused.
	/// </summary>
	private Dictionary<int, ItemGroup> rewards = new Dictionary<int, ItemGroup>();

	private UILabelEx lbl_Name;
	private UISprite spt_Icon;
	private UILabelEx lbl_Content;
	private UILabelEx lbl_Now;
	private UIButtonEx btn_Go;
	public UIButtonEx btn_Get;
	/// <summary>
	/// Starts at 0, so the first SetData with a non-zero prizeId builds the reward rows.
	/// </summary>
	private int curPrizeID = 0;
	private UITable rewardContainer;

	/// <summary>
	/// Pending-claim state. OnGetPrize sets it, and the end of DispearGroup's tween clears it.
	/// While it is set, SetActive(false) does nothing.
	/// </summary>
	private bool bGetRwdButtonClicked = false;
	private int getRwdAchieveId = 0;

	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);

		lbl_Name = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Name");
		spt_Icon = _parent.GetChildControl<UISprite>("Prefab_Mission/Spt_Icon");
		lbl_Content = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Content");
		lbl_Now = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Now");
		btn_Go = _parent.GetChildControl<UIButtonEx>("Prefab_Mission/Btn_Go");
		btn_Get = _parent.GetChildControl<UIButtonEx>("Prefab_Mission/Btn_Get");
		btn_Go.gameObject.SetActive(false);
		btn_Get.gameObject.SetActive(false);
		rewardContainer = _parent.GetChildControl<UITable>("Prefab_Mission/Reward");
		parent.SetActive(true);
	}
	void OnGetPrize(int taskID)
	{
		AchievementInfo achieve = null;
		bool findAchieve = Singleton<AchivementMgr>.Instance.achieves.TryGetValue(taskID , out achieve);
		
		if (!findAchieve)
		{
			Debug.LogError("OnGetPrize not exist achieveID: " + taskID);
			return;
		}
		
		
		// A prizeSid of 0 logs an error and returns before the request is sent, so no pending
		// claim is recorded.
		if (achieve.prizeSid == 0)
		{
			Debug.LogError("OnGetPrize not prizeSid = 0, achieveID: " + taskID);
			return;
		}
		Singleton<AchivementMgr>.Instance.C024c_PickUpAchievePrize(achieve.prizeSid);
		
		bGetRwdButtonClicked = true;
		getRwdAchieveId = achieve.refData.ID;
	}
	
	void OnMainTaskGoTo(AchievementInfo achieve)
	{
		if (achieve == null) return;
		switch (achieve.refData.AchieveName) 
		{
		case Achievement.CompleteNormalLevel:
		case Achievement.CompleteRune:
		case Achievement.CompleteEliteLevel:
		case Achievement.CompleteHero:
			// The level to open is taken from SecondArgsList at the achievement's current index.
			RefLevel refLevel=RefLevel.GetRefLevel( achieve.refData.SecondArgsList[ achieve.index]);
			DefaultOpen.OpenLevelPrepareWindow(refLevel);
			break;
		case Achievement.CompleteEndlessLevel:
			DefaultOpen.OpenClimbTowerWindow();
			break;
		case Achievement.CompleteTestLevel:
			DefaultOpen.OpenTrialWindow();
			break;
		case Achievement.TryArena:
			DefaultOpen.OpenPvpWindow();
			break;
		case Achievement.UpgradeTeamLevel:
			DefaultOpen.OpenRiskLevelWindow();
			break;
		case Achievement.ReinforceEquipment:
			DefaultOpen.OpenEquipWindow();
			break;
		case Achievement.QualityUpHero:
			DefaultOpen.OpenHeroWindow( CardDetailType.Hero);
			break;
		case Achievement.HeroAwaken:
			DefaultOpen.OpenHeroWindow( CardDetailType.Awaken);
			break;
		case Achievement.UpgradeHero:
			DefaultOpen.OpenHeroWindow( CardDetailType.Hero);
			break;
		case Achievement.GainLevelStar:
			DefaultOpen.OpenRiskLevelWindow();
			break;
		case Achievement.GainHero:
		case Achievement.TryAugury:
			DefaultOpen.OpenDivinationWindow();
			break;
		case Achievement.FirstBlood:
			DefaultOpen.OpenPvpWindow();
			break;
		case Achievement.EdgeYou:
			DefaultOpen.OpenNormalTeamWindow();
			break;
		case Achievement.ArmedTeeth:
			DefaultOpen.OpenEquipWindow();
			break;
		case Achievement.FacebookFriends:
			// Without bind info, a prompt tells the player to log in or to bind first. Its confirm
			// action calls getSDKConfig with a fixed key, and its cancel closes the prompt.
			if(Singleton<PlayerInforMgr>.Instance.facebookBindInfo == null)
			{
				string lang = string.Empty;
				if(Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin){
					lang = "LoginFacebookNotice";
				}else{
					lang = "BindFacebookNotice";
				}
				Debug.Log("pleasebindyoufacebookfirst");
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(lang), () => 
				{
					Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_4");
				}, BaseWindowWrapper<SystemPromptWindow>.instance.DoClose);
			}
			else
			{
				if(Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin)
				{
					BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("LoginFacebookNotice"));
					return;
				}
				// typeInShow is set before DoOpen because the share window reads it while opening.
				BaseWindowWrapper<ENShareFriendWindow>.instance.typeInShow = FBWInShowType.InvintFriend;
				BaseWindowWrapper<ENShareFriendWindow>.instance.DoOpen();
			}
			break;
		}
	}

	public void SetData(AchievementInfo data)
	{
		SetActive(true);
		sid = data.data.achieveId;
		
		lbl_Name.text = data.title;
		lbl_Content.text = data.description;
		lbl_Now.text = data.processInfo;
		RefIcon.SetSprite(spt_Icon , data.refData.Icon);

		lbl_Now.gameObject.SetActive(false);
		btn_Go.gameObject.SetActive(false);
		btn_Get.gameObject.SetActive(false);
		
		
		bool hasGoto = CheckMainTaskHasGoto(data);

		// The prefix is 0 for claimable rows and rows with a pending claim, and 1 otherwise.
		int perfixInd = 1;
		switch (data.indexState)
		{
		case TaskStateType.Recieved:
			// A received task is hidden at once unless a claim is pending, in which case it first
			// plays the disappear tween.
			if (!bGetRwdButtonClicked)
			{
				SetActive(false);
			}
			else
			{
				CoDelegator.Coroutine(DispearGroup(parent, data));
			}
			break;
		case TaskStateType.Reach:

			btn_Get.gameObject.SetActive(true);
			EventDelegate.Set(btn_Get.onClick, 
			                  ()=>{OnGetPrize(data.refData.ID);});
			perfixInd = 0;
			break;
		case TaskStateType.UnReach:
			lbl_Now.gameObject.SetActive(true);
			btn_Go.gameObject.SetActive(hasGoto);
			perfixInd = 1;
			EventDelegate.Set(btn_Go.onClick,
			                  ()=>{OnMainTaskGoTo(data);});
			break;
		}

		if (data.refData.ID == getRwdAchieveId)
		{
			CoDelegator.Coroutine(DispearGroup(parent, data));
		}

		if (bGetRwdButtonClicked || data.refData.ID == getRwdAchieveId)
		{
			perfixInd = 0;
		}
		
		// For example, prefix 0 with SortID 42 gives "0_0000000042". The fixed ten-digit width
		// makes string order match numeric order within each prefix.
		parent.name = String.Format("{0}_{1:D10}", perfixInd, data.refData.SortID);

		if (data.refData.AchieveName == Achievement.PickUpSameCard)
		{
			// For PickUpSameCard the reward is rebuilt on every call from the initial card. An
			// awakened card uses its ConnectionID, and curPrizeID is left unchanged.
			CardInfo cInfo = Singleton<CardListMgr>.Instance.GetInitCard();
			if (cInfo != null)
			{
				RewardStruct rs = null;
				if (cInfo.cardData.IsAwaken)
				{
					rs = new RewardStruct(PrizeType.Card, cInfo.cardData.ConnectionID,1);
				}
				else
				{
					rs = new RewardStruct(PrizeType.Card, cInfo.cardData.ID,1);
				}
				List<RewardStruct> tempList = new List<RewardStruct>();
				tempList.Add(rs);
				TaskRewardUtilty.SetTaskRewardData(rewardContainer, tempList, ref rewards, false);
			}
			
		}
		else if (curPrizeID != data.prizeId)
		{
			curPrizeID = data.prizeId;
			TaskRewardUtilty.SetTaskRewardData(rewardContainer, curPrizeID, ref rewards, false);
		}

		// A task that fails its show condition is hidden, unless a pending claim blocks the hide.
		if (!data.CheckShowCondition())
		{
			SetActive(false);
		}		
	}
	
	public void SetActive(bool isActive)
	{
		// While a claim is pending, hide requests are ignored so the row stays on screen for the
		// disappear tween.
		if (getRwdAchieveId != 0 && bGetRwdButtonClicked && !isActive) return;
		
		parent.SetActive(isActive);
	}

	private bool CheckMainTaskHasGoto(AchievementInfo _achieve)
	{
		if (_achieve == null) return false;
		// Must list the same achievements as OnMainTaskGoTo. A mismatch either hides a working Go
		// button or shows one that does nothing.
		switch (_achieve.refData.AchieveName) 
		{
			case Achievement.CompleteNormalLevel:
			case Achievement.CompleteRune:
			case Achievement.CompleteEliteLevel:
			case Achievement.CompleteEndlessLevel:
			case Achievement.CompleteTestLevel:
			case Achievement.TryArena:
			case Achievement.UpgradeTeamLevel:
			case Achievement.ReinforceEquipment:
			case Achievement.QualityUpHero:
			case Achievement.HeroAwaken:
			case Achievement.UpgradeHero:
			case Achievement.GainLevelStar:
			case Achievement.GainHero:
			case Achievement.TryAugury:
			case Achievement.FirstBlood:
			case Achievement.CompleteHero:
			case Achievement.EdgeYou:
			case Achievement.ArmedTeeth:
			case Achievement.FacebookFriends:
				return true;				
			default:
				return false;
		}
	}

	IEnumerator DispearGroup(GameObject _itemGO, AchievementInfo _data)
	{
		btn_Get.gameObject.SetActive(true);
		if (null == _itemGO) yield break;
		
		_itemGO.ResetTween(true);
		
		// Waits one frame after resetting the tween before starting it.
		yield return null;
		
		_itemGO.BeginTween(true, true);
		_itemGO.SetActive(true);
		
		_itemGO.TweenFinishAction(true, ()=>
		                          {
			_itemGO.ResetTween(true);
			
			UITable tmpTable = _itemGO.transform.parent.GetComponent<UITable>();
			if (null != tmpTable)
			{
				tmpTable.repositionNow = true;
			}

			// These flags are cleared before the SetActive(false) below, because the guard in
			// SetActive would otherwise block the hide.
			bGetRwdButtonClicked = false;
			getRwdAchieveId = 0;
			
			if (_data.indexState == TaskStateType.Recieved)
			{
				SetActive(false);
			}
			else
			{
				// A row that is no longer received is filled again with the pending flags already
				// cleared.
				SetData(_data);
			}
		});
	}
}
