/*
 * Drives one task row in the mission list. InitGroup binds the row's labels, icon, buttons and
 * reward table, and SetData runs on each refresh to fill them from a Task and choose a layout by
 * its state. The Go button goes through OnGoto to the window that matches the task type. The Get
 * button sends a prize pickup request through OnGetPrize and sets bGetRwdButtonClicked. SetData,
 * SetActive and DispearGroup all share that flag: while it is set, hiding is ignored, so when a
 * later refresh reports the task as received, the row plays a disappear tween before it hides and
 * the flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskUIGroup : UIGroup
{
    /// <summary>
    /// Reward item widgets keyed by int. The dictionary is passed by ref to
    /// TaskRewardUtilty.SetTaskRewardData on every SetData, so the same one persists across
    /// refreshes of this row.
    /// </summary>
    Dictionary<int, ItemGroup> rewards = new Dictionary<int, ItemGroup>();
    private UILabelEx lbl_Name;
    private UISprite spt_Icon;
    private UILabelEx lbl_Content;
    private UILabelEx lbl_Now;
    private UIButtonEx btn_Go;
    public UIButtonEx btn_Get;
    public UILabel lbl_GetBtn_Text;
    private UILabel tasklabel;

	//通过点击领取奖励按钮后，该任务将会消失，这时需要显示特效
	private int curPrizeID;
	private UITable rewardContainer;
	private bool bGetRwdButtonClicked = false;  //是否有意点击了领取按钮

    /// <summary>
    /// Groups the init.
    /// </summary>
    /// <param name="_parent">Parent.</param>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        //Name
        lbl_Name = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Name");

        //Icon
        spt_Icon = _parent.GetChildControl<UISprite>("Prefab_Mission/Spt_Icon");

        //Info
        lbl_Content = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Content");

        lbl_Now = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Lbl_Now");

        //Go
        btn_Go = _parent.GetChildControl<UIButtonEx>("Prefab_Mission/Btn_Go");

        //Get
        btn_Get = _parent.GetChildControl<UIButtonEx>("Prefab_Mission/Btn_Get");

        //Get Text
        lbl_GetBtn_Text = _parent.GetChildControl<UILabelEx>("Prefab_Mission/Btn_Get/Lbl_Content");
        tasklabel = _parent.GetChildControl<UILabel>("Prefab_Mission/Lbl_NoTime");
        
        // Both buttons start hidden; SetData decides which one to show for the task's state.
        btn_Go.gameObject.SetActive(false);
        btn_Get.gameObject.SetActive(false);
        // Share mode is reset here; only the FacebookShare case in OnGoto turns it on.
        MissionAndAchieveWindow.instance.SetTaskShare(false);

		/// 奖励容器
		rewardContainer = _parent.GetChildControl<UITable>("Prefab_Mission/Reward");

        parent.SetActive(true);
    }

    //领取按钮事件
    private void OnGetPrize(int taskID)
    {
        // The flag is set right after the request goes out. A later SetData that reports Recieved
        // then plays DispearGroup instead of hiding the row at once.
        TaskMgr.Instance.Send_C0248_PickUpTaskPrize(taskID);
		bGetRwdButtonClicked = true;
    }

    //前往按钮事件
    private void OnGoto(int taskID)
    {

       
        TaskMgr _mgr = TaskMgr.Instance;
        Task _task = null;
        // An unknown ID only logs an error and returns, so the click does nothing.
        if (!_mgr.tasks.TryGetValue(taskID, out _task))
        {
            Debug.LogError("OnGoto notexist taskID:" + taskID);
            return;
        }
        // The task type from the reference data selects the destination. PickUpActivity, and any
        // type not listed below, opens nothing.
        TaskInfo _type = _task.refData.TaskName;
        switch (_type)
        {
            case TaskInfo.CompleteNormalLevel:
                DefaultOpen.OpenRiskLevelWindow(AdventureType.Normal);
                break;
            case TaskInfo.CompleteEliteLevel:
                DefaultOpen.OpenRiskLevelWindow(AdventureType.Elite);
                break;
            case TaskInfo.TryArena:
                DefaultOpen.OpenPvpWindow();
                break;
            case TaskInfo.TryAugury:
                DefaultOpen.OpenDivinationWindow();
                break;
            case TaskInfo.HelpToKillBoss:
                int  bosslevelCount= BossLevelMgr.Instance.BossCount;
                // With no boss levels available, a message is shown and the plain adventure window
                // opens instead.
                if (bosslevelCount>0)
                    DefaultOpen.OpenBossLevelWindow();
                else
                {

                    GameMessage.ShowMessage("Bossleaeve");
                    DefaultOpen.OpenRiskLevelWindow();
                }
                break;
            case TaskInfo.PickUpActivity:
                break;
            case TaskInfo.TryWorldBoss:
                DefaultOpen.OpenWorldBossWindow();
                break;
            case TaskInfo.CompleteEndlessLevel:
                DefaultOpen.OpenClimbTowerWindow();
                break;
            case TaskInfo.CompleteTestLevel:
                DefaultOpen.OpenTrialWindow();
                break;
            case TaskInfo.ReinforceEquipment:
                DefaultOpen.OpenEquipWindow();
                break;
            case TaskInfo.MonthCardCrystal:
                DefaultOpen.OpenRechargeWindow();
                break;
            case TaskInfo.PermanentCardCrystal:
                DefaultOpen.OpenRechargeWindow();
                break;
            case TaskInfo.TryGoldTree:
                PlayerResourceBarWindow.instance.OpenGoldTreeWindow();
                break;
            case TaskInfo.BuyGold:
                BuyGoldWindow.Open();
                break;
            case TaskInfo.DustConsumption:
                DefaultOpen.OpenUpgradeWindow();
                break;
            case TaskInfo.TalentUpgrade:
                DefaultOpen.OpenHeroWindow(CardDetailType.Hero);
                break;
            case TaskInfo.TjarenaWin:
                DefaultOpen.OpenSkyArenaWindow();
                break;
            case TaskInfo.ElementWin:
                DefaultOpen.OpenElementLevel();
                break;
            case TaskInfo.BuyingTime:
                DefaultOpen.OpenMarketShopWindow( MarketTab.Gold);
                break;
            case TaskInfo.FacebookShare:
	            ThirdPlatformMgr.Instance.getSDKConfig("15_7_3");
                MissionAndAchieveWindow.instance.SetTaskShare(true);
                break;
            case TaskInfo.FacebookGift:

                //如果玩家绑定了Facebook，则弹窗说他通关的体力赠送给Facebook的朋友；
                //否则，弹窗提示他，他可以绑定Facebook, 通关的体力赠送给他的Facebook好友
                if (PlayerInforMgr.Instance.facebookBindInfo == null)
                {
	                string tiptext = string.Empty;
	                if (PlayerInforMgr.Instance.isFacebookBindAndUnLogin)
	                {
		                tiptext = "LoginFacebookNotice";
	                }
	                else
	                {
		                tiptext = "BindFacebookNotice";
	                }
	                SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang(tiptext), ()=>
	                {
						ThirdPlatformMgr.Instance.getSDKConfig("15_4");
	                }, SystemPromptWindow.instance.DoClose);
                }
                else
                {
					// Bound but not logged in: show the login notice and return from OnGoto before
					// the friend window is touched.
					if (PlayerInforMgr.Instance.isFacebookBindAndUnLogin)
					{
						SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("LoginFacebookNotice"));
						return;
					}
					// typeInShow is set before DoOpen, so the window already has its give-strength
					// mode when it opens.
					ENShareFriendWindow.instance.typeInShow = FBWInShowType.GiveStrength;
					ENShareFriendWindow.instance.DoOpen();
                } 
                break;
        }
    }

    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name="data">Data.</param>
    public void SetData(Task data)
    {
        lbl_Name.text = data.refData.GetCompleteTitle();
        lbl_Content.text = data.GetDescription();
        lbl_Now.text = data.GetProcess();
        RefIcon.SetSprite(spt_Icon, data.refData.Icon);

        // The row is reused across refreshes. Every call therefore first hides all optional parts
        // and restores the Get text and the 60 font size, then shows only what the current state
        // needs.
        lbl_Now.gameObject.SetActive(false);
        btn_Go.gameObject.SetActive(false);
        btn_Get.gameObject.SetActive(false);
        tasklabel.gameObject.SetActive(false);
        lbl_GetBtn_Text.text =  GameMessage.GetLang("$Win_MissionAndAchieve_Get");
        lbl_Now.fontSize = 60;       

        // _sortIndex is 1 by default and 0 for a reward that can be picked up or was just clicked.
        // It becomes the first part of the object name below.
        long _sortIndex = 1;
        switch (data.GetState())
        {
            case TaskStateType.Recieved:
                // Month card and permanent card tasks stay visible after receiving. They show a
                // disabled Get button with the done text and a smaller, 40-size status line.
                if (data.refData.TaskName == TaskInfo.PermanentCardCrystal)
                {
                    lbl_Now.gameObject.SetActive(true);
                    lbl_Now.fontSize = 40;
                    lbl_Now.text = GameMessage.GetLang("forever");
                    btn_Get.gameObject.SetActive(true);
                    btn_Get.isEnabled = false;
                    lbl_GetBtn_Text.text =  GameMessage.GetLang("GetDone");//"已领取";
                }
                else if (data.refData.TaskName == TaskInfo.MonthCardCrystal)
                {
                    lbl_Now.gameObject.SetActive(true);
                    lbl_Now.text = string.Format(GameMessage.GetLang("LeftDays"),
                        ShopBuyCrystalMgr.Instance.GetGeneralCardRemainDays());
                    lbl_Now.fontSize = 40;
                    btn_Get.gameObject.SetActive(true);
                    btn_Get.isEnabled = false;
                    lbl_GetBtn_Text.text = GameMessage.GetLang("GetDone"); //"已领取";
                }
                else if (!bGetRwdButtonClicked)   //如果奖励已经领取但任务进度还未刷新，继续显示任务，否则隐藏
                {
                    // SetActive(false) takes effect here because the flag is false on this branch.
                    this.SetActive(false);
                }
				else //如果领取完了，播放消失效果
				{
					CoDelegator.Coroutine(DispearGroup(this.parent));
				}

                break;
            case TaskStateType.Reach:
                btn_Get.gameObject.SetActive(true);
                btn_Get.isEnabled = true;

                // EventDelegate.Set replaces earlier handlers, so a reused row never stacks
                // clicks; the lambda captures this call's task.
                EventDelegate.Set(btn_Get.onClick, ()=>
                {
                    OnGetPrize(data.refData.ID);
                });
                _sortIndex = 0;
                break;
            case TaskStateType.UnReach:
                if (data.IsGiverPowerTask())
                {
                    tasklabel.gameObject.SetActive(true);
                    tasklabel.text = GameMessage.GetLang("NoTime");
                }
                else
                {
                    lbl_Now.gameObject.SetActive(true);
                    btn_Go.gameObject.SetActive(true);
                    _sortIndex = 1;
                    EventDelegate.Set(btn_Go.onClick, ()=>
                    {
                        OnGoto(data.refData.ID);
                    });
                }
                break;
        }

        // A row whose reward was just clicked keeps index 0, even though its state is now
        // Recieved.
        if(bGetRwdButtonClicked)
        {
            _sortIndex = 0;
        }

		// For example, index 0 and SortID 42 give "0_0000000042". Padding to ten digits makes text
		// order match numeric order within each index.
		parent.name = string.Format("{0}_{1:D10}", _sortIndex, data.refData.SortID);

		this.curPrizeID = data.refData.PrizeID;
		// Reward widgets are set for every state, including rows that were just hidden above.
		TaskRewardUtilty.SetTaskRewardData(rewardContainer, this.curPrizeID, ref rewards, false);

        //如果超过条件
        if (!data.CheckShowCondition())
        {
            this.SetActive(false);
        }
    }
    public void SetActive(bool isActive)
    {
        // While a pickup is pending, hide requests are dropped so DispearGroup can finish its
        // tween. Showing is never blocked.
        if(bGetRwdButtonClicked && !isActive)
        {
            return;
        }
        parent.SetActive(isActive);
    }

	/// <summary>
	/// Runs through CoDelegator after a clicked reward is received. It shows the Get button again,
	/// resets the row's tween, waits one frame, then plays the tween. When the tween finishes, it
	/// resets the tween, asks the parent UITable to reposition, clears the flag and hides the row.
	/// The flag must be cleared before SetActive(false), or the hide would be dropped.
	/// </summary>
	IEnumerator DispearGroup(GameObject _itemGO)
	{
		btn_Get.gameObject.SetActive(true);
		if(null == _itemGO)
		{
			yield break;
		}
		
		_itemGO.ResetTween(true);
		yield return null;
		_itemGO.BeginTween(true, true);

		_itemGO.TweenFinishAction(true, ()=>{
			
			_itemGO.ResetTween(true);

			UITable _itemGOPanel = _itemGO.transform.parent.GetComponent<UITable>();
			if(null != _itemGOPanel)
			{
				_itemGOPanel.repositionNow = true;
			}

			bGetRwdButtonClicked = false;
			this.SetActive(false);
		});
	}
}
