/*
 * Drives the guild mine screen: a row of up to five mine entries, a detail pane for the selected
 * mine, a search pane for finding a new mine, and a plunder button. OnPreOpen registers packet
 * handlers and asks GuildTDMgr for fresh data. Successful responses, the mine-done event and the
 * end of the search animation all call RefreshWnd, which rebuilds the entry list from the manager
 * and reselects a mine. Selection goes through the ViewMine setter, which redraws the detail pane
 * for either an opened mine or the search entry. Buttons that send requests stay disabled until
 * their response handler re-enables them; the nested MineGroup and MinePointGroup classes hold one
 * list entry and one of the three defence points.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using core;
using c2g;
using RenreVio;

public class TDInfoWindow : BaseWindowWrapper<TDInfoWindow>
{
    /// <summary>
    /// Effect names handed to UINormalEffect and UIWidgetEffect by PlayerEffect and
    /// RefreshOpenedMineDetail.
    /// </summary>
    public string SearchEffect_Cloud_1 = "UI_Cloud_1";
    public string SearchEffect_Cloud_2 = "UI_Cloud_2";
    public string SearchEffect_Cloud_3 = "UI_Cloud_3";
    public string SearchEffect_NewMine_1 = "UI_Mine_1";
    public string SearchEffect_NewMine_2 = "UI_Mine_2";
    public string MineReward_Gold = "UI_Gold";
    public string MineReward_ExpDust = "UI_ExperienceDust_1";
    /// <summary>
    /// Anchors for the two stages of the search animation played in PlayerEffect.
    /// </summary>
    private GameObject searchEffectGo;
    private GameObject searchEffectGo_2;
    private ResourceUIButton tdActivity;
    private UIButtonEx btnRule;
    private UIButtonEx btnRecord;
    private UISprite sptRecordFlag;
    private UIButtonEx btnFight;
    private UIButton btnPreMine;
    private UIButton btnNextMine;
    private UILabelEx lblTitle;
    private UILabelEx lblLeftTime;
    private UILabelEx lblRwdCount;
    private UISprite sptRwdType;

    private UIGrid mineGrid;
    /// <summary>
    /// Fixed slots: five list entries and three defence points, bound to prefab children in
    /// OnInitUIControlLogic. RefreshWnd indexes mineGroupList by list position, so the shown list
    /// has to fit in five entries.
    /// </summary>
    private MineGroup[] mineGroupList = new MineGroup[5];
    private MinePointGroup[] pointGroupList = new MinePointGroup[3];
    /// <summary>
    /// Sorted copy of the manager's mines, with the search entry appended at the end when another
    /// mine may be opened; the prev/next arrows and their visibility index into this list.
    /// </summary>
    private List<TDMineInfo> mineInfoList = new List<TDMineInfo>();

    private GameObject outputParent;
    private GameObject detailParent;
    private GameObject mineListParent;
    private GameObject searchParent;

    private UILabelEx lblSearchCost;
    private UIButtonEx btnSearch;

    private UILabelEx lblSMIncome;
    private UISprite sptSMType;
    private UILabelEx lblSMTime;
    private UILabelEx lblSearchMineName;

    private UIButtonEx btnGet;
    private UISprite sptRewardIcon;

    private UIButtonEx btnSteal;
    private UILabelEx lblStealCost;
    private UISprite sptStealFreeTag;

    private UILabelEx lblIncomeHour;
    private UISprite sptIncomeHourIcon;

    private UILabelEx lblContinue;

    private GameObject ifNoSearch;
    /// <summary>
    /// The mine in the detail pane; assign it through ViewMine so the detail pane and the entry
    /// selection stay in step.
    /// </summary>
    private TDMineInfo viewMine;

    /// <summary>
    /// Write-only. Assigning a value stops the reward effect on the get button, redraws the detail
    /// pane and checks the matching list entry. Assigning null only stores it: RefreshMineDetail
    /// returns early and no entry is selected.
    /// </summary>
    public TDMineInfo ViewMine
    {
        set
        {
            viewMine = value;
            StopEffect();
            RefreshMineDetail();
            if (viewMine != null)
            {
                MineGroup group = GetMineGroup(viewMine.mineId);
                if (group != null)
                {
                    group.OnSelected(true);
                }
            }
        }
    }

    /// <summary>
    /// Binds every control by its path in the prefab and wires the click handlers once, then hides
    /// the labels through Clear.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        lblTitle = uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelName");
        btnRule = uiPrefab.GetChildControl<UIButtonEx>("Btn_Rule");

        lblRwdCount = uiPrefab.GetChildControl<UILabelEx>("Container_State/Lbl_Reward");
        sptRwdType = uiPrefab.GetChildControl<UISprite>("Container_State/Lbl_Reward/Spt_Icon");

        lblIncomeHour = uiPrefab.gameObject.GetChildControl<UILabelEx>("Container_State/Lbl_RewardHour");
        sptIncomeHourIcon = uiPrefab.gameObject.GetChildControl<UISprite>("Container_State/Lbl_RewardHour/Spt_Icon");

        lblLeftTime = uiPrefab.GetChildControl<UILabelEx>("Container_State/Lbl_ClearTime");
        btnRecord = uiPrefab.GetChildControl<UIButtonEx>("MineInfo/Btn_Record");
        sptRecordFlag = uiPrefab.GetChildControl<UISprite>("MineInfo/Btn_Record/Spt_Flag");
        btnFight = uiPrefab.GetChildControl<UIButtonEx>("MineInfo/Btn_Fight");
        btnPreMine = uiPrefab.gameObject.GetChildControl<UIButton>("MineInfo/Btn_Left");
        btnNextMine = uiPrefab.gameObject.GetChildControl<UIButton>("MineInfo/Btn_Right");

        btnSteal = uiPrefab.gameObject.GetChildControl<UIButtonEx>("MineInfo/Btn_Steal");
        lblStealCost = uiPrefab.gameObject.GetChildControl<UILabelEx>("MineInfo/Btn_Steal/Lbl_Cost");
        sptStealFreeTag = uiPrefab.gameObject.GetChildControl<UISprite>("MineInfo/Btn_Steal/Spt_Continue");
        lblContinue = uiPrefab.gameObject.GetChildControl<UILabelEx>("MineInfo/Btn_Steal/Lbl_Continue");

        lblSearchCost = uiPrefab.gameObject.GetChildControl<UILabelEx>("Find/Lbl_Cost");
        btnSearch = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Find/Btn_Find");
        lblSMIncome = uiPrefab.gameObject.GetChildControl<UILabelEx>("Find/Lbl_Resource");
        sptSMType = uiPrefab.gameObject.GetChildControl<UISprite>("Find/Lbl_Resource/Spt_Icon");
        lblSMTime = uiPrefab.gameObject.GetChildControl<UILabelEx>("Find/Lbl_Time");
        lblSearchMineName = uiPrefab.gameObject.GetChildControl<UILabelEx>("Find/Lbl_LevelName");

        EventDelegate.Set(btnRule.onClick, delegate { BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.TD); });
        EventDelegate.Set(btnPreMine.onClick, OnViewPreMine);
        EventDelegate.Set(btnNextMine.onClick, OnViewNextMine);
        EventDelegate.Set(btnRecord.onClick, OnRecordBtnClick);
        EventDelegate.Set(btnFight.onClick, OnBtnFightClick);
        EventDelegate.Set(btnSearch.onClick, OnBtnSearchClick);
        EventDelegate.Set(btnSteal.onClick, OnBtnStealClick);

        // Alphabetic sorting relies on the zero-padded names set in RefreshWnd, so entry 2 is
        // named 0002 and text order matches list order.
        string mineGroupPath = "MineInfo/UISv_MyTower/Panel/UIGrid";
        mineGrid = uiPrefab.GetChildControl<UIGrid>(mineGroupPath);
        mineGrid.sorting = UIGrid.Sorting.Alphabetic;
        for (int i = 0; i < mineGroupList.Length; i++)
        {
            mineGroupList[i] = new MineGroup();
            // Entry prefabs are numbered from 1, so slot i binds Prefab_Temp_(i+1); the point
            // slots below follow the same rule with Point1 to Point3.
            mineGroupList[i].InitGroup(uiPrefab.GetChildControl<Transform>(mineGroupPath + "/Prefab_Temp_" + (i + 1)).gameObject);
        }

        for (int i = 0; i < pointGroupList.Length; i++)
        {
            pointGroupList[i] = new MinePointGroup();
            pointGroupList[i].InitGroup(uiPrefab.GetChildControl<Transform>("Container_State/Point" + (i + 1)).gameObject);
        }

        UIPanel selectPanel = uiPrefab.GetChildControl<UIPanel>("SelectParent");
        UIPanel viewPanel = uiPrefab.GetChildControl<UIPanel>("MineInfo/UISv_MyTower/Panel");
        subUIPanels.Add(viewPanel);
        subUIPanels.Add(selectPanel);

        tdActivity = new ResourceUIButton();
        tdActivity.InitGroup(uiPrefab.GetChildControl<Transform>("Group_TDActivity").gameObject);
        // Holding the activity icon shows its tooltip, and releasing it hides the tooltip again.
        EventDelegate.Set(tdActivity.groupButton.onPress, OpenTDActivityTips);
        EventDelegate.Set(tdActivity.groupButton.onRelease, CloseTDActivityTips);

        outputParent = uiPrefab.GetChildControl<Transform>("OutPut").gameObject;
        // The output pane stays hidden until a mine with status Done is shown.
        outputParent.gameObject.SetActive(false);
        detailParent = uiPrefab.GetChildControl<Transform>("Container_State").gameObject;
        mineListParent = uiPrefab.GetChildControl<Transform>("MineInfo").gameObject;
        searchParent = uiPrefab.GetChildControl<Transform>("Find").gameObject;

        btnGet = uiPrefab.GetChildControl<UIButtonEx>("OutPut/Btn_Get");
        sptRewardIcon = uiPrefab.GetChildControl<UISprite>("OutPut/Btn_Get/Spt_Icon");

        EventDelegate.Set(btnGet.onClick, OnBtnGetClick);

        searchEffectGo = uiPrefab.GetChildControl<Transform>("Find/Effect").gameObject;
        searchEffectGo_2 = uiPrefab.GetChildControl<Transform>("Find/Effect_2").gameObject;

        ifNoSearch = uiPrefab.GetChildControl<Transform>("Find/IfNo").gameObject;

        Clear();
    }

    /// <summary>
    /// Every handler and callback added here is removed in OnPreClose with the same arguments, so
    /// the two lists must be kept in step. The requests are sent after the handlers are registered
    /// so their responses reach S1210_GuildTDInfo and OnGetRecordList.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 16, S1210_GuildTDInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 17, S1211_GuildTD_UpdateFightTimes, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 18, S1212_GuildTD_BuyFightTimes, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 21, S1215_GuildTD_MineGarrsion, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 24, S1218_GuildTD_AcceptMinePrize, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 26, S121a_GuildTD_AddOrUpdateMine, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 22, S1216_GuildTD_SearchAtkMine, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 23, S1217_GuildTD_SearchOpenMine, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 35, OnGetRecordList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnCurrencyChange, false);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        // From here on RefreshLeftTime runs on each label update, which keeps the countdown and
        // the projected income current.
        EventDelegate.Add(lblLeftTime.UpdateCallBack, RefreshLeftTime);

        Singleton<GuildTDMgr>.Instance.Send_C1223_QueryDefenceRecordList();
        Singleton<GuildTDMgr>.Instance.Send_C1210_GuildTDInfo();

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.TDInfo);
        // onMineDone is a static event, so the matching unsubscribe in OnPreClose is what stops a
        // closed window from refreshing.
        GuildTDMgr.onMineDone += OnMineDone;
    }
    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 16, S1210_GuildTDInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 17, S1211_GuildTD_UpdateFightTimes);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 18, S1212_GuildTD_BuyFightTimes);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 21, S1215_GuildTD_MineGarrsion);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 24, S1218_GuildTD_AcceptMinePrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 26, S121a_GuildTD_AddOrUpdateMine);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 22, S1216_GuildTD_SearchAtkMine);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 23, S1217_GuildTD_SearchOpenMine);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 35, OnGetRecordList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnCurrencyChange);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        EventDelegate.Remove(lblLeftTime.UpdateCallBack, RefreshLeftTime);

        GuildTDMgr.onMineDone -= OnMineDone;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Dropping the invited mine means the next open shows the normal list again.
        currentInvited = null;
    }

    public override void OnReturn()
    {
        base.OnReturn();
    }

    /// <summary>
    /// Hides the title and both plunder labels. When the list is shown, RefreshWnd then turns on
    /// exactly one of lblStealCost or lblContinue.
    /// </summary>
    private void Clear()
    {
        lblTitle.SetActive(false);
        lblContinue.SetActive(false);
        lblStealCost.SetActive(false);
        StopEffect();
    }

    /// <summary>
    /// Rebuilds the whole window from GuildTDMgr. When currentInvited is set, the list is hidden
    /// and only that mine is shown. Otherwise the counts are checked against the VIP limit, the
    /// entries are filled, and the current selection is kept if it still exists, swapped for the
    /// manager's newer object.
    /// </summary>
    private void RefreshWnd()
    {
        Clear();
        SetTDActivityValue();
        if (currentInvited != null)
        {
            mineListParent.gameObject.SetActive(false);
            ViewMine = currentInvited;
        }
        else
        {
            mineListParent.gameObject.SetActive(true);

            RefVIP vip = Singleton<PlayerInforMgr>.Instance.playerInfo.vipLevel;
            // Only five entry slots exist, so a larger VIP limit is logged and the refresh stops
            // with the entries left as they were.
            if (vip.OpenMine_LimitNum > 5)
            {
                Debug.LogError("出错了～VIP配置的TD矿上限比5大,vip.OpenMine_LimitNum:  " + vip.OpenMine_LimitNum);
                return;
            }
            // More mines from the server than the VIP limit allows are logged and not shown.
            if (Singleton<GuildTDMgr>.Instance.tdMineInfos.Count > vip.OpenMine_LimitNum)
            {
                Debug.LogError("出错了～服务器下发的数据:  " + Singleton<GuildTDMgr>.Instance.tdMineInfos.Count + "\t\tVIP配置的TD矿上限: " + vip.OpenMine_LimitNum);
                return;
            }

            TDMineInfo challengeMine = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Plunder);
            // An expired plunder target, or one with no mine id, shows the price of a new paid
            // search; a live target shows the continue label instead. OnBtnStealClick uses the
            // same test.
            if (DateTime.Now > challengeMine.dueTime || challengeMine.mineId <= 0)
            {
                lblStealCost.SetActive(true);
                lblStealCost.text = Singleton<GuildTDMgr>.Instance.CalculateSearchCostPrice().ToString();
                RefreshPlunderPriceColor();
            }
            else
            {
                lblContinue.SetActive(true);
            }

            mineInfoList = new List<TDMineInfo>(Singleton<GuildTDMgr>.Instance.tdMineInfos);
            int total = mineInfoList.Count;
            mineInfoList.Sort(TDMineInfo.Sort);
            // Example: a limit of 3 with two mines gives 3 - 2 = 1 > 0, so the search entry is
            // appended and three entries show. With three mines the result is 0 and no search
            // entry is added.
            bool openFindFlag = vip.OpenMine_LimitNum - total > 0;
            if (openFindFlag)
            {
                TDMineInfo searchMine = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Collect);
                mineInfoList.Add(searchMine);
            }

            total = mineInfoList.Count;
            for (int i = 0; i < total; i++)
            {
                // info is declared inside the loop, so each click delegate captures its own mine.
                // The ReferenceEquals check skips reassigning the mine that is already shown.
                TDMineInfo info = mineInfoList[i];
                mineGroupList[i].parent.SetActive(true);
                mineGroupList[i].SetGroupValue(info);
                EventDelegate.Set(mineGroupList[i].btn.onClick, delegate { if (!object.ReferenceEquals(viewMine, info)) ViewMine = info; });
                // Zero-padded names (3 becomes 0003) keep the grid's alphabetic order equal to the
                // list order.
                mineGroupList[i].parent.name = i.ToString("D4");
            }

            for (int i = total; i < 5; i++)    // 默认最多5个
            {
                mineGroupList[i].parent.SetActive(false);
            }
            mineGrid.repositionNow = true;

            if (viewMine == null)
            {
                AutoViewMine();
            }
            else
            {
                // A previous search selection is replaced by the manager's current Collect
                // challenge mine, but only while the search entry is still in the list.
                if (openFindFlag && viewMine.isSearch)              // 显示搜索界面
                {
                    ViewMine = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Collect);
                }
                else                                                // 显示已开采矿点
                {
                    // Opened mines are looked up again by id so the detail pane uses the manager's
                    // latest object. The field is set directly, which skips the setter's
                    // StopEffect, so the matching entry is reselected here by hand.
                    TDMineInfo mineInfo = Singleton<GuildTDMgr>.Instance.GetMineInfo(viewMine.mineId);
                    if (mineInfo != null)
                    {
                        viewMine = mineInfo;
                        RefreshMineDetail();
                        if (viewMine != null)
                        {
                            MineGroup group = GetMineGroup(viewMine.mineId);
                            if (group != null)
                            {
                                group.OnSelected(true);
                            }
                        }
                    }
                    else if (mineInfoList.Count > 0)
                    {
                        AutoViewMine();
                    }
                }
            }

        }
    }

    /// <summary>
    /// 自动选择当前要展示的矿点
    /// 取第一个当前可防守的矿点
    /// 没有则取列表中的第一个
    /// </summary>
    private void AutoViewMine()
    {
        // The fallback reads mineInfoList[0], so the list needs at least one entry here.
        TDMineInfo _temp = GetEmptyTeamMine();
        if (_temp != null)
        {
            ViewMine = _temp;
        }
        else
        {
            ViewMine = mineInfoList[0];
        }
    }

    /// <summary>
    /// Returns the first Collectable mine in sorted order, skipping the search entry by comparing
    /// each mine with the manager's Collect challenge mine. It returns null when there is none, and
    /// AutoViewMine then takes the first entry.
    /// </summary>
    private TDMineInfo GetEmptyTeamMine()
    {
        for (int i = 0; i < mineInfoList.Count; i++)
        {
            TDMineInfo _mineInfo = mineInfoList[i];
            if (_mineInfo == Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Collect))
            {
                continue;
            }
            if (_mineInfo.status == TDMineStatus.Collectable)
            {
                return _mineInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the list entry showing the mine with this id. Entries that were never filled have a
    /// null mineInfo and are skipped; the first match or null is returned.
    /// </summary>
    private MineGroup GetMineGroup(int _mineId)
    {
        for (int i = 0; i < mineGroupList.Length; i++)
        {
            if (mineGroupList[i].mineInfo == null)
            {
                continue;
            }
            if (mineGroupList[i].mineInfo.mineId == _mineId)
            {
                return mineGroupList[i];
            }
        }
        return null;
    }

    private void StopEffect()
    {
        UIWidgetEffect.StopEffect(btnGet.gameObject);
    }

    /// <summary>
    /// 显示详情
    /// </summary>
    private void RefreshMineDetail()
    {
        // Without a selection there is nothing to draw; the setter can pass null.
        if (viewMine == null)
        {
            return;
        }

        if (viewMine.isSearch)  // 是搜索界面
        {
            lblTitle.gameObject.SetActive(false);
            detailParent.gameObject.SetActive(false);
            searchParent.gameObject.SetActive(true);
        }
        else                  // 已开采界面
        {
            lblTitle.gameObject.SetActive(true);
            detailParent.gameObject.SetActive(true);
            searchParent.gameObject.SetActive(false);
        }

        // The fight button and the IfNo placeholder are exact opposites. A search entry with
        // mineId > 0 means a mine has been found and can be challenged; every other case shows the
        // placeholder.
        outputParent.gameObject.SetActive(viewMine.status == TDMineStatus.Done);
        btnFight.gameObject.SetActive(viewMine.isSearch && viewMine.mineId > 0);
        ifNoSearch.SetActive(!viewMine.isSearch || !(viewMine.mineId > 0));

        if (viewMine.isSearch)
        {
            RefreshSearchMineDetail(viewMine);
        }
        else
        {
            RefreshOpenedMineDetail(viewMine);
        }
        SetTDActivityValue();

        // A mine outside mineInfoList, such as the invited mine, gives -1 and leaves both arrow
        // buttons as they were. Otherwise the left arrow hides on the first entry and the right
        // arrow on the last.
        int index = mineInfoList.IndexOf(viewMine);
        if (index != -1)
        {
            btnPreMine.gameObject.SetActive(index != 0);
            btnNextMine.gameObject.SetActive(index != mineInfoList.Count - 1);
        }
    }

    /// <summary>
    /// 显示搜索矿详情
    /// </summary>
    /// <param name="_mineInfo"></param>
    private void RefreshSearchMineDetail(TDMineInfo _mineInfo)
    {
        // Needs a mine to show; the search pane is only switched on by RefreshMineDetail.
        if (_mineInfo == null)
        {
            return;
        }

        lblSearchMineName.text = _mineInfo.GetMineName();
        // The cost is written as plain integer text, because RefreshSearchPriceColor parses it
        // back from the label.
        lblSearchCost.text = Singleton<GuildTDMgr>.Instance.CalculateSearchCostPrice().ToString();
        RefreshSearchPriceColor();

        // A mineId of 0 or less means nothing has been found yet, so the name, income and duration
        // are hidden.
        lblSearchMineName.gameObject.SetActive(_mineInfo.mineId > 0);
        lblSMIncome.gameObject.SetActive(_mineInfo.mineId > 0);
        lblSMTime.gameObject.SetActive(_mineInfo.mineId > 0);
        if (_mineInfo.mineId > 0)
        {
            RewardStruct reward = _mineInfo.GetOutput();
            if (reward != null)
            {
                RefIcon.SetSprite(sptSMType, ItemMgr.GetItemIconID(reward.ItemType, reward.ItemID));
                lblSMIncome.text = reward.count.ToString();
                // refTDMine.Time is formatted as seconds.
                lblSMTime.text = TimeUtil.SecondsToTime_One(_mineInfo.refTDMine.Time);    // 挖矿时长
            }
        }
    }

    /// <summary>
    /// 显示已开采的矿详情
    /// </summary>
    /// <param name="_mineInfo"></param>
    private void RefreshOpenedMineDetail(TDMineInfo _mineInfo)
    {
        // The caller has already checked that the mine is not null.
        RewardStruct reward = _mineInfo.GetOutput();
        if (reward != null)
        {
            RefIcon.SetSprite(sptRwdType, ItemMgr.GetItemIconID(reward.ItemType, reward.ItemID));
            RefIcon.SetSprite(sptIncomeHourIcon, ItemMgr.GetItemIconID(reward.ItemType, reward.ItemID));

            if (_mineInfo.status == TDMineStatus.Done)
            {
                RefIcon.SetSprite(sptRewardIcon, GeneralDefine.GetTDRewardIcon(_mineInfo.refTDMine.Type));

                // Reward type 0 picks the gold effect; any other type picks the experience dust
                // effect.
                string effect = (int)_mineInfo.refTDMine.Type == 0 ? MineReward_Gold : MineReward_ExpDust;
                UIWidgetEffect.BeginEffect(this, effect, btnGet.gameObject, true);
            }
            else
            {
                UIWidgetEffect.StopEffect(btnGet.gameObject);
            }
        }

        // The output and detail panes are mutually exclusive: a Done mine shows only the collect
        // button.
        outputParent.gameObject.SetActive(_mineInfo.status == TDMineStatus.Done);
        detailParent.gameObject.SetActive(_mineInfo.status != TDMineStatus.Done);

        RefreshLeftTime();
        lblTitle.SetActive(true);
        lblTitle.text = _mineInfo.GetMineName();
        // Each of the three points reads tdDefenceTeams[i], so the mine must carry at least three
        // defence teams. If every point is empty, all three show Empty. On a free point (ownerCid
        // 0) the mine's owner sees Invite and other players see Empty. An occupied point shows
        // Stationed for everyone.
        for (int i = 0; i < pointGroupList.Length; i++)
        {
            if (_mineInfo.isAllPointEmpty)
            {
                pointGroupList[i].SetGroupValue(_mineInfo, MinePointStatus.Empty, _mineInfo.tdDefenceTeams[i].ownerCid, i);
            }
            else
            {
                if (_mineInfo.ownerInfo.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)     // 自己是矿主
                {
                    if (_mineInfo.tdDefenceTeams[i].ownerCid == 0)      // 这里的0表示这个位置没有站这个人。不能与是否是我自己相比。
                    {
                        pointGroupList[i].SetGroupValue(_mineInfo, MinePointStatus.Invite, _mineInfo.tdDefenceTeams[i].ownerCid, i);
                    }
                    else
                    {
                        pointGroupList[i].SetGroupValue(_mineInfo, MinePointStatus.Stationed, _mineInfo.tdDefenceTeams[i].ownerCid, i);
                    }
                }
                else                            // 自己不是矿主
                {
                    if (_mineInfo.tdDefenceTeams[i].ownerCid == 0)
                    {
                        pointGroupList[i].SetGroupValue(_mineInfo, MinePointStatus.Empty, _mineInfo.tdDefenceTeams[i].ownerCid, i);
                    }
                    else
                    {
                        pointGroupList[i].SetGroupValue(_mineInfo, MinePointStatus.Stationed, _mineInfo.tdDefenceTeams[i].ownerCid, i);
                    }
                }
            }
        }
    }

    private void RefreshLeftTime()
    {
        if (viewMine == null)
        {
            return;
        }
        // Whole seconds left until endTime. At 0 or less the countdown shows zero and the income
        // labels keep their last values.
        int leftSeconds = (int)(viewMine.endTime - DateTime.Now).TotalSeconds;
        if (leftSeconds > 0)
        {
            lblLeftTime.text = TimeUtil.SecondsToTime_Twe(leftSeconds);

            // 按设计方案，前端计算资源
            float incomePerHour = viewMine.GetIncomePerHour();
            lblIncomeHour.text = ((int)(incomePerHour)).ToString();
            // Example: 120 per hour with 1800 s left gives current = 120 * 1800 / 3600 = 60. With
            // income 10 and leftTotoIncome 200, the label shows 10 + 200 - 60 = 150. A negative
            // result clears the label.
            float current = (incomePerHour * leftSeconds / 3600.0f);
            float td = viewMine.income + viewMine.leftTotoIncome - current;
            if ((int)td >= 0)
            {
                lblRwdCount.text = ((int)td).ToString();
            }
            else
            {
                lblRwdCount.text = string.Empty;
            }
        }
        else
        {
            lblLeftTime.text = TimeUtil.SecondsToTime_Twe(0);
        }
    }

    /// <summary>
    /// Raised by GuildTDMgr. Any finished mine triggers a full rebuild so the status icons and the
    /// output pane update.
    /// </summary>
    private void OnMineDone(TDMineInfo _mineInfo)
    {
        RefreshWnd();
    }

    private void SetTDActivityValue()
    {
        // One color tag is used above the daily figure, another at zero or below, and a third
        // otherwise. Example: 3 of 5 gives the tag followed by 3[-]/5, where [-] ends the NGUI
        // color.
        string color = string.Empty;
        if (Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity > Singleton<GeneralDefine>.Instance.DailyTDActivity)
        {
            color = "[00FF00]";
        }
        else
        {
            color = Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity <= 0 ? "[FF0000]" : "[FFFFFF]";
        }

        string content = string.Format("{0}{1}[-]/{2}", color,
                Singleton<PlayerInforMgr>.Instance.playerInfo.tdActivity,
                Singleton<GeneralDefine>.Instance.DailyTDActivity);
        tdActivity.value.SetText(content, UIAnimType.ScaleTransform);
    }

    /// <summary>
    /// Checks only the entries whose mine id matches the given mine and unchecks all others; null
    /// leaves the toggles unchanged.
    /// </summary>
    private void OnSeletedViewMine(TDMineInfo _viewMine)
    {
        if (_viewMine == null)
        {
            return;
        }
        for (int i = 0; i < mineGroupList.Length; i++)
        {
            mineGroupList[i].toggle.value = (mineGroupList[i].mineInfo != null && mineGroupList[i].mineInfo.mineId == _viewMine.mineId);
        }
    }

    #region 资源

    /// <summary>
    /// Reads the price back from the label text. Nothing happens while the label is hidden, and
    /// text of 0 or text that fails to parse leaves the color as it is. The label turns red when
    /// gold is short and white otherwise.
    /// </summary>
    void RefreshSearchPriceColor()
    {
        if (!lblSearchCost.gameObject.activeSelf)
        {
            return;
        }

        int price = 0;
        int.TryParse(lblSearchCost.text, out price);
        if (price == 0)
        {
            return;
        }
        bool enough = ItemMgr.CheckItemCount(PrizeType.Gold, price, 0, false);
        if (!enough)
        {
            lblSearchCost.color = Color.red;
        }
        else
        {
            lblSearchCost.color = Color.white;
        }
    }

    /// <summary>
    /// Same rule for the plunder cost label, which is hidden whenever the continue label is shown.
    /// </summary>
    void RefreshPlunderPriceColor()
    {
        if (!lblStealCost.gameObject.activeSelf)
        {
            return;
        }

        int price = 0;
        int.TryParse(lblStealCost.text, out price);
        if (price == 0)
        {
            return;
        }
        bool enough = ItemMgr.CheckItemCount(PrizeType.Gold, price, 0, false);
        if (!enough)
        {
            lblStealCost.color = Color.red;
        }
        else
        {
            lblStealCost.color = Color.white;
        }
    }

    #endregion

    #region 事件回调
    /// <summary>
    /// For Collect, the mine cap is checked first, against both the VIP limit and the five slots,
    /// and then the gold. When both pass, the matching request is sent and its button is disabled;
    /// S1216 or S1217 re-enables the button whatever the result.
    /// </summary>
    public void DoSearch(TDMapViewType _type)
    {
        if (_type == TDMapViewType.Collect)
        {
            RefVIP vip = Singleton<PlayerInforMgr>.Instance.playerInfo.vipLevel;
            if (Singleton<GuildTDMgr>.Instance.tdMineInfos.Count >= vip.OpenMine_LimitNum || Singleton<GuildTDMgr>.Instance.tdMineInfos.Count >= 5)
            {
                GameMessage.ShowMessage("TD_Mine_Reach_Max");
                return;
            }
        }

        int price = Singleton<GuildTDMgr>.Instance.CalculateSearchCostPrice();
        if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, price, true))
        {
            return;
        }

        if (_type == TDMapViewType.Collect)
        {
            Singleton<GuildTDMgr>.Instance.Send_C1217_GuildTD_SearchOpenMine(false);
            btnSearch.isEnabled = false;
        }
        else
        {
            Singleton<GuildTDMgr>.Instance.Send_C1216_GuildTD_SearchAtkMine(false);
            btnSteal.isEnabled = false;
        }
    }
    #endregion

    #region 点击事件
    void OnBtnGetClick()
    {
        // Disabled until S1218 answers. That handler re-enables the button before checking the
        // result, so a failed claim does not leave it locked.
        Singleton<GuildTDMgr>.Instance.Send_C1218_GuildTD_AcceptMinePrize(viewMine.ownerInfo.cid, viewMine.mineId);
        btnGet.isEnabled = false;
    }
    /// <summary>
    /// Steps back one entry, and does nothing when the shown mine is not in the list or is the
    /// first entry.
    /// </summary>
    void OnViewPreMine()
    {
        int index = mineInfoList.IndexOf(viewMine);
        if (index == -1)
        {
            return;
        }
        if (index < 1)
        {
            return;
        }
        index--;

        ViewMine = mineInfoList[index];
    }
    /// <summary>
    /// Steps forward one entry, and does nothing when the shown mine is not in the list or is the
    /// last entry.
    /// </summary>
    void OnViewNextMine()
    {
        int index = mineInfoList.IndexOf(viewMine);
        if (index == -1)
        {
            return;
        }
        if (index == mineInfoList.Count - 1)
        {
            return;
        }
        index++;

        ViewMine = mineInfoList[index];
    }
    void OnRecordBtnClick()
    {
        BaseWindowWrapper<TDRecordWindow>.Open();
    }
    void OnBtnFightClick()
    {
        // Always fights the manager's Collect challenge mine, the found mine on the search entry,
        // together with the temporary team data.
        BaseWindowWrapper<TDTeamWindow>.instance.OpenWindow(Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Collect), Singleton<GuildTDMgr>.Instance.teamDatas_Temp);
    }
    void OnBtnSearchClick()
    {
        DoSearch(TDMapViewType.Collect);
    }
    void OnBtnStealClick()
    {
        TDMineInfo challengeMine = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Plunder);
        // An expired or empty target costs a new search; a live target reopens the plunder map
        // directly.
        if (DateTime.Now > challengeMine.dueTime || challengeMine.mineId <= 0)
        {
            DoSearch(TDMapViewType.Plunder);
        }
        else
        {
            BaseWindowWrapper<TDMapViewWindow>.instance.OpenWindow(TDMapViewType.Plunder);
        }
    }

    #endregion

    #region 网络消息回调

    void S1210_GuildTDInfo(NetworkPacket _msg)
    {
        // Only a successful info response rebuilds the window; a failure leaves it as it is.
        c2g.S_GuildTDInfo.data msgData = _msg.GetPacketData<c2g.S_GuildTDInfo.data>();
        if (msgData.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            RefreshWnd();
        }
    }

    void S1211_GuildTD_UpdateFightTimes(NetworkPacket _msg)
    {
    }

    void S1212_GuildTD_BuyFightTimes(NetworkPacket _msg)
    {
    }
    void S1215_GuildTD_MineGarrsion(NetworkPacket _msg)
    {
        c2g.S_GuildTD_MineGarrsion.data msgData = _msg.GetPacketData<c2g.S_GuildTD_MineGarrsion.data>();
        if (msgData.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            RefreshWnd();
        }
    }
    void S1218_GuildTD_AcceptMinePrize(NetworkPacket _msg)
    {
        c2g.S_GuildTD_AcceptMinePrize.data msgData = _msg.GetPacketData<c2g.S_GuildTD_AcceptMinePrize.data>();
        // Re-enabled before the result check so the button never stays disabled.
        btnGet.isEnabled = true;
        if (msgData.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }
        List<RewardStruct> rwdInfos = RefReward.GetRewardList(msgData.prize);
        // The reward window opens only if at least one item has a positive count; an empty or
        // all-zero list shows a message instead. SetData is called after Open.
        bool hasNoPrize = true;
        for (int i = 0; i < rwdInfos.Count; ++i)
        {
            if (rwdInfos[i].count > 0)
            {
                hasNoPrize = false;
                break;
            }
        }
        if (!hasNoPrize)
        {
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(rwdInfos);
        }
        else
        {
            GameMessage.ShowMessage("$TD_NoSendNoGet");
        }
        RefreshWnd();
    }

    /// <summary>
    /// Set from outside this window. While it is non-null, RefreshWnd hides the list and shows only
    /// this mine. It is cleared on close and when a mine update arrives.
    /// </summary>
    public TDMineInfo currentInvited;

    /// <summary>
    /// 创建矿信息
    /// </summary>
    /// <param name="_msg"></param>
    void S121a_GuildTD_AddOrUpdateMine(NetworkPacket _msg)
    {
        // Shows the added or updated mine if the manager already holds it. Only the detail pane is
        // redrawn here; the entry list waits for the next RefreshWnd.
        c2g.S_GuildTD_AddOrUpdateMine.data msgData = _msg.GetPacketData<c2g.S_GuildTD_AddOrUpdateMine.data>();

        currentInvited = null;
        TDMineInfo mineInfo = Singleton<GuildTDMgr>.Instance.GetMineInfo(msgData.info.mineID);
        if (mineInfo != null)
        {
            ViewMine = mineInfo;
        }
    }
    void S1216_GuildTD_SearchAtkMine(NetworkPacket _msg)
    {
        c2g.S_GuildTD_SearchAtkMine.data msgData = _msg.GetPacketData<c2g.S_GuildTD_SearchAtkMine.data>();
        btnSteal.isEnabled = true;
        if (msgData.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            BaseWindowWrapper<TDMapViewWindow>.instance.OpenWindow(TDMapViewType.Plunder);
        }
    }
    void S1217_GuildTD_SearchOpenMine(NetworkPacket _msg)
    {
        c2g.S_GuildTD_SearchOpenMine.data msgData = _msg.GetPacketData<c2g.S_GuildTD_SearchOpenMine.data>();
        btnSearch.isEnabled = true;
        if (msgData.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            // On success the window refreshes only after the search animation in PlayerEffect
            // ends.
            uiWindow.StartCoroutine(PlayerEffect());
        }
    }
    void OnGetRecordList(NetworkPacket _msg)
    {
        // Shows the record flag according to the manager's needShowRecordFlag.
        sptRecordFlag.gameObject.SetActive(Singleton<GuildTDMgr>.Instance.needShowRecordFlag);
    }

    private void OnCurrencyChange(NetworkPacket _packet)
    {
        // A currency change can flip either cost label between red and white.
        RefreshSearchPriceColor();
        RefreshPlunderPriceColor();
    }
    #endregion

    #region 活动奖励
    private void OpenTDActivityTips()
    {
        // While the icon is held, the tooltip label's update callback rewrites the text so the
        // recovery tip stays current. CloseTDActivityTips removes the same callback.
        Singleton<FontToolTips>.Instance.ShowTips(tdActivity.bg.gameObject, UIWidget.Pivot.Bottom);
        EventDelegate.Add(Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateTDActivityTips);
    }

    private void UpdateTDActivityTips()
    {
        Singleton<FontToolTips>.Instance.tipsLabel.text = Singleton<DailyRefreshValueMgr>.Instance.tdActivityRefreshInfo.GetRecoverTips();
    }

    private void CloseTDActivityTips()
    {
        Singleton<FontToolTips>.Instance.ShowTips(null, UIWidget.Pivot.Bottom);
        EventDelegate.Remove(Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateTDActivityTips);
    }
    #endregion

    /// <summary>
    /// The UI is shaded while the cloud and new-mine effects play. The rebuild comes last, so the
    /// found mine appears after about 0.85 + 0.3 = 1.15 s.
    /// </summary>
    private IEnumerator PlayerEffect()
    {
        UIEffectControl.Instance.ShadeNGUI(true);
        UINormalEffect.BeginEffect(this, SearchEffect_Cloud_2, searchEffectGo, 0f, 1f, true);
        yield return new WaitForSeconds(0.85f);
        UINormalEffect.BeginEffect(this, SearchEffect_NewMine_1, searchEffectGo_2, 0f, 0.5f, true);
        yield return new WaitForSeconds(0.3f);
        UIEffectControl.Instance.ShadeNGUI(false);
        RefreshWnd();
    }

    #region class MineGroup
    /// <summary>
    /// One entry in the mine list: status sprites, a background texture chosen by mine type, and
    /// the button and toggle that RefreshWnd wires up. mineInfo stays null until SetGroupValue
    /// runs, and GetMineGroup and OnSeletedViewMine match against it.
    /// </summary>
    public class MineGroup : UIGroup
    {
        public UITexture uiTexBg;
        public UITexture uiCheckMark;
        public UISprite sptMining;
        public UISprite sptCanDefend;
        public UISprite sptGetRewardTip;
        public UIButton btn;
        public UIToggle toggle;
        public TDMineInfo mineInfo = null;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            uiTexBg = _parent.GetChildControl<UITexture>("Background");
            uiCheckMark = _parent.GetChildControl<UITexture>("Checkmark");
            sptMining = _parent.GetChildControl<UISprite>("Spt_Mining");
            sptCanDefend = _parent.GetChildControl<UISprite>("Spt_CanDefend");
            sptGetRewardTip = _parent.GetChildControl<UISprite>("Spt_GetReward");

            // The button and toggle sit on the entry object itself, and the toggle starts
            // unchecked.
            btn = _parent.GetComponent<UIButton>();
            toggle = _parent.GetComponent<UIToggle>();
            toggle.value = false;
        }

        public void SetGroupValue(TDMineInfo _mineInfo)
        {
            if (_mineInfo == null)
            {
                return;
            }
            // At most one status sprite shows, matching Collecting, Collectable or Done; any other
            // status shows none.
            sptMining.gameObject.SetActive((_mineInfo.status == TDMineStatus.Collecting));
            sptCanDefend.gameObject.SetActive((_mineInfo.status == TDMineStatus.Collectable));
            sptGetRewardTip.gameObject.SetActive((_mineInfo.status == TDMineStatus.Done));

            this.mineInfo = _mineInfo;
            string path = string.Empty;

            // An opened mine builds TD_Mine_ plus its type name, which RefGeneral maps to an asset
            // name before .mat is appended. The search entry uses the empty mine type. If there is
            // no table row or no material, the previous textures stay.
            if (mineInfo.refTDMine != null && !mineInfo.isSearch)
            {
                path = "TD_Mine_" + _mineInfo.refTDMine.Type.ToString();
            }
            else if (mineInfo.isSearch)
            {
                path = "TD_Mine_" + MineType.MineType_Empty.ToString();
            }

            if (path != string.Empty)
            {
                path = RefGeneral.GetStringValue(path, string.Empty) + ".mat";
                Material material = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(path);
                if (null != material)
                {
                    uiTexBg.mainTexture = material.mainTexture;
                    uiCheckMark.mainTexture = material.mainTexture;
                }
            }
        }

        public void OnSelected(bool selected)
        {
            toggle.value = selected;
        }
    }
    #endregion

    #region class MinePointGroup
    /// <summary>
    /// One of the three defence points. SetGroupValue stores the mine, owner id and point index,
    /// shows one of three buttons by status and rebinds all handlers, which read the stored fields
    /// at click time.
    /// </summary>
    public class MinePointGroup : UIGroup
    {
        private UIEventTrigger buttonPortrait;
        private UIButtonEx btnCallFriend;
        private UIButtonEx btnStationed;
        private UIButtonEx btnWait;
        private UISprite portrait;

        private int towerIdx;
        private int towerOwner;

        private TDMineInfo viewMine;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            // The portrait trigger and btnStationed sit on the same Btn_Mine object.
            buttonPortrait = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Btn_Mine"));
            btnCallFriend = _parent.GetChildControl<UIButtonEx>("Btn_CallFriend");
            btnStationed = _parent.GetChildControl<UIButtonEx>("Btn_Mine");
            btnWait = _parent.GetChildControl<UIButtonEx>("Btn_Send");
            // SetGroupValue replaces this with the defence window delegate, because
            // EventDelegate.Set overwrites the list.
            EventDelegate.Set(btnWait.onClick, OnBtnStationedClick);
            portrait = _parent.GetChildControl<UISprite>("Btn_Mine/Spt_Portrait");
        }

        public void SetGroupValue(TDMineInfo _viewMine, MinePointStatus _status, int _teamOwner, int _towerIdx)
        {
            viewMine = _viewMine;
            towerOwner = _teamOwner;
            towerIdx = _towerIdx;

            btnCallFriend.gameObject.SetActive(_status == MinePointStatus.Invite);
            btnStationed.gameObject.SetActive(_status == MinePointStatus.Stationed);
            btnWait.gameObject.SetActive(_status == MinePointStatus.Empty);

            EventDelegate.Set(buttonPortrait.onClick, OnBtnStationedClick);
            EventDelegate.Set(buttonPortrait.onPress, PressTower);
            EventDelegate.Set(buttonPortrait.onRelease, Singleton<TDTeamToolTips>.Instance.HideToolTips);
            // The delegate reads viewMine and towerIdx when clicked, so it always uses the latest
            // SetGroupValue call.
            EventDelegate.Set(btnWait.onClick, delegate {
                TDDefenceTeam team = viewMine.tdDefenceTeams[towerIdx];
                BaseWindowWrapper<TDDefenceWindow>.instance.OpenWindow(viewMine, towerIdx, team.team);
            });
            EventDelegate.Set(btnCallFriend.onClick, InvitePlayer);

            if (_status == MinePointStatus.Stationed)
            {
                TDDefenceTeam team = _viewMine.tdDefenceTeams[_towerIdx];
                // The portrait comes from the first record in the team's recordBattle; a null
                // first record leaves the old sprite in place.
                var tCardInfo = team.team.recordBattle[0];
                if (tCardInfo != null)
                {
                    RefIcon.SetSprite(portrait, tCardInfo.cardData.ID);
                }
            }
            // The send button is disabled when the mine's selfGarrison flag is set.
            btnWait.isEnabled = !_viewMine.selfGarrison;
        }

        void OnBtnStationedClick()
        {
            // Only the player's own point opens the team view; on other points PressTower shows a
            // tooltip instead.
            if (towerOwner == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                BaseWindowWrapper<TeamViewWindow>.instance.OpenTeamView(viewMine, towerIdx);
            }
        }

        void InvitePlayer()
        {
            // Requires a guild (sid > 0). The window receives a one-based point number, so index 2
            // is passed as 3.
            if (Singleton<GuildMgr>.Instance.guildInfo.sid > 0)
            {
                BaseWindowWrapper<SystemTipWindow>.instance.OpenWindow(viewMine, towerIdx + 1);
            }
            else
            {
                GameMessage.ShowMessage("HaveNotGuildYet");
            }
        }

        void PressTower()
        {
            // Pressing another player's point shows their team tooltip; releasing hides it through
            // the handler set in SetGroupValue.
            if (towerOwner != Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                var team = viewMine.tdDefenceTeams[towerIdx];
                Singleton<TDTeamToolTips>.Instance.ShowTeamTips(parent, UIWidget.Pivot.Center, team);
            }
        }
    }
    #endregion
}
