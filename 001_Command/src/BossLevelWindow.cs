/*
 * Drives the boss-level screen: it lists the player's active bosses and pending boss rewards as
 * rows in one scrolling table, and shows the chosen boss's details, 3D model and fight and invite
 * buttons. Server packets registered in OnPreOpen feed the row lists. The data always comes from
 * the BossLevelMgr singleton, and the packets only say when to re-read it. AddBossView,
 * RemoveBossView and the prize equivalents keep the bossViewList and prizeViewList dictionaries,
 * keyed by sId, in step with that manager. SelectBoss and UnSelectBoss switch the detail panel,
 * with currentSelect recording which boss is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossLevelWindow : BaseWindowWrapper<BossLevelWindow>
{
  private UIButton buttonFight;
  private UIButton buttonInvite;
  private UISprite inviteDone;
  private UITexture avatar;
  private GameObject avatarControl;
  private ModelPreview modelPreview;
  private UISprite bossElement;
  private UILabelEx bossLevel;
  private UILabelEx bossName;
  private UILabel recommendFightPowerLabel;
  private UILabel stoneLabel;
  private UILabel lblChipLimit;
  private UIPanel uiPanel_MySelf;
  private UITable uiGrid_MySelfBoss;
  private GameObject tempBoss;
  private GameObject tempPrize;
  private UILabelEx Lbl_AwakenLimit;
  /// <summary>
  /// Boss whose details fill the panel, or null while nothing is selected. SelectBoss compares it
  /// by reference to decide whether the model preview must be rebuilt.
  /// </summary>
  private BossLevelInfo currentSelect;
  private Dictionary<int, BossViewGroup> bossViewList = new Dictionary<int, BossViewGroup>();
  private Dictionary<int, PrizeViewGroup> prizeViewList = new Dictionary<int, PrizeViewGroup>();

  /// <summary>
  /// One boss row in the table. Its fields are bound to named children of a cloned template, and
  /// its click trigger sits on the row's select toggle.
  /// </summary>
  public class BossViewGroup : UIGroup
  {
    public UIToggle selectToggle;
    public UISprite friendSign;
    public UILabelEx bossLevel;
    public UILabelEx bossName;
    public UILabelEx surplusTime;
    public UILabelEx hpValue;
    public UIProgressBarEx bossHp;

    public override void InitGroup(GameObject _parent)
    {
      base.InitGroup(_parent);
      groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Tge_Select"));
      friendSign = _parent.GetChildControl<UISprite>("Spt_Friend");
      selectToggle = _parent.GetChildControl<UIToggle>("Tge_Select");
      bossLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
      bossName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
      surplusTime = _parent.GetChildControl<UILabelEx>("Lbl_Time");
      hpValue = _parent.GetChildControl<UILabelEx>("UIPrg_Hp/Lbl_Content");
      bossHp = _parent.GetChildControl<UIProgressBarEx>("UIPrg_Hp");
    }

    public void SetGroupValue(BossLevelInfo _bossInfo)
    {
      // sid is written before the null check, so a cleared row keeps sid 0, and CutDownTime looks
      // up that id on its next tick.
      sid = _bossInfo != null ? _bossInfo.sId : 0;
      if (_bossInfo == null)
      {
        ClearGroup();
        return;
      }

      // The friend marker shows for bosses owned by another player. Ids are compared after casting
      // the local id through ulong to long.
      friendSign.gameObject.SetActive(_bossInfo.ownerId != (long)(ulong)Singleton<PlayerInforMgr>.Instance.playerInfo.id);
      this.bossLevel.text = "Lv." + _bossInfo.bossGrade;
      bossName.text = _bossInfo.refData.BossLevelName();
      CutDownTime();
      // CutDownTime re-reads the boss from the manager by sid on every label update, so the
      // countdown follows the latest expiredTime rather than the object passed in here.
      EventDelegate.Add(surplusTime.UpdateCallBack, new EventDelegate.Callback(CutDownTime));

      RefCard card = RefCard.GetCardData(_bossInfo.refData.BOSSID);
      if (card != null)
      {
        // Remaining health as a fraction of the card's grown health at this grade, used both for
        // the bar and as a two-decimal percent label. Both are skipped when no card data exists.
        bossHp.value = _bossInfo.hp / card.GetGrowHp(_bossInfo.bossGrade);
        hpValue.text = string.Format("{0:P2}", _bossInfo.hp / card.GetGrowHp(_bossInfo.bossGrade));
      }
    }

    protected override void ClearGroup()
    {
      base.ClearGroup();
    }

    private void CutDownTime()
    {
      BossLevelInfo info = Singleton<BossLevelMgr>.Instance.GetBossInfo(sid);

      if (info == null)
        return;

      // Remaining time is expiredTime minus the local clock in seconds, formatted by TimeUtil.
      surplusTime.text = TimeUtil.SecondsToTime_Twe(info.expiredTime.Subtract(DateTime.Now).TotalSeconds);
    }
  }

  /// <summary>
  /// One claimable reward row. Clicking its receive button is what sends the claim (see
  /// AddPrizeView).
  /// </summary>
  public class PrizeViewGroup : UIGroup
  {
    public UILabelEx bossLevel;
    public UILabelEx bossName;

    public override void InitGroup(GameObject _parent)
    {
      base.InitGroup(_parent);
      groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Btn_Receive"));
      bossLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
      bossName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
    }

    public void SetGroupValue(BossPrizeInfo _prizeInfo)
    {
      sid = _prizeInfo != null ? _prizeInfo.sId : 0;
      if (_prizeInfo == null)
      {
        ClearGroup();
        return;
      }
      this.bossLevel.text = "Lv." + _prizeInfo.bossGrade;
      bossName.text = _prizeInfo.refData.BossLevelName();
    }

    /// <summary>
    /// Blanks the labels as well, so a reused row shows nothing stale.
    /// </summary>
    protected override void ClearGroup()
    {
      base.ClearGroup();
      this.bossLevel.text = string.Empty;
      bossName.text = string.Empty;
    }
  }

  protected override void OnInitUIControlLogic()
  {
    base.OnInitUIControlLogic();
    buttonFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
    buttonInvite = uiPrefab.GetChildControl<UIButton>("Btn_InviteFriends");
    inviteDone = uiPrefab.GetChildControl<UISprite>("Spt_InviteFriendDone");
    tempBoss = uiPrefab.GetChildControl<Transform>("Template/BossView").gameObject;
    tempPrize = uiPrefab.GetChildControl<Transform>("Template/PrizeView").gameObject;
    avatar = uiPrefab.GetChildControl<UITexture>("Texture_Boss");
    avatarControl = uiPrefab.GetChildControl<Transform>("Texture_BossControl").gameObject;
    bossElement = uiPrefab.GetChildControl<UISprite>("Spt_Element");
    bossLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossLevel");
    bossName = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossName");
    stoneLabel = uiPrefab.GetChildControl<UILabel>("Group_EvolveStone/Lbl_Value");
    uiPanel_MySelf = uiPrefab.GetChildControl<UIPanel>("UISv_MySelf/Panel");
    uiGrid_MySelfBoss = uiPrefab.GetChildControl<UITable>("UISv_MySelf/Panel/UIGrid");
    // Rows are ordered by the table's custom sort, and AddBossView and AddPrizeView encode an
    // order key in each row's GameObject name.
    uiGrid_MySelfBoss.sorting = UITable.Sorting.Custom;
    recommendFightPowerLabel = uiPrefab.GetChildControl<UILabel>("Lbl_FightForce");
    lblChipLimit = uiPrefab.GetChildControl<UILabel>("Lbl_ChipLimit");
    // Shows today's card-chip count against the general chip limit. It is refreshed again after
    // each successful reward claim.
    lblChipLimit.text = string.Format(GameMessage.GetLang("$BossLevel_ChipLimit"), Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.LimitDailyCardChipCount), Singleton<GeneralDefine>.Instance.BossChipLimit);
    EventDelegate.Set(buttonFight.onClick, new EventDelegate.Callback(PrepareFightBoss));
    EventDelegate.Set(buttonInvite.onClick, new EventDelegate.Callback(InviteFriend));


    Lbl_AwakenLimit = uiPrefab.GetChildControl<UILabelEx>("Lbl_AwakenLimit");
    Lbl_AwakenLimit.text = GameMessage.GetLang("$BossLevel_AwakenLimit", RefFactor.GetRefFactor("BossLevelJX_Times").Value);

    subUIPanels.Add(uiPanel_MySelf);

    // Starts in the empty state: no selection, fight button disabled, labels blank.
    UnSelectBoss();
  }

  protected override void OnPreOpen()
  {
    base.OnPreOpen();
    // Clears any selection left from a previous opening before new lists arrive.
    UnSelectBoss();
    //Add Event
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 33, OnGetBossLevelListMsg);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 34, OnGetBossLevelInfo);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 35, OnDelBossLevelInfo);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 38, OnGetBossPrizeResult);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 39, OnGetBossPrizeList);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 40, OnGetBossPrizeInfo);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 41, OnDelBossPrize);
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 53, OnInviteFriend);
    Singleton<ProtolHandler>.Instance.RegisterHandler(4, 1, OnUpdateDailyEvolStone);
    Singleton<ProtolHandler>.Instance.RegisterHandler(4, 2, OnUpdateDailyEvolStone);
    Singleton<ProtolHandler>.Instance.RegisterHandler(4, 32, OnUpdateDailyEvolStone);

    WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);
    //引导
    WinMsg.RegisterMsg(WinMsgType.GuideEnd, OnGuideFight);
    EventDelegate.Add(Launch.OnClickReturn, OnReturn);

    PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.BossLevel);

    // The list requests go out only after the handlers are registered, so their replies reach
    // OnGetBossLevelListMsg and OnGetBossPrizeList.
    Singleton<BossLevelMgr>.Instance.Send_RequireBossLevelList();
    Singleton<BossLevelMgr>.Instance.Send_RequireBossPrizeList();
    Singleton<DailyRefreshValueMgr>.Instance.SendQueryEvoleStone();
  }

  protected override void OnOpen()
  {
    base.OnOpen();
    RefreshAwakenLimit();
  }

  protected override void OnPreClose()
  {
    base.OnPreClose();
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 33, OnGetBossLevelListMsg);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 34, OnGetBossLevelInfo);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 35, OnDelBossLevelInfo);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 38, OnGetBossPrizeResult);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 39, OnGetBossPrizeList);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 40, OnGetBossPrizeInfo);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 41, OnDelBossPrize);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 53, OnInviteFriend);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 1, OnUpdateDailyEvolStone);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 2, OnUpdateDailyEvolStone);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 32, OnUpdateDailyEvolStone);
    WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);

    WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideFight);
    EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
  }

  protected override void OnClose()
  {
    base.OnClose();
    UnSelectBoss();
  }

  private void RefreshBossViewList()
  {
    // Keys are copied first because rows are removed from the dictionary during the loop, and
    // changing a Dictionary while enumerating it throws.
    List<int> removeIdList = new List<int>(bossViewList.Keys);
    for (int i = 0, cnt = removeIdList.Count; i != cnt; i++)
    {
      if (Singleton<BossLevelMgr>.Instance.GetBossInfo(removeIdList[i]) == null)
        RemoveBossView(removeIdList[i]);
    }
    // Every boss the manager holds is added or refreshed, so existing rows get new values and
    // missing ones are created.
    foreach (KeyValuePair<int, BossLevelInfo> pair in Singleton<BossLevelMgr>.Instance.bossInfoList)
    {
      AddBossView(pair.Value);
    }
    uiGrid_MySelfBoss.Reposition();

    // With at least one boss present, the guide is told so, and focus goes to the first row the
    // dictionary enumerates, which is not necessarily the first row on screen.
    if (bossViewList.Count > 0)
    {
      WinMsg.SendMsg(WinMsgType.GuideBossLevel, new object[] { 0 });

      foreach (BossViewGroup groupValue in bossViewList.Values)
      {
        WinMsg.SendMsg(WinMsgType.FocusGroup, new object[] { groupValue.parent });
        break;
      }
    }
  }

  private void RefreshPrizeViewList()
  {
    List<int> removeIdList = new List<int>(prizeViewList.Keys);
    for (int i = 0, cnt = removeIdList.Count; i != cnt; i++)
    {
      if (Singleton<BossLevelMgr>.Instance.GetPrizeInfo(removeIdList[i]) == null)
        RemovePrizeView(removeIdList[i]);
    }
    foreach (KeyValuePair<int, BossPrizeInfo> pair in Singleton<BossLevelMgr>.Instance.prizeInfoList)
    {
      AddPrizeView(pair.Value);
    }
    uiGrid_MySelfBoss.Reposition();

    // Until guide 52 has been done, a guide circle is placed on the first prize row's receive
    // button.
    if (prizeViewList.Count > 0 && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(52))
    {
      foreach (PrizeViewGroup group in prizeViewList.Values)
      {
        UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", group.groupButton.gameObject, true);
        break;
      }
    }
    // Evolve-stone counter as "today's count/daily limit". OnUpdateDailyEvolStone writes the same
    // text.
    stoneLabel.text = string.Format("{0}/{1}", Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.LimitDailyItemCount), Singleton<GeneralDefine>.Instance.LimitBossEvolveStone);
  }

  private void AddBossView(BossLevelInfo _info)
  {
    if (_info == null || _info.refData == null)
      return;

    BossViewGroup group = null;
    // Existing rows are reused and only re-filled, so repeated info packets for one sId never
    // duplicate a row.
    if (!bossViewList.TryGetValue(_info.sId, out group))
    {
      group = new BossViewGroup();
      GameObject groupParent = NGUITools.AddChild(uiGrid_MySelfBoss.gameObject, tempBoss);
      group.InitGroup(groupParent);
      group.parent.SetActive(true);

      // The row must be in bossViewList before SelectBoss runs below, because SelectBoss indexes
      // the dictionary by sId and would throw for a missing key.
      bossViewList.Add(_info.sId, group);
    }

    // The first boss added while nothing is selected becomes the selection automatically.
    if (currentSelect == null || currentSelect.sId == 0)
      SelectBoss(_info);

    group.SetGroupValue(_info);
    group.SetOnClickCall(() =>
    {
      SelectBoss(_info);
    });

    // Order key: grade times 1000000, plus 100000 for the player's own boss, or 200000 plus hp
    // times 10000 for someone else's. For example, an own boss at grade 3 gives 3100000 and a row
    // name of "b3100000".
    int extendSort = _info.bossGrade * 1000000 + (_info.ownerId == (long)(ulong)Singleton<PlayerInforMgr>.Instance.playerInfo.id ? 100000 : 200000 + _info.hp * 10000);
    group.parent.name = "b" + extendSort;
    uiGrid_MySelfBoss.repositionNow = true;
  }

  /// <summary>
  /// Clears the selection when the removed boss was selected, destroys its row, then selects the
  /// first boss the dictionary enumerates. That happens even when a different boss was selected
  /// before.
  /// </summary>
  private void RemoveBossView(int _sid)
  {
    if (currentSelect != null && currentSelect.sId == _sid)
      UnSelectBoss();

    if (bossViewList.ContainsKey(_sid))
    {
      bossViewList[_sid].parent.Destroy();
      bossViewList.Remove(_sid);
      uiGrid_MySelfBoss.repositionNow = true;
    }

    foreach (int key in bossViewList.Keys)
    {
      SelectBoss(Singleton<BossLevelMgr>.Instance.GetBossInfo(key));
      break;
    }
  }

  private void RefreshAwakenLimit()
  {
    // Remaining awakenings today = configured daily times minus today's used count. For example, 3
    // allowed and 1 used gives 2.
    int lave = RefFactor.GetRefFactor("BossLevelJX_Times").Value - Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.BossLevelJX);
    // The count is wrapped in an inline colour tag that differs when nothing is left. The label
    // tint is set to white so that tag colour shows unaltered.
    Lbl_AwakenLimit.text = GameMessage.GetLang("$BossLevel_AwakenLimit", string.Format("{0}{1}[-]", lave == 0 ? "[ff4d08]" : "[2e1808]", lave));
    Lbl_AwakenLimit.color = Color.white;
  }

  private void AddPrizeView(BossPrizeInfo _info)
  {
    if (_info == null || _info.refData == null)
      return;

    PrizeViewGroup group = null;
    if (!prizeViewList.TryGetValue(_info.sId, out group))
    {
      group = new PrizeViewGroup();
      GameObject groupParent = NGUITools.AddChild(uiGrid_MySelfBoss.gameObject, tempPrize);
      group.InitGroup(groupParent);
      group.parent.SetActive(true);
      // Prize rows are named "a" plus the time left when the row was created, which keeps them
      // apart from the "b" boss rows in the table's ordering. The name is not updated on later
      // refreshes.
      group.parent.name = "a" + _info.expiredTime.Subtract(DateTime.Now).ToString();
      uiGrid_MySelfBoss.repositionNow = true;
      prizeViewList.Add(_info.sId, group);
    }

    group.SetGroupValue(_info);
    // The click callback captures this BossPrizeInfo. It is replaced each time the row is
    // re-filled, so it follows the latest packet.
    group.SetOnClickCall(() =>
    {
      ReceiveReward(_info);
    });
  }

  private void RemovePrizeView(int _sid)
  {
    if (prizeViewList.ContainsKey(_sid))
    {
      prizeViewList[_sid].parent.Destroy();
      // The guide circle placed by RefreshPrizeViewList is stopped on the row's button before the
      // dictionary entry is dropped.
      UIWidgetEffect.StopEffect(prizeViewList[_sid].groupButton.gameObject);
      prizeViewList.Remove(_sid);
      uiGrid_MySelfBoss.repositionNow = true;
    }
  }

  /// <summary>
  /// Updates the level, name, element icon, row toggle and invite state on every call. The model
  /// preview and recommended power are rebuilt only when a different BossLevelInfo object is
  /// chosen.
  /// </summary>
  private void SelectBoss(BossLevelInfo _info)
  {
    if (_info == null)
      return;

    buttonFight.isEnabled = true;
    // card is used without a null check here, unlike in BossViewGroup.SetGroupValue.
    RefCard card = RefCard.GetCardData(_info.refData.BOSSID);

    bossLevel.text = "Lv." + _info.bossGrade;
    bossName.text = _info.refData.BossLevelName();
    RefIcon.SetSprite(bossElement, Singleton<GeneralDefine>.Instance.GetElementIcon(card.ElementID));

    bossViewList[_info.sId].selectToggle.value = true;

    // Inviting is offered only for a boss not yet shared that has been attempted at least once.
    // Guide 53 then highlights the button until that guide is finished.
    bool inviteState = !_info.isShared && _info.attempts >= 1;
    buttonInvite.gameObject.SetActive(inviteState);
    if (inviteState && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(53))
    {
      UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonInvite.gameObject, true);
    }
    else{
      UIWidgetEffect.StopEffect(buttonInvite.gameObject);
    }
    // The "invited" marker shows only for the player's own shared boss.
    inviteDone.gameObject.SetActive(_info.isShared && _info.ownerId == (long)(ulong)Singleton<PlayerInforMgr>.Instance.playerInfo.id);

    if (currentSelect == _info)
      return;
    currentSelect = _info;

    // The old preview is destroyed before a new one is created, so only one model is held in
    // modelPreview at a time.
    ModelPreviewManager.Instance.DestroyModelPreview(modelPreview, avatarControl.gameObject, avatar);
    modelPreview = null;
    modelPreview = ModelPreviewManager.Instance.CreateModelPreview(card, avatar);
    if (modelPreview != null)
    {
      // Clicks and drags on the avatar area are forwarded to the preview, presumably to turn or
      // interact with the model. This is set only when a preview was created.
      UIEventListener.Get(avatarControl.gameObject).onClick = modelPreview.ClickAvatar;
      UIEventListener.Get(avatarControl.gameObject).onDrag = modelPreview.DragAvatar;
    }
    recommendFightPowerLabel.text = string.Format("{0}", _info.refData.RecommendFightPower);
  }

  /// <summary>
  /// Returns the detail panel to its empty state. It runs at init, before opening, on close, and
  /// when the selected boss is removed.
  /// </summary>
  private void UnSelectBoss()
  {
    currentSelect = null;
    UIWidgetEffect.StopEffect(buttonFight.gameObject);
    ModelPreviewManager.Instance.DestroyModelPreview(modelPreview, avatarControl.gameObject, avatar);
    modelPreview = null;

    buttonFight.isEnabled = false;
    buttonInvite.gameObject.SetActive(false);
    UIWidgetEffect.StopEffect(buttonInvite.gameObject);
    inviteDone.gameObject.SetActive(false);

    bossLevel.text = string.Empty;
    bossName.text = string.Empty;
    RefIcon.SetSprite(bossElement, string.Empty);
    recommendFightPowerLabel.text = string.Empty;

  }

  /// <summary>
  /// With no selection, a prompt is shown. Otherwise the separate info window opens for the
  /// selected boss, and the fight starts from there.
  /// </summary>
  private void PrepareFightBoss()
  {
    if (currentSelect == null)
    {
      BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip("boss 不存在", (EventDelegate.Callback)null);
      return;
    }

    BossLevelInfoWindow.instance.OpenBossLevelInfoWindow(currentSelect);
  }

  protected void ReceiveReward(BossPrizeInfo _info)
  {
    Singleton<BossLevelMgr>.Instance.Send_ReceiveBossPrize(_info.sId);
  }

  private void InviteFriend()
  {
    // With an empty friend list, the friend window opens instead of sending the invite.
    if (Singleton<FriendMgr>.Instance.friendList.Count == 0)
    {
      DefaultOpen.OnGameFriendWindow();
      return;
    }

    Singleton<BossLevelMgr>.Instance.Send_InviteFriend(currentSelect.sId);
  }

  private void OnGuideFight(object[] _objs)
  {
    // The message carries the finished guide id as an int in its first slot. Id 1401 highlights
    // the fight button, but only while a boss is selected.
    int guideID = (int)_objs[0];
    if (guideID == 1401 && currentSelect != null)
    {
      UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonFight.gameObject, true);
    }
  }

  #region Server

  private void OnGetBossLevelListMsg(RenreVio.NetworkPacket _msg)
  {
    // The packet body is not read here, because the list comes from BossLevelMgr.
    RefreshBossViewList();
  }

  private void OnGetBossLevelInfo(RenreVio.NetworkPacket _msg)
  {
    c2g.S_BossLevelInfo.data packetData = _msg.GetPacketData<c2g.S_BossLevelInfo.data>();
    // The boss is looked up again in the manager by the packet's sId, so AddBossView gets the
    // manager's object, and it returns early if the lookup is null.
    AddBossView(Singleton<BossLevelMgr>.Instance.GetBossInfo(packetData.info.sId));
  }

  private void OnDelBossLevelInfo(RenreVio.NetworkPacket _msg)
  {
    c2g.S_DelBossLevelInfo.data packetData = _msg.GetPacketData<c2g.S_DelBossLevelInfo.data>();
    RemoveBossView(packetData.sId);
  }

  private void OnGetBossPrizeResult(RenreVio.NetworkPacket _msg)
  {
    c2g.S_ReceiveBossLevelRewards.data packetData = _msg.GetPacketData<c2g.S_ReceiveBossLevelRewards.data>();
    // Failed claims are ignored, and the rows are left unchanged until a delete packet arrives.
    if (packetData.success)
    {
      List<RewardStruct> rewardList = RefReward.GetCombineRewardList(packetData.prizeList);
      Singleton<GameGuideMgr>.Instance.FinishGuideGroup(52, true);
      GetRewardWindow.Open();
      GetRewardWindow.instance.SetData(rewardList);
      // A tip is added when today's evolve-stone count has reached the daily limit.
      if (Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.LimitDailyItemCount) >= Singleton<GeneralDefine>.Instance.LimitBossEvolveStone)
        GetRewardWindow.instance.SetTips(GameMessage.GetLang("LimitEvolveStone"));
      // OnReturn is removed before the conditional add, so repeated claims never stack it. It is
      // attached only when both lists are empty, so closing the reward window then leaves this
      // screen.
      EventDelegate.Remove(GetRewardWindow.instance.OnCloseCallBack, OnReturn);
      if (prizeViewList.Count <= 0 && bossViewList.Count <= 0)
        EventDelegate.Add(GetRewardWindow.instance.OnCloseCallBack, OnReturn, true);
      lblChipLimit.text = string.Format(GameMessage.GetLang("$BossLevel_ChipLimit"), Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.LimitDailyCardChipCount), Singleton<GeneralDefine>.Instance.BossChipLimit);
    }
  }

  private void OnGetBossPrizeList(RenreVio.NetworkPacket _msg)
  {
    RefreshPrizeViewList();
  }

  private void OnGetBossPrizeInfo(RenreVio.NetworkPacket _msg)
  {
    c2g.S_BossLevelInfoForPrize.data packetData = _msg.GetPacketData<c2g.S_BossLevelInfoForPrize.data>();
    AddPrizeView(Singleton<BossLevelMgr>.Instance.GetPrizeInfo(packetData.info.sId));
  }

  private void OnDelBossPrize(RenreVio.NetworkPacket _msg)
  {
    c2g.S_DelBossLevelInfoForPrize.data packetData = _msg.GetPacketData<c2g.S_DelBossLevelInfoForPrize.data>();
    RemovePrizeView(packetData.sId);
  }

  private void OnInviteFriend(RenreVio.NetworkPacket _msg)
  {
    c2g.S_InviteFriendsFightBoss.data packetData = _msg.GetPacketData<c2g.S_InviteFriendsFightBoss.data>();
    if (packetData.success)
    {
      // On success the invite button and its guide circle are removed, guide 53 is finished, and
      // the "invited" marker is shown. This mirrors what SelectBoss would show for a shared boss.
      BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("InviteSucceedAndShardBossInfo"), (EventDelegate.Callback)null);

      buttonInvite.gameObject.SetActive(false);
      Singleton<GameGuideMgr>.Instance.FinishGuideGroup(53, true);
      UIWidgetEffect.StopEffect(buttonInvite.gameObject);
      inviteDone.gameObject.SetActive(true);
    }
  }

  private void OnUpdateDailyEvolStone(RenreVio.NetworkPacket _msg)
  {
    stoneLabel.text = string.Format("{0}/{1}", Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.LimitDailyItemCount), Singleton<GeneralDefine>.Instance.LimitBossEvolveStone);
  }

  /// <summary>
  /// Daily counters changed, so the remaining-awakening label is recomputed.
  /// </summary>
  void OnDailyRefreshEvent(object[] _objs)
  {
    RefreshAwakenLimit();
  }
  #endregion
}
