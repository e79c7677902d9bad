/*
 * Shows the preparation screen for an element level, with level text, energy cost, remaining
 * attempts, monsters, card-chip rewards and the four team slots. OpenElementPrepareWindow stores
 * the element level and its level data, then opens this window together with the resource bar.
 * OnPreOpen registers network and message handlers and fills every section, and each handler later
 * refreshes only the section it affects. OnPreClose unregisters the same handlers, and OnClose
 * returns the team cards to the card pool. EnterTheFight checks attempts, currency, equipment and
 * team size before it asks the level manager to enter the level.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElementWindow : BaseWindowWrapper<ElementWindow>
{
    GameObject REWARDUI_TEMPLATE;

    UILabelEx levelName;
    UILabelEx levelIntroduce;
    UISprite useElement;
    UILabelEx strengthSpend;
    UILabelEx lblLeftTime;
    Color origColor;
    UIButton btnRuleWnd;
    UIButton changeTeam;

    UIPanel rolePanel;
    UIPanel rewardsPanel;
    UITable rewardsGrid;
    UIScrollView rewardsScrollView;
    public UIButton beginFight;
    /// <summary>
    /// Four fixed slots, indexed 0 to 3, for team positions, placed cards and monsters; the null
    /// entries are filled during init or on demand.
    /// </summary>
    List<Transform> battlePos = new List<Transform>() { null, null, null, null };
    List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>() { null, null, null, null };
    List<UIMobGroup> mobList = new List<UIMobGroup>() { null, null, null, null };

    List<RewardItemGroup> rewardUIList = new List<RewardItemGroup>();
    /// <summary>
    /// Both are set in OpenElementPrepareWindow and read by every refresh, so the window depends on
    /// that call before it opens.
    /// </summary>
    RefLevel currentLevel = null;
    RefElementLevel curElementLevel;
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rewardUIList.Clear();
        levelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        btnRuleWnd = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        btnRuleWnd.onClick.Set(ElementRuleWindow.Open);
        levelIntroduce = uiPrefab.GetChildControl<UILabelEx>("Lbl_Explain");
        strengthSpend = uiPrefab.GetChildControl<UILabelEx>("Lbl_PowerNum");
        useElement = uiPrefab.GetChildControl<UISprite>("Monster/Spt_Element");
        var tri = useElement.GetComponent<UIEventTrigger>();
        tri.onClick.Set(ElementExplainWindow.Open);

        lblLeftTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_HowMany");
        // The label's original color is kept so that RefreshLeftTimes can restore it after it
        // showed red for zero attempts.
        origColor = lblLeftTime.color;

        changeTeam = uiPrefab.GetChildControl<UIButton>("Btn_Replace");

        for (int i = 0; i != mobList.Count; ++i)
        {
            mobList[i] = new UIMobGroup();
            string path = string.Format("Monster/MobList/UISpr_Mob_{0}", i);
            mobList[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
        }
        REWARDUI_TEMPLATE = uiPrefab.GetChildControl<Transform>("Reward/UISpr_Reward_Template").gameObject;
        REWARDUI_TEMPLATE.SetActive(false);
        rewardsPanel = uiPrefab.GetChildControl<UIPanel>("Reward/UISv_RewardList/Panel");
        rewardsGrid = rewardsPanel.gameObject.GetComponentInChildrenFast<UITable>();
        rewardsScrollView = rewardsPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (rewardsGrid != null)
        {
            rewardsGrid.sorting = UITable.Sorting.Alphabetic;
            rewardsGrid.onReposition = rewardsScrollView.ResetPosition;
        }

        rolePanel = uiPrefab.GetChildControl<UIPanel>("RoleList");

        for (int i = 0; i < battleTeam.Count; ++i)
        {
            string path = string.Format("RoleList/UISpr_Role_{0}/", i);
            battlePos[i] = uiPrefab.GetChildControl<Transform>(path);

            path = string.Format("RoleList/UISpr_Role_{0}/Lbl_OpenLevel", i);
            UILabelEx label = uiPrefab.GetChildControl<UILabelEx>(path);
            // Each slot's label shows the level at which team position i+1 opens.
            label.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");

        // The reward and role panels are added to the base window's subUIPanels list.
        subUIPanels.Add(rewardsPanel);
        subUIPanels.Add(rolePanel);


        beginFight.onClick.Set(EnterTheFight);
        changeTeam.onClick.Set(DefaultOpen.OpenNormalTeamWindow);
    }

    protected override void OnPreOpen()
    {
        // Each registration here has a matching unregister with the same codes in OnPreClose.
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 96, S0560_QueryElemLevelInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 6, OnPlayerActivityChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult);

        WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, OnUpdateActivityIcon);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        base.OnPreOpen();
        // Switches the resource bar to the element-preparation view before the sections are
        // filled.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.ElementPrepare);
        RefreshLevelInfoWindow();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 96, S0560_QueryElemLevelInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 6, OnPlayerActivityChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, OnUpdateActivityIcon);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears all four slots, giving each card still shown back to the pool so that the next
        // open requests fresh ones.
        for (int i = 0; i < 4; ++i)
        {
            if (battleTeam[i] != null)
            {
                battleTeam[i].StopEffect();
                battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                battleTeam[i] = null;
            }
        }
    }

    protected void RefreshLevelInfoWindow()
    {
        RefreshLevelInfo();
        RefreshMobAndReward();
        RefreshTeamInfo();
    }

    void RefreshLevelInfo()
    {
        levelName.text = currentLevel.GetName();

        int cost = Singleton<ElementLevelMgr>.Instance.ActivityCost;
        // Cost text turns red when current activity is below the cost, for example activity 5
        // against a cost of 6.
        strengthSpend.color = (Singleton<PlayerInforMgr>.Instance.playerInfo.activity < cost) ? Color.red : Color.white;
        strengthSpend.text = cost.ToString();
        RefIcon.SetSprite(useElement, Singleton<GeneralDefine>.Instance.GetElementIcon(currentLevel.ElementType));
        levelIntroduce.text = currentLevel.GetIntro();

        RefreshLeftTimes();
    }

    void RefreshLeftTimes()
    {
        int leftTime = Singleton<ElementLevelMgr>.Instance.GetLeftCount(curElementLevel.Element);
        lblLeftTime.text = leftTime.ToString();
        // Red marks zero attempts left; any other count uses the original color.
        lblLeftTime.color = leftTime == 0 ? Color.red : origColor;
    }

    private void RefreshMobAndReward()
    {
        // Fills slots until either the monster list or the four slots run out, and marks the slot
        // whose id equals BossID.
        for (int i = 0; i != currentLevel.Monsters.Count && i != mobList.Count; ++i)
        {
            int id = currentLevel.Monsters[i];
            mobList[i].SetGroupValue(RefCard.GetCardData(id), currentLevel.BossID == id);
        }

        // With two monsters, slots 2 and 3 are cleared by passing null.
        for (int i = currentLevel.Monsters.Count; i < mobList.Count; ++i)
        {
            mobList[i].SetGroupValue(null, false);
        }

        List<RewardStruct> rsList = Singleton<ElementLevelMgr>.Instance.GetCardChipRewardList(curElementLevel);
        for (int i = 0; i < rsList.Count; i++)
        {
            RewardItemGroup itemGroup = null;

            // Pooled reward rows: a row is cloned from the hidden template only when the pool is
            // short, and then the row is read back from the list for both new and reused rows.
            if (i >= rewardUIList.Count)
            {
                itemGroup = new RewardItemGroup();
                itemGroup.InitGroup(NGUITools.AddChild(rewardsGrid.gameObject, REWARDUI_TEMPLATE));
                rewardUIList.Add(itemGroup);
            }

            itemGroup = rewardUIList[i];
            itemGroup.parent.SetActive(true);
            itemGroup.SetData(rsList[i]);
            // Card-chip rewards are shown with an empty count text.
            itemGroup.SetCount(string.Empty);
            itemGroup.UseItemTips();
        }

        // Rows beyond the current reward count are hidden rather than destroyed.
        for (int i = rsList.Count; i < rewardUIList.Count; ++i)
        {
            rewardUIList[i].parent.SetActive(false);
        }

        rewardsGrid.repositionNow = true;
    }

    private void RefreshTeamInfo()
    {
        // Only the first total slots can hold a card; the loop indexes the four-slot lists, so
        // total is expected to be at most four.
        int total = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        for (int i = 0; i != total; ++i)
        {
            CardInfo card = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
            if (card != null)
            {
                if (battleTeam[i] == null)
                {
                    battleTeam[i] = new UITeamCardGroup();
                    // A pooled card object is placed under the slot's position transform the first
                    // time that slot gets a card.
                    battleTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePos[i].gameObject, true));
                }
                battleTeam[i].SetCardGroupValue(card);
                // Plays an effect on the card that depends on the current level's element.
                battleTeam[i].PlayAllelopathyEffect(curElementLevel.Element, this);
            }
            else
            {
                // An empty slot that still holds a card has its effect stopped, its value cleared
                // and its object returned to the pool.
                if (battleTeam[i] != null)
                {
                    battleTeam[i].StopEffect();
                    battleTeam[i].SetCardGroupValue(null);
                    Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                    battleTeam[i] = null;
                }
            }

            // Unlocked slots hide the open-level label, and the loop below shows it for the locked
            // slots: with total 2, slots 2 and 3 show it.
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        for (int i = total; i < 4; ++i)
        {
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    protected void EnterTheFight()
    {
        if (curElementLevel == null)
        {
            Debug.LogError("curElementLevel == null");
            return;
        }

        // Checks run in order: attempts left, activity currency, equipment limit, then team size.
        // Any failed check stops the attempt before a request is sent.
        int leftTime = Singleton<ElementLevelMgr>.Instance.GetLeftCount(curElementLevel.Element);
        if (leftTime == 0)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TodayNoChance"));
            return;
        }

        if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, Singleton<ElementLevelMgr>.Instance.ActivityCost))
        {
            return;
        }

        // A true result from CheckEquipLimit stops entry.
        if (Singleton<ItemMgr>.Instance.CheckEquipLimit())
        {
            return;
        }

        // A team that is not full asks for confirmation first: Cancel does nothing and Accept
        // sends the enter request.
        if (Singleton<CardTeamMgr>.Instance.normalTeam.CheckBattleNotFull())
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringNotFull"),
                (GameMessage.GetLang("Cancel")),
                GameMessage.GetLang("Accept"),
                UnityEngineExtends.DoNothing,
                () =>
                {
                    Singleton<ElementLevelMgr>.Instance.Send_C0561_EnterElemLevel(curElementLevel.ID);
                });
        }
        else
        {
            Singleton<ElementLevelMgr>.Instance.Send_C0561_EnterElemLevel(curElementLevel.ID);
        }
    }

    private void S0560_QueryElemLevelInfo(RenreVio.NetworkPacket _packet)
    {
        c2g.S_QueryElemLevelInfo.data data = _packet.GetPacketData<c2g.S_QueryElemLevelInfo.data>();
        // A reply for a group other than the manager's current group closes this window.
        if (Singleton<ElementLevelMgr>.Instance.groupID != data.group)
        {
            BaseWindowWrapper<ElementWindow>.Close();
        }
    }

    void OnPlayerActivityChange(RenreVio.NetworkPacket _msg)
    {
        // An activity change only affects cost color and attempt count, so only the level info is
        // refreshed.
        RefreshLevelInfo();
    }

    void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
    {
        // Card info results refresh only the team slots.
        RefreshTeamInfo();
    }

    public void OpenElementPrepareWindow(RefElementLevel _refElementLevel)
    {
        curElementLevel = _refElementLevel;
        currentLevel = RefLevel.GetRefLevel(_refElementLevel.LevelID);
        // The window is opened together with the resource bar instance.
        WindowManager.Instance.OpenAndRecordAllOpen<ElementWindow>(new BaseWindow[] { this, BaseWindowWrapper<PlayerResourceBarWindow>.instance });
    }

    void OnDailyChalengeCountUpdate(object[] _objs)
    {
        // The first argument carries the refresh value type; attempts are redrawn only when it
        // concerns element challenges.
        DailyRefresh_ValueType type = (DailyRefresh_ValueType)_objs[0];
        if (Singleton<DailyRefreshValueMgr>.Instance.CheckElementChallengeValue(type))
        {
            RefreshLeftTimes();
        }
    }

    void OnUpdateActivityIcon(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpdateActivityIcon.data packet = _msg.GetPacketData<c2g.S_UpdateActivityIcon.data>();
        RefActivity refActivity = RefActivity.GetRef(packet.activity);
        // Unknown activity ids are ignored; only DoubleChallenge activities cause the attempt
        // count to be redrawn.
        if (null == refActivity)
        {
            return;
        }

        if (refActivity.Type == ActivityType.DoubleChallenge)
        {
            RefreshLeftTimes();
        }
    }
}
