using System.Collections.Generic;
using RenreVio;
using UnityEngine;

/// <summary>
/// Drives the treasure activity panel from the state held in TreasureKingMgr: a score progress bar
/// with reward marks, up to four show cards and five selectable cards, a paid refresh button and a
/// reward entry button. It redraws when server packets arrive and plays a chain of effects after a
/// successful selection.
/// </summary>
public class ActivityTreasure : ActivitySubWindow
{
    /// <summary>
    /// Number of show slots, looked up as Reward/Reward1 to Reward/Reward4; also passed as the
    /// first value into the introduction text.
    /// </summary>
    const int ShowNum = 4;
    /// <summary>
    /// Number of selectable slots, looked up as Select/Select1 to Select/Select5; a selection index
    /// must stay below this.
    /// </summary>
    const int SelectNum = 5;
    /// <summary>
    /// Number of score mark labels on the progress bar (Lbl_1 to Lbl_8); rewards past the eighth
    /// get no mark.
    /// </summary>
    const int MaxScoreNum = 8;
    UIButton btnIntroduce;
    UIButton btnReward;
    UIButton btnRefresh;
    UILabel lblIntroduce;
    UILabel lblCurScore;
    UILabel lblCurTime;
    UILabel lblRefreshItemNum;
    UILabel lblCost;
    UISprite sptPgs;
    UIProgressBar pgsScore;
    UISprite sptRefreshBg;
    UISprite sptRedFlag;
    GameObject goShowBg;
    List<TreasureShowProxy> showProxyList = new List<TreasureShowProxy>();
    List<TreasureSelectProxy> selectProxyList = new List<TreasureSelectProxy>();
    List<UILabel> lblScoreList = new List<UILabel>();

    /// <summary>
    /// Progress of the score bar animation from 0 to 1. A value below 1 means OnPgsScoreUpdate is
    /// registered and still animating; it starts at 1 so nothing animates before the first
    /// selection.
    /// </summary>
    float lerpScoreTime = 1.0f;  // 进度条滚动时间
    /// <summary>
    /// Looks up every control by its path under the prefab. The child names are 1-based, so the
    /// loops run from 1 through the constant.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnIntroduce = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        btnReward = uiPrefab.GetChildControl<UIButton>("Btn_Reward");
        btnRefresh = uiPrefab.GetChildControl<UIButton>("Btn_Refresh");
        lblIntroduce = uiPrefab.GetChildControl<UILabel>("Lbl_Tip1");
        lblCurScore = uiPrefab.GetChildControl<UILabel>("Btn_Reward/Lbl_Time");
        lblCurTime = uiPrefab.GetChildControl<UILabel>("Lbl_Time");
        lblRefreshItemNum = uiPrefab.GetChildControl<UILabel>("Lbl_RefreshNum");
        lblCost = uiPrefab.GetChildControl<UILabel>("Btn_Refresh/Lbl_Cost");
        pgsScore = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_RewardOther");
        sptPgs = uiPrefab.GetChildControl<UISprite>("UIPrg_RewardOther/ForeGround");
        sptRefreshBg = uiPrefab.GetChildControl<UISprite>("Spt_Bg/Texture_Bg/Bg2");
        goShowBg = uiPrefab.GetChildControl<Transform>("Spt_Bg/Texture_Bg/Texture_Bg2").gameObject;
        sptRedFlag = uiPrefab.GetChildControl<UISprite>("Btn_Reward/Spt_Icon");
        // The red flag stays hidden until RefreshRefFlag finds a reward to claim.
        sptRedFlag.gameObject.SetActive(false);

        // Clearing the lists before filling them keeps a repeated init from doubling the proxies.
        showProxyList.Clear();
        selectProxyList.Clear();
        lblScoreList.Clear();

        for (int i = 1; i <= ShowNum; i++)
        {
            TreasureShowProxy proxy = new TreasureShowProxy();
            proxy.InitGroup(uiPrefab.GetChildControl<Transform>("Reward/Reward" + i).gameObject);
            showProxyList.Add(proxy);
        }

        for (int i = 1; i <= SelectNum; i++)
        {
            TreasureSelectProxy proxy = new TreasureSelectProxy();
            proxy.InitGroup(uiPrefab.GetChildControl<Transform>("Select/Select" + i).gameObject);
            selectProxyList.Add(proxy);
        }

        for(int i=1;i<=MaxScoreNum;i++)
        {
            UILabel label = uiPrefab.GetChildControl<UILabel>("UIPrg_RewardOther/Lbl_" + i);
            lblScoreList.Add(label);
        }

        // EventDelegate.Set replaces any earlier delegates, so a repeated init does not stack
        // click handlers.
        EventDelegate.Set(btnIntroduce.onClick, OnIntroduceClick);
        EventDelegate.Set(btnRefresh.onClick, OnRefreshClick);
        EventDelegate.Set(btnReward.onClick, OnRewardClick);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // These registrations are paired with the removals in OnPreClose and use the same
        // delegates, so the handlers live only while the window is open.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 133, OnTreasureActivityPanel);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 134, OnTreasureSelectCard);
        WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        // Stops a running score animation so the per-frame update does not keep writing to the bar
        // after the window closes.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, OnPgsScoreUpdate);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 133, OnTreasureActivityPanel);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 134, OnTreasureSelectCard);
        WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        // Sets the bar straight to the current score with no animation when the window opens.
        RefreshPgsScore();

        // The key joins the player id with a fixed suffix, so the first-time tip shows once for
        // each player while the saved flag stays set.
        if (!LocalSave.GetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "TreasureKingFirstTip"))
        {
            GameMessage.ShowMessage("TreasureKingTip");
            LocalSave.SetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "TreasureKingFirstTip", true);
        }
    }

    /// <summary>
    /// Only a successful selection is handled. If an earlier bar animation is still running, it is
    /// removed and the bar jumps to the current score, so the new effect chain starts from a
    /// settled bar.
    /// </summary>
    void OnTreasureSelectCard(NetworkPacket _msg)
    {
        c2g.S_TreasureSelectCard.data packetData = _msg.GetPacketData<c2g.S_TreasureSelectCard.data>();
        if (packetData.success)
        {
            SelectEffectOne();
            if (lerpScoreTime < 1)
            {
                EventDelegate.Remove(WindowManager.Instance.onUpdate, OnPgsScoreUpdate);
                RefreshPgsScore();
            }
        }
    }

    /// <summary>
    /// First step of the selection effect chain: One bursts on the chosen slot, Two flies from the
    /// slot to the bar, Three bursts on the bar, and SelectEffectEndRefresh ends it; each step
    /// starts the next from its effect's OnFinished.
    /// </summary>
    void SelectEffectOne()
    {
        // The dim set here is lifted only in SelectEffectEndRefresh, at the end of the chain.
        UIEffectControl.Instance.ShadeNGUI(true);
        // lastSelectIndex picks the slot, so it must lie between 0 and SelectNum minus 1 or the
        // list index throws.
        TreasureSelectProxy proxy = selectProxyList[Singleton<TreasureKingMgr>.Instance.lastSelectIndex];
        UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_Kingtreasure_1", proxy.parent, 0, 0.25f);
        EventDelegate.Add(effect.OnFinished, SelectEffectTwo);
    }

    void SelectEffectTwo()
    {
        TreasureSelectProxy proxy = selectProxyList[Singleton<TreasureKingMgr>.Instance.lastSelectIndex];
        // Two-point path: from the chosen slot's world position to the progress bar's.
        Vector3[] pos = { proxy.parent.transform.position, pgsScore.gameObject.transform.position };
        UIPathEffect effect = UIPathEffect.BeginEffect(this, "UI_Kingtreasure_2", proxy.parent, iTween.Hash("path", pos, "time", 0.5f));
        EventDelegate.Add(effect.OnFinished, SelectEffectThree);

        // When the group has changed since the last selection, the show background effect runs
        // alongside the chain; it is not linked to its end.
        if(Singleton<TreasureKingMgr>.Instance.lastSelectGroup != Singleton<TreasureKingMgr>.Instance.curGroup)
        {
            SelectFourEffect();
        }

    }

    void SelectEffectThree()
    {
        UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_Kingtreasure_3", pgsScore.gameObject, 0, 0.25f);
        EventDelegate.Add(effect.OnFinished, SelectEffectEndRefresh);
    }

    void SelectEffectEndRefresh()
    {
        UIEffectControl.Instance.ShadeNGUI(false);
        Refresh();
        // Refresh has already redrawn the labels; resetting to 0 and adding the update makes the
        // bar slide from lastSelectScore to curScore. Example: 20 to 30 with a max of 100 gives
        // 0.25 halfway.
        lerpScoreTime = 0;
        EventDelegate.Add(WindowManager.Instance.onUpdate, OnPgsScoreUpdate);
        CheckOpenRewardWindow();
    }

    /// <summary>
    /// Opens the reward window in at most one of three cases, checked in order: the max score
    /// reward is reached, a reward score is reached for the first time, or the daily selections are
    /// used up.
    /// </summary>
    void CheckOpenRewardWindow()
    {
        core.UniformItem.data reward = Singleton<TreasureKingMgr>.Instance.GetCurReward();
        if (reward == null)return;
        // On the max score reward, PlayMaxScoreRewardEffect is added as a one-shot open callback,
        // so the effect plays on this opening only.
        if(reward.score == Singleton<TreasureKingMgr>.Instance.maxScore)
        {
            EventDelegate.Add(BaseWindowWrapper<ActivityTreasureReward>.instance.OnOpenCallBack, BaseWindowWrapper<ActivityTreasureReward>.instance.PlayMaxScoreRewardEffect, true);
            BaseWindowWrapper<ActivityTreasureReward>.instance.DoOpen();
            return;
        }

        // The key joins the player id, a fixed word and the reward score, so each reward score
        // opens the window by itself only once per player.
        if (!LocalSave.GetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "TreasureKing" + reward.score))
        {
            BaseWindowWrapper<ActivityTreasureReward>.instance.DoOpen();
            LocalSave.SetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "TreasureKing" + reward.score, true);
            return;
        }
        //探宝次数只有最后一个才自动弹窗
        if(Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.TreasureSelectNum) == PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes)
        {
            // Equality, not greater-or-equal: with a limit of 10, this opens right after the tenth
            // selection.
            BaseWindowWrapper<ActivityTreasureReward>.instance.DoOpen();
        }
    }

    /// <summary>
    /// Burst on the show background for 0.5, then a flight from it to the score bar for 0.25.
    /// </summary>
    void SelectFourEffect()
    {
        UINormalEffect effect= UINormalEffect.BeginEffect(this, "UI_Kingtreasure_5", goShowBg,0,0.5f);
        EventDelegate.Add(effect.OnFinished, SelectFourFlyEffect);
    }

    void SelectFourFlyEffect()
    {
        Vector3[] pos = { goShowBg.transform.position, pgsScore.gameObject.transform.position };
        UIPathEffect.BeginEffect(this, "UI_Kingtreasure_6",  goShowBg, iTween.Hash("path", pos, "time", 0.25f));
    }

    /// <summary>
    /// Runs each frame while registered. Time is added and then clamped to 1, so Lerp never passes
    /// curScore; on the next frame after reaching 1 the update removes itself and RefreshPgsScore
    /// sets the exact value.
    /// </summary>
    void OnPgsScoreUpdate()
    {
        if(lerpScoreTime < 1)
        {
            // NGUI's RealTime.deltaTime does not depend on Time.timeScale, and the factor of 1
            // makes a full slide last about one second.
            lerpScoreTime += 1f * RealTime.deltaTime;
            lerpScoreTime = Mathf.Min(1, lerpScoreTime);
            float result = Mathf.Lerp(Singleton<TreasureKingMgr>.Instance.lastSelectScore,Singleton<TreasureKingMgr>.Instance.curScore, lerpScoreTime);
            pgsScore.value = result / Singleton<TreasureKingMgr>.Instance.maxScore;
        }
        else
        {
            EventDelegate.Remove(WindowManager.Instance.onUpdate, OnPgsScoreUpdate);
            RefreshPgsScore();
        }
    }

    /// <summary>
    /// Redraws every part of the panel except the bar value, which RefreshPgsScore or the animation
    /// sets.
    /// </summary>
    protected override void Refresh()
    {
        base.Refresh();
        RefreshCurScore();
        RefreshCurTime();
        RefreshRefreshItemNum();
        RefreshShowProxy();
        RefreshSelectProxy();
        RefreshIntroduce();
        RefreshRefFlag();
    }

    /// <summary>
    /// Hides all marks, then shows one per reward up to eight, each placed on the bar in proportion
    /// to its score. Example: score 50, max 200 and a bar 400 wide put the mark at x = 100.
    /// </summary>
    void RefreshCurScore()
    {
        for (int i = 0; i < lblScoreList.Count; i++)
        {
            UILabel label = lblScoreList[i];
            label.gameObject.SetActive(false);
        }

        for (int i = 0, max = Mathf.Min(lblScoreList.Count, Singleton<TreasureKingMgr>.Instance.rewardList.Count); i < max; i++)
        {
            int score = Singleton<TreasureKingMgr>.Instance.rewardList[i].score;
            UILabel label = lblScoreList[i];
            label.text = score.ToString();
            label.gameObject.SetActive(true);
            label.gameObject.transform.localPosition = Unity.SetX(label.gameObject.transform.localPosition, ( score / (float)Singleton<TreasureKingMgr>.Instance.maxScore ) * sptPgs.width);
        }

        lblCurScore.text = string.Format(RefLanguage.GetLang("$TreasureKingCurScore"), Singleton<TreasureKingMgr>.Instance.curScore);
    }

    void RefreshPgsScore()
    {
        // The float casts keep this from being integer division, which would give 0 for any score
        // below the max.
        pgsScore.value = (float)Singleton<TreasureKingMgr>.Instance.curScore / (float)Singleton<TreasureKingMgr>.Instance.maxScore;
    }

    void RefreshCurTime()
    {
        // Remaining selections are the limit minus the day's used count. At zero or below, the
        // number is wrapped in the red color prefix and NGUI's [-] closing tag; with a limit of 5
        // and 5 used, it shows a red 0.
        int curTimes = PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes - Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.TreasureSelectNum);
        string str = curTimes > 0 ? curTimes.ToString() : PluginSingleton<GeneralDefine>.Instance.RedColor + curTimes + "[-]";
        lblCurTime.text = string.Format(RefLanguage.GetLang("$TreasureKingRemainTime"), str, PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes);
    }

    /// <summary>
    /// When the player holds refresh items, the count shows and the crystal cost hides; at zero the
    /// cost shows, red when CheckConsumeCrystal fails.
    /// </summary>
    void RefreshRefreshItemNum()
    {
        RefUniformItem item = RefUniformItem.GetRef(PluginSingleton<GeneralDefine>.Instance.TreasureRefreshItem);
        // Without a reference for the refresh item, the labels keep their previous text and
        // visibility.
        if (item == null) return;
        int num = Singleton<ItemMgr>.Instance.GetItemCount(item.ItemID);
        lblRefreshItemNum.text = num.ToString();
        lblRefreshItemNum.gameObject.SetActive(num != 0);
        lblCost.gameObject.SetActive(num == 0);
        lblCost.text = PluginSingleton<GeneralDefine>.Instance.TreasureRefreshCost.ToString();
        lblCost.color = Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(PluginSingleton<GeneralDefine>.Instance.TreasureRefreshCost, false) ? Color.white : Color.red;
    }

    /// <summary>
    /// Hides all show slots and then fills the first ones that have data; SetData makes each filled
    /// slot visible again.
    /// </summary>
    void RefreshShowProxy()
    {
        for (int i = 0; i < showProxyList.Count; i++)
        {
            showProxyList[i].parent.gameObject.SetActive(false);
        }

        for (int i = 0, max = Mathf.Min(Singleton<TreasureKingMgr>.Instance.showCardList.Count, showProxyList.Count); i < max; i++)
        {
            core.TreasureCardInfo.data cardInfo = Singleton<TreasureKingMgr>.Instance.showCardList[i];
            TreasureShowProxy proxy = showProxyList[i];
            proxy.SetData(this, cardInfo);
        }
    }

    /// <summary>
    /// Same pattern for selectable cards; slot index i is passed along so SelectHandle can send it
    /// with the card id.
    /// </summary>
    void RefreshSelectProxy()
    {
        for (int i = 0; i < selectProxyList.Count; i++)
        {
            selectProxyList[i].parent.gameObject.SetActive(false);
        }

        for (int i = 0, max = Mathf.Min(Singleton<TreasureKingMgr>.Instance.selectCardList.Count, selectProxyList.Count); i < max; i++)
        {
            int cardId = Singleton<TreasureKingMgr>.Instance.selectCardList[i];
            TreasureSelectProxy proxy = selectProxyList[i];
            proxy.SetData(this, cardId, i);
        }
    }

    /// <summary>
    /// The packet body is not read; TreasureKingMgr's flag decides whether the select cards are
    /// redrawn with the refresh effect. Clearing the flag keeps later packets from replaying it,
    /// and the red flag is updated each time.
    /// </summary>
    void OnTreasureActivityPanel(NetworkPacket _msg)
    {
        if(Singleton<TreasureKingMgr>.Instance.needRefreshSelectCard)
        {
            UINormalEffect.BeginEffect(this, "UI_Kingtreasure_4", sptRefreshBg.gameObject, 0, 1f);
            RefreshSelectProxy();
            Singleton<TreasureKingMgr>.Instance.needRefreshSelectCard = false;
        }
        RefreshRefFlag();
    }

    /// <summary>
    /// The first argument is cast to DailyRefresh_ValueType; only the treasure selection count
    /// updates the remaining-times text.
    /// </summary>
    void OnDailyChalengeCountUpdate(params object[] _objs)
    {
        DailyRefresh_ValueType type = (DailyRefresh_ValueType)_objs[0];
        if (type == DailyRefresh_ValueType.TreasureSelectNum)
        {
            RefreshCurTime();
        }
    }

    void OnUpdateItem(params object[] _objs)
    {
        RefreshRefreshItemNum();
    }

    void RefreshIntroduce()
    {
        // Fills the tip with ShowNum and the added count that RefTreasureCount gives for the
        // current group.
        lblIntroduce.text = string.Format(GameMessage.GetLang("$Win_ActivityTreasure_Tip1"), ShowNum, RefTreasureCount.GetCurAddNum(Singleton<TreasureKingMgr>.Instance.curGroup));
    }

    void RefreshRefFlag()
    {
        sptRedFlag.gameObject.SetActive(Singleton<TreasureKingMgr>.Instance.HasReward());
    }

    void OnIntroduceClick()
    {
        BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.TreasureKing);
    }

    /// <summary>
    /// Checks run in order: no selections left shows a tooltip; failed crystal check stops; then a
    /// prompt asks for confirmation if a selectable card still matches an unconfirmed show card;
    /// otherwise the refresh request is sent at once.
    /// </summary>
    void OnRefreshClick()
    {
        if(Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.TreasureSelectNum) >= PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingNoTime"));
            return;
        }

        if (!Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(PluginSingleton<GeneralDefine>.Instance.TreasureRefreshCost))
        {
            return;
        }

        // The first match prompts and returns, so at most one confirmation shows.
        for(int i=0;i< Singleton<TreasureKingMgr>.Instance.selectCardList.Count; i++)
        {
            int selectId = Singleton<TreasureKingMgr>.Instance.selectCardList[i];
            for(int j=0;j< Singleton<TreasureKingMgr>.Instance.showCardList.Count;j++)
            {
                core.TreasureCardInfo.data showInfo = Singleton<TreasureKingMgr>.Instance.showCardList[j];
                if (showInfo == null) continue;
                // State 1 is the confirmed state that TreasureShowProxy marks with its tick; such
                // cards are not counted as matches.
                if (showInfo.state == 1)continue;
                if(showInfo.cardID == selectId)
                {
                    // The lambda sends the refresh only on confirm; cancel does nothing.
                    BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingHasTrue"), () => Singleton<TreasureKingMgr>.Instance.SendTreasureRefreshCard(), UnityEngineExtends.DoNothing);
                    return;
                }
            }
        }

        Singleton<TreasureKingMgr>.Instance.SendTreasureRefreshCard();
    }

    void OnRewardClick()
    {
        BaseWindowWrapper<ActivityTreasureReward>.instance.DoOpen();
    }
}

/// <summary>
/// One show slot: sets the card icon and, for state 1, shows the tick and plays the surround
/// effect.
/// </summary>
public class TreasureShowProxy : UIGroup
{
    UISprite sptItem;
    UISprite sptSure;

    core.TreasureCardInfo.data info;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptItem = parent.GetChildControl<UISprite>("Spt_Item");
        sptSure = parent.GetChildControl<UISprite>("Spt_Sure");
    }

    public void SetData(BaseWindow baseWindow,core.TreasureCardInfo.data _info)
    {
        parent.gameObject.SetActive(true);
        info = _info;
        RefIcon.SetSprite(sptItem, info.cardID);
        RefreshState(baseWindow);
    }

    /// <summary>
    /// With no card info, or a state other than 1, the effect is stopped; the tick shows only for
    /// state 1.
    /// </summary>
    void RefreshState(BaseWindow baseWindow)
    {
        if(info == null)
        {
            StopEffect();
            return;
        }
        sptSure.gameObject.SetActive(info.state == 1);
        if(info.state == 1)
        {
            PlayEffect(baseWindow, "UI_Surround_1");
        }
        else
        {
            StopEffect();
        }
    }
}

/// <summary>
/// One selectable card. A click sends its card id and slot index; it is highlighted while its id
/// matches a show card that is not yet confirmed.
/// </summary>
public class TreasureSelectProxy : UIGroup
{
    UISprite sptItem;

    int cardId;
    int selectIndex;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptItem = parent.GetChildControl<UISprite>("Spt_Item");
    }

    public void SetData(BaseWindow baseWindow,int _cardId,int _selectIndex)
    {
        parent.gameObject.SetActive(true);
        cardId = _cardId;
        selectIndex = _selectIndex;
        RefIcon.SetSprite(sptItem, _cardId);
        // AddMissingComponent returns the existing trigger on later calls, so repeated SetData
        // does not add triggers.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(parent);
        SetOnClickCall(SelectHandle,false);
        RefreshState(baseWindow);
    }

    void SelectHandle()
    {
        // Same limit check as OnRefreshClick, made before any request is sent.
        if(Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.TreasureSelectNum) >= PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingNoTime"));
            return;
        }
        Singleton<TreasureKingMgr>.Instance.SendTreasureSelectCard(cardId, selectIndex);
    }

    void RefreshState(BaseWindow baseWindow)
    {
        // Stopping first clears the highlight from a card that no longer matches; PlayEffect then
        // runs once for each unconfirmed show card with the same id.
        StopEffect();
        for (int j = 0; j < Singleton<TreasureKingMgr>.Instance.showCardList.Count; j++)
        {
            core.TreasureCardInfo.data showInfo = Singleton<TreasureKingMgr>.Instance.showCardList[j];
            if (showInfo == null) continue;
            if (showInfo.state == 1) continue;
            if (showInfo.cardID == cardId)
            {
                PlayEffect(baseWindow, "UI_Surround_1",1);
            }
        }
    }
}

/// <summary>
/// Reward list window: up to eight reward slots, a claim button enabled while TreasureKingMgr has a
/// reward to claim, and a redraw on the same panel packet that ActivityTreasure handles.
/// </summary>
public class ActivityTreasureReward : BaseWindowWrapper<ActivityTreasureReward>
{
    UIButton btnGetReward;
    UIButton btnClose;

    List<TreasureRewardProxy> rewardProxyList = new List<TreasureRewardProxy>();

    /// <summary>
    /// Number of reward slots, looked up as Reward/Reward1 to Reward/Reward8.
    /// </summary>
    int maxUINum = 8;

    protected override void OnInitUIControlLogic()
    {
        btnGetReward = uiPrefab.GetChildControl<UIButton>("Btn_Signup");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");

        EventDelegate.Set(btnGetReward.onClick, OnGetRewardClick);
        EventDelegate.Set(btnClose.onClick, DoClose);

        rewardProxyList.Clear();
        for (int i = 1; i <= maxUINum; i++)
        {
            GameObject go = uiPrefab.GetChildControl<Transform>("Reward/Reward" + i).gameObject;
            TreasureRewardProxy proxy = new TreasureRewardProxy();
            proxy.InitGroup(go);
            rewardProxyList.Add(proxy);
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 133, OnTreasureActivityPanel);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 133, OnTreasureActivityPanel);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWindow();
    }

    /// <summary>
    /// Hides every slot, which also stops its effect, then shows and fills the first ones that have
    /// reward data.
    /// </summary>
    void RefreshWindow()
    {
        for (int i = 0; i < rewardProxyList.Count; i++)
        {
            TreasureRewardProxy proxy = rewardProxyList[i];
            proxy.Show(false);
        }

        for (int i = 0, max = Mathf.Min(rewardProxyList.Count, Singleton<TreasureKingMgr>.Instance.rewardList.Count); i < max; i++)
        {
            TreasureRewardProxy proxy = rewardProxyList[i];
            proxy.Show(true);
            proxy.SetData(Singleton<TreasureKingMgr>.Instance.rewardList[i], this);
        }
        btnGetReward.isEnabled = Singleton<TreasureKingMgr>.Instance.HasReward();
        // The effect goes on the last slot in the list (the eighth), so the list must not be
        // empty.
        UIWidgetEffect.BeginEffect(this, "UI_Kingtreasure_7", rewardProxyList[rewardProxyList.Count - 1].parent);
    }

    void OnGetRewardClick()
    {
        Singleton<TreasureKingMgr>.Instance.SendTreasureGetReward();
    }

    void OnTreasureActivityPanel(NetworkPacket _msg)
    {
        RefreshWindow();
    }

    /// <summary>
    /// Added by ActivityTreasure as a one-shot open callback when the max score reward is reached;
    /// plays on the first slot with 3 passed to BeginEffect.
    /// </summary>
    public void PlayMaxScoreRewardEffect()
    {
        UINormalEffect.BeginEffect(this, "UI_Kingtreasure_9", rewardProxyList[0].parent,0,3);
    }
}

/// <summary>
/// One reward slot in the reward window: item icon and count, a score label, and a marker for each
/// state.
/// </summary>
public class TreasureRewardProxy : ItemGroup
{
    UISprite sptNoReach;
    UISprite sptHasGet;
    UILabel lblScore;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptNoReach = parent.GetChildControl<UISprite>("Spt_No");
        sptHasGet = parent.GetChildControl<UISprite>("Spt_Sure");
        lblScore = parent.GetChildControl<UILabel>("Lbl_Treasure");
        useItemTips = true;
        pivot = UIWidget.Pivot.Top;
    }

    public void SetData(core.UniformItem.data info,BaseWindow window)
    {
        RefUniformItem item = RefUniformItem.GetRef(info.itemID);
        // Without an item reference, the slot keeps whatever it showed before.
        if (item == null) return;
        SetGroupValue(item.ItemType, item.ItemID, info.count, false);
        sptHasGet.gameObject.SetActive(info.state == 1);
        // State 0 is unclaimed and state 1 claimed; the not-reached mark shows only when unclaimed
        // and curScore is below the reward score.
        sptNoReach.gameObject.SetActive(info.state == 0 && Singleton<TreasureKingMgr>.Instance.curScore < info.score);
        sptHasGet.type = isChip ? UIBasicSprite.Type.Simple : UIBasicSprite.Type.Sliced;
        // Unclaimed and reached means claimable, so the surround effect plays. Example: curScore
        // 40 with a score of 30 plays it, while a score of 50 shows the not-reached mark instead.
        if (info.state == 0 && Singleton<TreasureKingMgr>.Instance.curScore >= info.score)
        {
            PlayEffect(window, "UI_Surround_1");
        }
        else
        {
            StopEffect();
        }

        lblScore.text = info.score + GameMessage.GetLang("TreasureName");
        // With addUISpace set, the label is rebuilt with a space between the number and the name.
        if (PluginSingleton<VersionMgr>.Instance.addUISpace)
        {
            lblScore.text = info.score + " " + GameMessage.GetLang("TreasureName");
        }
    }

    public void Show(bool isShow)
    {
        parent.gameObject.SetActive(isShow);
        if(!isShow)
        {
            StopEffect();
        }
    }

    /// <summary>
    /// Starts a widget effect on this slot and scales it by _scale; the base implementation is not
    /// called.
    /// </summary>
    public override void PlayEffect(BaseWindow window, string _effectName, float _scale = 1)
    {
        UIWidgetEffect uiEffect = UIWidgetEffect.BeginEffect(window, _effectName, parent);
        uiEffect.ScaleEffect(_scale);
    }
}

/// <summary>
/// Links a UIWrapItem scrolling list to rank reward rows. One RankAndRewardGroup per reward row is
/// kept and reused, and UpdateScrollView binds a row to whichever list item GameObject the grid
/// hands over.
/// </summary>
public class WrapRankAndReward
{
    public UIPanel listPanel;           //列表panel
    public UIWrapItem wrapGrid;         //无极滚动
    public string title;                //活动名
    List<ArenaOpponentInfo> rankDatas = new List<ArenaOpponentInfo>();
    List<RankRewardInfo> rankRewards = new List<RankRewardInfo>();
    List<RankAndRewardGroup> rankRewardView = new List<RankAndRewardGroup>();

    /// <summary>
    /// Must run before RefreshListView. With a null panel it logs an error and returns, leaving
    /// wrapGrid unset.
    /// </summary>
    public void Init(UIPanel _panel, string _title)
    {
        if (_panel == null)
        {
            Debug.LogError("列表panel不存在或查找层级错误");
            return;
        }
        listPanel = _panel;
        wrapGrid = _panel.gameObject.GetComponentInChildrenFast<UIWrapItem>();
        wrapGrid.updateItem = UpdateScrollView;
        title = _title;
    }

    public void RefreshListView(List<ArenaOpponentInfo> _rankDatas, List<RankRewardInfo> _rankRewards)
    {
        rankDatas = _rankDatas;
        rankRewards = _rankRewards;

        // The view list only grows: 3 rewards and then 5 give 5 groups, and a later list of 2
        // keeps all 5, with the extra groups unused.
        for (int i = 0; i < rankRewards.Count; i++)
        {
            if (i >= rankRewardView.Count)
            {
                RankAndRewardGroup oneView = new RankAndRewardGroup();
                rankRewardView.Add(oneView);
            }
        }
        // Sets the row count the wrap grid scrolls over, then resets its position.
        wrapGrid.allItemCount = rankRewards.Count;
        wrapGrid.ResetPosition();
    }

    /// <summary>
    /// Skips indices past the reward list. InitGroup runs on each bind because the grid reuses
    /// GameObjects across rows, and the player row is looked up by the reward's rank in rankDatas.
    /// </summary>
    void UpdateScrollView(GameObject _item, int _oldIndex, int _curIndex)
    {
        if (_curIndex >= rankRewards.Count) return;

        RankAndRewardGroup listGroup = rankRewardView[_curIndex];
        RankRewardInfo reward = rankRewards[_curIndex];
        listGroup.InitGroup(_item);
        listGroup.SetGroupValue(ActivityMgr.GetRankPlayer(reward.rank, rankDatas), reward,title);
    }
}
