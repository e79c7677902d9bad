/*
 * Level preparation window that shows the selected level's name, stars, energy cost, daily
 * attempts left, monsters, rewards and team, and offers fight, sweep and purchase actions.
 * OpenLevelInfoWindow stores the level and opens the window. OnPreOpen then registers network and
 * team-update handlers and redraws everything, and OnPreClose removes those same handlers. Server
 * packets re-run RefreshLevelInfo, which recomputes the surplusFight and freeSweep fields that the
 * fight and sweep handlers read later. Sweeps beyond the free count must first pass a
 * crystal-price confirmation before Send_CleanSweeping is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;

public class LevelInfoWindow : BaseWindowWrapper<LevelInfoWindow>
{
	/// <summary>
	/// Hidden template that is cloned under the reward table for each reward slot that does not
	/// exist yet.
	/// </summary>
	GameObject REWARDUI_TEMPLATE;
	UIButton levelRule;
	UILabelEx levelName;
	UILabelEx levelIntroduce;
	UISprite[] starList = new UISprite[3];
	UISprite useElement;
	UILabelEx strengthSpend;
	UILabelEx surplusTimes;
	UIButton sweepOnce;
	UIButton sweepRepeat;
	UILabelEx surplusSweep;
	UIButton buyFightTimes;
	/// <summary>
	/// Attempts left today, set by RefreshLevelInfo; it is 10 when the level has no daily limit,
	/// and 0 makes the fight button open the buy-attempts flow instead.
	/// </summary>
	int surplusFight;

	GameObject buySweep;
	UIButton buySweepTimes;
	UILabelEx surplusFreeSweep;
	/// <summary>
	/// Free sweeps left, or -1 when sweeping is unlimited; -1 hides the buy-sweep container and
	/// skips the crystal prompt in CheckSweepTimes. It is only recomputed when progress exists.
	/// </summary>
	int freeSweep;

	UIButton changeTeam;
	/// <summary>
	/// Pre-filled with four nulls so the slots can be assigned by index; slot i is
	/// "RoleList/UISpr_Role_i/".
	/// </summary>
	List<Transform> battlePos = new List<Transform>(){null,null,null,null};
	/// <summary>
	/// Pooled card views, null for an empty slot; they are created lazily in RefreshTeamInfo and
	/// recycled when a slot empties or the window closes.
	/// </summary>
	List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(){null,null,null,null};
	UIPanel rolePanel;

	List<UIMobGroup> mobList = new List<UIMobGroup>(){null,null,null,null};
	UIPanel rewardsPanel;
	UITable rewardsGrid;
	UIScrollView rewardsScrollView;
	/// <summary>
	/// Reward slots grow on demand and are reused across refreshes; surplus slots are hidden, not
	/// destroyed.
	/// </summary>
	List<BagItemGroup> rewardUIList = new List<BagItemGroup>();
	UIButton beginFight;
	/// <summary>
	/// Must be set before the window opens, because every refresh dereferences it.
	/// </summary>
	RefLevel currentLevel = null;
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		// Starts empty, so RefreshReward builds the reward slots from the template as needed.
		rewardUIList.Clear();
		//左侧部分
		levelRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
		EventDelegate.Add(levelRule.onClick, BaseWindowWrapper<LevelRuleWindow>.Open);
		levelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
		levelIntroduce = uiPrefab.GetChildControl<UILabelEx>("Lbl_Explain");
		for (int i = 0; i < starList.Length; i++)
		{
			string starpath = string.Format("StarList/Grid/Spt_Star{0}",i+1);
			starList[i] = uiPrefab.GetChildControl<UISprite>(starpath);
		}
		strengthSpend = uiPrefab.GetChildControl<UILabelEx>("Lbl_PowerNum");
		useElement = uiPrefab.GetChildControl<UISprite>("Monster/Spt_Element");
        
        // The element icon is a plain sprite, so a UIEventTrigger is added to make it respond to
        // clicks.
        UIEventTrigger evenTrigger = NGUITools.AddMissingComponent<UIEventTrigger>(useElement.gameObject);
        EventDelegate.Add(evenTrigger.onClick, BaseWindowWrapper<ElementExplainWindow>.Open);
		surplusTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_HowMany");
		sweepOnce = uiPrefab.GetChildControl<UIButton>("Btn_Sweeping");
		
		buySweep = uiPrefab.GetChildControl<Transform>("Container_SweepTime").gameObject;
		buySweepTimes = uiPrefab.GetChildControl<UIButton>("Container_SweepTime/Btn_BuySweepTimes");
		EventDelegate.Add(buySweepTimes.onClick, BuySweepTimes);
		surplusFreeSweep = uiPrefab.GetChildControl<UILabelEx>("Container_SweepTime/Lbl_SweepFreeTime");

		sweepRepeat = uiPrefab.GetChildControl<UIButton>("Btn_ManySweeping");
		surplusSweep = uiPrefab.GetChildControl<UILabelEx>("Btn_ManySweeping/Lbl_Num");
		buyFightTimes = uiPrefab.GetChildControl<UIButton>("Btn_BuyTimes");
		changeTeam = uiPrefab.GetChildControl<UIButton>("Btn_Replace");


		// Builds four mob views from Monster/MobList/UISpr_Mob_0 to UISpr_Mob_3.
		for (int i = 0; i < mobList.Count; i++)
		{
			mobList[i] = new UIMobGroup();
			string mobpath = string.Format("Monster/MobList/UISpr_Mob_{0}", i);
			mobList[i].InitGroup(uiPrefab.GetChildControl<Transform>(mobpath).gameObject);
		}

		//右侧部分
		REWARDUI_TEMPLATE = uiPrefab.GetChildControl<Transform>("Reward/UISpr_Reward_Template").gameObject;
		REWARDUI_TEMPLATE.SetActive(false);

		rewardsPanel = uiPrefab.GetChildControl<UIPanel>("Reward/UISv_RewardList/Panel");
		rewardsGrid = rewardsPanel.gameObject.GetComponentInChildrenFast<UITable>();
		rewardsScrollView = rewardsPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
		if(rewardsGrid != null)
		{
			rewardsGrid.sorting = UITable.Sorting.Alphabetic;
			// After each relayout the scroll view is reset, so the reward list returns to its
			// start position.
			rewardsGrid.onReposition = rewardsScrollView.ResetPosition;
		}

		//下阵上阵宠物
		rolePanel = uiPrefab.GetChildControl<UIPanel>("RoleList");
		// Each slot label shows the level at which that position opens; slot index i maps to
		// position i + 1.
		for (int i = 0; i < battleTeam.Count; i++)
		{
			string rolepath = string.Format("RoleList/UISpr_Role_{0}/", i);
			battlePos[i] = uiPrefab.GetChildControl<Transform>(rolepath);
			rolepath += "Lbl_OpenLevel";
			UILabelEx openLevel = uiPrefab.GetChildControl<UILabelEx>(rolepath);
			openLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
		}
		//开始战斗
		beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");

		subUIPanels.Add(rewardsPanel);
		subUIPanels.Add(rolePanel);

		// EventDelegate.Set replaces any handlers already on these buttons, while Add above
		// appends to them.
		EventDelegate.Set(beginFight.onClick, EnterTheFight);
		EventDelegate.Set(sweepOnce.onClick, OnceSweeping);
		EventDelegate.Set(sweepRepeat.onClick, MultiSweeping);
		EventDelegate.Set(changeTeam.onClick, DefaultOpen.OpenNormalTeamWindow);
		EventDelegate.Set(buyFightTimes.onClick, BuyFightTimes);
	}
	#region Server Msg Received
	protected override void OnPreOpen()
	{
		// These registrations must mirror the ones removed in OnPreClose; every message except the
		// sweep result only triggers a re-read of level info.
		Singleton<ProtolHandler>.Instance.RegisterHandler(2, 6, OnRefreshLevelInfo, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnRefreshLevelInfo, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 2, OnRefreshLevelInfo, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 18, OnCleanSweeping, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 22, OnRefreshLevelInfo, false);
		WinMsg.RegisterMsg(WinMsgType.UpdateCardTeam,OnUpdateCardTeam);

		EventDelegate.Add(Launch.OnClickReturn, OnReturn);
		base.OnPreOpen();

		BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.LevelPrepare);
		// Runs after the handlers are registered, so the first draw uses currentLevel as set by
		// OpenLevelInfoWindow.
		RefreshLevelInfoWindow();
	}

	protected override void OnPreClose()
	{
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 6, OnRefreshLevelInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnRefreshLevelInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 2, OnRefreshLevelInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 18, OnCleanSweeping);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 22, OnRefreshLevelInfo);
		WinMsg.UnregisterMsg(WinMsgType.UpdateCardTeam,OnUpdateCardTeam);

		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
		base.OnPreClose();
	}

	protected override void OnClose()
	{
		base.OnClose();
		// Returns every pooled card view on close; the next open recreates them in
		// RefreshTeamInfo.
		for(int i = 0;i<4;i++)
		{
			if(battleTeam[i] != null)
			{
				battleTeam[i].SetCardGroupValue(null);
				Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
				battleTeam[i] = null;
			}
		}
	}
	#endregion

	//关卡信息
	protected void RefreshLevelInfoWindow()
	{
		RefreshLevelInfo();
		RefreshReward();
		RefreshTeamInfo();
	}

	private void RefreshLevelInfo()
	{
		levelName.text = currentLevel.GetName();
		if (levelName != null)
			levelName.MakePixelPerfect();
		
		//体力消耗
		strengthSpend.color = Singleton<PlayerInforMgr>.Instance.playerInfo.activity < currentLevel.Energy ? Color.red : Color.white;
		strengthSpend.text = currentLevel.Energy.ToString();

		//每日剩余可挑战次数
		AdventureType type = Singleton<LevelMgr>.Instance.GetLevelType(currentLevel);
		RefVIP vipInfo = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
		// Elite levels take their daily limit from the VIP table, and other levels from DayRepeat;
		// 0 means no limit.
		int maxTimes = type == AdventureType.Elite ? vipInfo.DailyEliteLevelRepeatLimit : currentLevel.DayRepeat;

		RefIcon.SetSprite(useElement, Singleton<GeneralDefine>.Instance.GetElementIcon(currentLevel.ElementType));

		int fightNumber = 0;
		LevelProgressInfo progress = Singleton<LevelMgr>.Instance.GetLevelProgress(currentLevel.LevelID);
		if(progress != null)
		{
			SetStar(progress.evaluate);
			// The buy-attempts button shows only when a limit exists and every attempt is used,
			// and in that case it replaces all sweep controls.
			buyFightTimes.gameObject.SetActive((maxTimes!= 0 && maxTimes == progress.attempts));
			fightNumber = progress.attempts;
			// Example: FreeSweepAmount 5 and SweepAmount 7 give max(0, -2) = 0 free sweeps left.
			freeSweep = Singleton<LevelMgr>.Instance.UnlimitedSweep ? -1 : Mathf.Max(0, Singleton<LevelMgr>.Instance.FreeSweepAmount - Singleton<LevelMgr>.Instance.SweepAmount);
			if (buyFightTimes.gameObject.activeSelf)
			{
				sweepOnce.gameObject.SetActive(false);
				sweepRepeat.gameObject.SetActive(false);
				buySweep.SetActive(false);
			}
			else
			{
				// Sweeping requires a three-star clear of the level.
				sweepOnce.gameObject.SetActive(progress.evaluate == 3);
				sweepRepeat.gameObject.SetActive(progress.evaluate == 3);
				buySweep.SetActive(freeSweep != -1 && progress.evaluate == 3);
			}
		}
		else
		{
			sweepOnce.gameObject.SetActive(false);
			sweepRepeat.gameObject.SetActive(false);
			buyFightTimes.gameObject.SetActive(false);
			buySweep.SetActive(false);
			SetStar(0);
		}

		// Example: a limit of 5 with 3 attempts gives 2 left; a limit of 0 gives 10, and the
		// counter is hidden.
		surplusFight = maxTimes == 0 ? 10 : maxTimes - fightNumber;

		// These are NGUI colour codes, red when no attempts remain; the closing "[-]" in the
		// format ends the colour.
		string color = surplusFight == 0 ? "[FF0000]" : "[FFFFFF]";
		
		surplusTimes.gameObject.SetActive(!(maxTimes == 0));
		surplusTimes.text = string.Format("{0}{1}[-]/{2}", color, surplusFight, maxTimes);

		sweepRepeat.isEnabled = surplusFight > 0;
		sweepOnce.isEnabled = surplusFight > 0;
		surplusSweep.text = string.Format(GameMessage.GetLang("$sweepsurplus"), surplusFight);

		color = freeSweep > 0 ? "[FFFFFF]" : "[FF0000]";
		// The label is empty when sweeping is unlimited; otherwise it shows the free count, red at
		// zero.
		surplusFreeSweep.text = freeSweep == -1 ? string.Empty : (string.Format(": {0}", freeSweep)).FormatColorString(color);

		//版本开关
		levelIntroduce.text = currentLevel.GetIntro();
		// The version switch runs last so it overrides every sweep visibility set above.
		if (!Singleton<VersionMgr>.Instance.openSweep)
		{
			sweepOnce.gameObject.SetActive(false);
			sweepRepeat.gameObject.SetActive(false);
			buySweep.SetActive(false);
		}
	}

	/// <summary>刷新关卡可能获得的战利品列表</summary>
	private void RefreshReward()
	{
		// Fills up to four mob slots, flagging the one whose card ID equals BossID, then clears
		// the unused slots.
		for (int i = 0; i < currentLevel.Monsters.Count && i < mobList.Count; i++)
		{
			int cardID = currentLevel.Monsters[i];
			mobList[i].SetGroupValue(RefCard.GetCardData(cardID), currentLevel.BossID == cardID);
		}
		for (int j = currentLevel.Monsters.Count; j < mobList.Count; j++)
		{
			mobList[j].SetGroupValue(null);
		}
		List<RewardStruct> rewards = RefReward.GetItemRewardList(currentLevel.Reward);
		for (int i = 0; i < rewards.Count; i++)
		{
			BagItemGroup group = null;
			// Clones the template only when the list is shorter than the reward count; the slot is
			// then read back from the list.
			if (i >= rewardUIList.Count)
			{
				group = new BagItemGroup();
				group.InitGroup(NGUITools.AddChild(rewardsGrid.gameObject, REWARDUI_TEMPLATE));
				rewardUIList.Add(group);
			}
			group = rewardUIList[i];
			group.parent.SetActive(true);
			group.SetData(rewards[i]);
			group.UseItemTips(UIWidget.Pivot.Center);
		}
		for (int i = rewards.Count; i < rewardUIList.Count; i++)
		{
			rewardUIList[i].parent.SetActive(false);
		}
		// Asks the table to relayout, which in turn triggers the scroll-view reset hooked in init.
		rewardsGrid.repositionNow = true;
	}


	void RefreshTeamInfo()
	{
		// count is the number of unlocked positions and is expected to be 0 to 4; later slots show
		// their open-level label instead.
		int count = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
		for (int i = 0; i != count; i++)
		{
			CardInfo info = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
			if (info != null)
			{
				if(battleTeam[i] == null)
				{
					battleTeam[i] = new UITeamCardGroup();
					battleTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePos[i].gameObject));
				}
				battleTeam[i].SetCardGroupValue(info);
				// Plays each member's affinity effect against the boss card's element.
				battleTeam[i].PlayAllelopathyEffect(RefCard.GetCardData(currentLevel.BossID).ElementID,this);
			}
			else
			{
				if(battleTeam[i] != null)
				{
					battleTeam[i].StopEffect();
					battleTeam[i].SetCardGroupValue(null);
					Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
					battleTeam[i] = null;
				}
			}
			Transform role = battlePos[i].Find("Lbl_OpenLevel");
			role.gameObject.SetActive(false);
		}

		// Positions past the unlocked count keep their open-level label visible.
		for (int i = count; i < 4; i++)
		{
			Transform role = battlePos[i].Find("Lbl_OpenLevel");
			role.gameObject.SetActive(true);
		}
	}


	/// <summary>
	/// Shows the first _evaluate stars and hides the rest; expects 0 to 3.
	/// </summary>
	protected void SetStar(int _evaluate)
	{
		for (int i = 0; i != _evaluate; i++)
		{
			starList[i].gameObject.SetActive(true);
		}
		for (int i = _evaluate; i != starList.Length; i++)
		{
			starList[i].gameObject.SetActive(false);
		}
	}

	protected void EnterTheFight()
	{
		// Checks run in order: energy, then attempts left, then either the hire window or a direct
		// fight request.
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, currentLevel.Energy)) return;

		if (surplusFight == 0)
		{
			BuyFightTimes();
			return;
		}
		if (Singleton<GeneralDefine>.Instance.OpenFriendLeader)
		{
			BaseWindowWrapper<CardTeamWindow>.instance.OpenHire(currentLevel.LevelID);
		}
		else
		{
			if (Singleton<ItemMgr>.Instance.CheckEquipLimit()) return;

			Singleton<CombatMgr>.Instance.Send_Fight(currentLevel.LevelID);
		}
	}

	protected void OnceSweeping()
	{
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, currentLevel.Energy)) return;
		if (!CheckSweepTimes(1)) return;
		if (Singleton<ItemMgr>.Instance.CheckEquipLimit()) return;

		Singleton<LevelMgr>.Instance.Send_CleanSweeping(currentLevel.LevelID, 1);
	}

	protected void MultiSweeping()
	{
		int vipLevel = 0;
		// Takes the VIP level of the first entry with CanCleanSweep in enumeration order; if none
		// has it, the last entry's level remains, or 0 when the table is empty.
		foreach(var each in Singleton<RefDataMgr>.Instance.vip.Values)
		{
			vipLevel = each.VIPLevel;
			if(each.CanCleanSweep)
				break;
		}
		if (!Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLevel(vipLevel)) return;
		// Needs energy for every remaining attempt: for example, 3 attempts at 6 energy cost 18.
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, surplusFight * currentLevel.Energy)) return;
		if (!CheckSweepTimes(surplusFight)) return;
		if (Singleton<ItemMgr>.Instance.CheckEquipLimit()) return;

		Singleton<LevelMgr>.Instance.Send_CleanSweeping(currentLevel.LevelID, surplusFight);
	}

	/// <summary> 购买扫荡次数 </summary>
	private void BuySweepTimes()
	{
		int amount = Singleton<LevelMgr>.Instance.SweepAmount;
		int free = Singleton<LevelMgr>.Instance.FreeSweepAmount;
		int buyTimes = Singleton<GeneralDefine>.Instance.OnceBuySweep;
		int times = Mathf.Max(0, amount - free);
		int endTimes = times + buyTimes;
		int price = 0;
		for (int i = times; i < endTimes; i++)
		{
			price += RefCrystalPrice.GetRefCrystalPrice(i).BuyLevelSweep;
		}

		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, price))return;

		BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
			GameMessage.GetLang("BuySweepTimeTip", price, buyTimes),
			()=>{
				Singleton<LevelMgr>.Instance.Send_BuySweepTimes(buyTimes);
			},
			UnityEngineExtends.DoNothing);
	}

	/// <summary> 校验扫荡次数是否足够 </summary>
	private bool CheckSweepTimes(int _count)
	{
		int amount = Singleton<LevelMgr>.Instance.SweepAmount;
		int free = Singleton<LevelMgr>.Instance.FreeSweepAmount;

		if (amount + _count > free && freeSweep >= 0)
		{
			int times = Mathf.Max(0, amount - free);
			// Example: amount 4, free 5 and a count of 3 give times 0 and endTimes 2, so the
			// prices at indexes 0 and 1 are charged.
			int endTimes = amount + _count - free;
			int price = 0;
			for (int i = times; i < endTimes; i++)
			{
				price += RefCrystalPrice.GetRefCrystalPrice(i).BuyLevelSweep;
			}
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
				GameMessage.GetLang("UseCrystalToSweep", price),
				() =>{
					ConfirmUseCrystal(price, _count);
				},
				UnityEngineExtends.DoNothing);
			return false;
		}

		return true;
	}

	/// <summary>
	/// Runs from the prompt's confirm callback; only crystals are re-checked here, not energy or
	/// equipment limits.
	/// </summary>
	private void ConfirmUseCrystal(int _price, int _count)
	{
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, _price)) return;
			Singleton<LevelMgr>.Instance.Send_CleanSweeping(currentLevel.LevelID, _count);
	}

	//购买挑战次数
	protected void BuyFightTimes()
	{
		RefVIP vipRef = Singleton<PlayerInforMgr>.Instance.GetVipInfo();

		LevelProgressInfo progress = Singleton<LevelMgr>.Instance.GetLevelProgress(currentLevel.LevelID);
		// Each reset is counted against the VIP daily limit, and the message depends on whether a
		// higher VIP level could raise that limit.
		if (progress.resetCount >= vipRef.DailyEliteLevelResetRepeatLimit)
		{
			if(vipRef.IsMaxLv || !Singleton<VersionMgr>.Instance.openVipView)
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("BuySweepTimes_CanntBuy"));
			else
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("BuySweepTimes_ToUpgradeVipLv"));
			return;
		}
		//check
		if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, RefCrystalPrice.GetRefCrystalPrice(progress.resetCount).BuyEliteLevelChallengeCost)) return;
		BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
			GameMessage.GetLang("BuySweepTimes_CanBuy",RefCrystalPrice.GetRefCrystalPrice(progress.resetCount).BuyEliteLevelChallengeCost, progress.resetCount),
			() =>
			{
				Singleton<LevelMgr>.Instance.ResetLevelChallengeCount(currentLevel.LevelID);
			},
			UnityEngineExtends.DoNothing);
	}


	/// <summary>
	/// The packet body is ignored; any registered message just redraws the level section.
	/// </summary>
	void OnRefreshLevelInfo(NetworkPacket _msg)
	{
		RefreshLevelInfo();
	}

	void OnCleanSweeping(NetworkPacket _msg)
	{
		c2g.S_CleanSweeping.data pak = _msg.GetPacketData<c2g.S_CleanSweeping.data>();
		// Only a successful result shows a tip and the result window; a failure does nothing here.
		if (pak.sucess)
		{
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("ReapSuccess"));
			BaseWindowWrapper<SweepResultWindow>.instance.ViewSweepResult(pak);
		}
	}

	/// <summary>
	/// Stores the level first, since the open triggers OnPreOpen, which reads it; the resource bar
	/// is opened alongside.
	/// </summary>
	public void OpenLevelInfoWindow(RefLevel _level)
	{
		currentLevel = _level;
		WindowManager.Instance.OpenAndRecordAllOpen<LevelInfoWindow>(this,BaseWindowWrapper<PlayerResourceBarWindow>.instance);
	}


	/// <summary>
	/// Only swaps currentLevel and leaves the UI unchanged; a next ID of 0 or a failed lookup keeps
	/// the current level.
	/// </summary>
	public void SetToNextLevel()
	{
		int nextLevelID = Singleton<LevelMgr>.Instance.GetNextLevelId(currentLevel.LevelID, currentLevel.LevelType);

		if (nextLevelID != 0)
		{
			RefLevel refLevel = RefLevel.GetRefLevel(nextLevelID);
			if (refLevel != null)
				currentLevel = refLevel;
		}
	}


	/// <summary>
	/// A team change redraws only the team slots.
	/// </summary>
	void OnUpdateCardTeam(params object[] _objs)
	{
		RefreshTeamInfo();
	}
}
