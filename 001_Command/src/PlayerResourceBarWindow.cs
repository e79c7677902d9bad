/*
 * Draws the bar of player resources and status (activity, gold, crystal, level, exp, VIP, name,
 * portrait, mail and chat badges) and switches it between two layouts. Container_Main is shown
 * only for ToggleWindow.Home; every other state shows Container_Level, whose back button label and
 * click target are set by SwitchWindow. RefreshView reads everything from PlayerInforMgr and
 * rewrites both layouts at once. It runs on open and from each network, mail, name and icon
 * handler. Those handlers are added in OnPreOpen and removed in OnPreClose, and
 * OnInitUIControlLogic must already have resolved the controls they touch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RenreVio;

public class PlayerResourceBarWindow : BaseWindowWrapper<PlayerResourceBarWindow>
{
  /// <summary>
  /// Written only by SwitchWindow and read by ShowCurrentGroup to pick the layout and the active
  /// view-group objects.
  /// </summary>
  public ToggleWindow currentType;

  /// <summary>
  /// Objects shown only while their key equals currentType. Every enum value gets an empty list at
  /// init, so lookups in ShowCurrentGroup never miss.
  /// </summary>
  private Dictionary<ToggleWindow,List<GameObject>> viewGroupList = new Dictionary<ToggleWindow, List<GameObject>>();

  //main view
  private ResourceUIButton mainStrength;
  /// <summary>
  /// Exposes only the main-layout gold group; the level-layout copy (otherGold) is not reachable
  /// from outside.
  /// </summary>
  public ResourceUIButton MainGold { 
    get
    {
      return mainGold;
    }
  }
  private ResourceUIButton mainGold;
  private ResourceUIButton mainCystal;
  private UILabelEx playerLevel;
  private UILabelEx name;
  private UILabelEx extraName;
  private UISprite portrait;
  private UIProgressBarEx exp;
  private UILabelEx percent;
  private UILabelEx mailTag;
  private UIButton mail;
  private UIButton chat;
  private UIEventTrigger portraitEvent;
  private GameObject containerMain;
  /// <summary>
  /// Built at field initialisation but bound to its scene object only in OnInitUIControlLogic, so
  /// SetVipGroup must not run before that.
  /// </summary>
  private VIPGroup vipGroup = new VIPGroup();

  //level view
  private ResourceUIButton otherStrength;
  /// <summary>
  /// Level-layout copies of the three main resource groups; RefreshView writes the same values to
  /// both copies.
  /// </summary>
  private ResourceUIButton otherGold;
  private ResourceUIButton otherCystal;

  private GameObject containerBack;
  private UIButtonEx levelBack;
  private UILabelEx scenTitle;

  protected override void OnInitCfg ()
  {
    base.OnInitCfg ();
  }

  /// <summary>
  /// Each resource group exists twice, once per container, and both copies get the same handlers,
  /// so the strength tooltip and the add buttons behave the same in either layout.
  /// </summary>
  protected override void OnInitUIControlLogic ()
  {
    mainStrength = new ResourceUIButton ();
    mainStrength.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Main/Group_Strength").gameObject);
    mainGold = new ResourceUIButton ();
    mainGold.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Main/Group_Gold").gameObject);
    mainCystal = new ResourceUIButton ();
    mainCystal.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Main/Group_CryStal").gameObject);
    otherStrength = new ResourceUIButton ();
    otherStrength.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Level/Group_Strength").gameObject);
    otherGold = new ResourceUIButton ();
    otherGold.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Level/Group_Gold").gameObject);
    otherCystal = new ResourceUIButton ();
    otherCystal.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Level/Group_CryStal").gameObject);
    // Press shows the activity tooltip and release hides it, so the tip is visible only while the
    // group is held.
    EventDelegate.Set (mainStrength.groupButton.onPress, OpenStrengthTips);
    EventDelegate.Set (mainStrength.groupButton.onRelease, CloseStrengthTips);
    EventDelegate.Set (mainStrength.add.onClick, OnAddStrengthEvent);
    EventDelegate.Set (otherStrength.groupButton.onPress, OpenStrengthTips);
    EventDelegate.Set (otherStrength.groupButton.onRelease, CloseStrengthTips);
    EventDelegate.Set (otherStrength.add.onClick, OnAddStrengthEvent);
    // Gold add buttons open BuyGoldWindow directly instead of going through ProcessAddEvent.
    EventDelegate.Set (mainGold.add.onClick, OpenGoldTreeWindow);
    EventDelegate.Set (mainCystal.add.onClick, OnAddCystalEvent);
    EventDelegate.Set (otherGold.add.onClick, OpenGoldTreeWindow);
    EventDelegate.Set (otherCystal.add.onClick, OnAddCystalEvent);
    playerLevel = uiPrefab.GetChildControl<UILabelEx> ("Container_Main/Upper_BGone/Lbl_Level");
    vipGroup.InitGroup (uiPrefab.GetChildControl<Transform> ("Container_Main/Upper_BGone/Spt_Vip").gameObject);
    name = uiPrefab.GetChildControl<UILabelEx> ("Container_Main/Upper_BGone/Lbl_Name");
    extraName = uiPrefab.GetChildControl<UILabelEx> ("Container_Main/Upper_BGone/Lbl_NameExtra");
    portrait = uiPrefab.GetChildControl<UISprite> ("Container_Main/Upper_BGone/Spt_Portrait");
    exp = uiPrefab.GetChildControl<UIProgressBarEx> ("Container_Main/Upper_BGone/UIPrg_Exp");
    percent = uiPrefab.GetChildControl<UILabelEx> ("Container_Main/Upper_BGone/UIPrg_Exp/Content");
    mailTag = uiPrefab.GetChildControl<UILabelEx> ("Container_Main/Btn_Mail/Lbl_Tag");
    mail = uiPrefab.GetChildControl<UIButton> ("Container_Main/Btn_Mail");
    chat = uiPrefab.GetChildControl<UIButton> ("Container_Main/Btn_Chat");
    // AddMissingComponent adds a UIEventTrigger only if the panel lacks one, making the whole
    // upper background clickable to open the player window.
    portraitEvent = uiPrefab.GetChildControl<Transform> ("Container_Main/Upper_BGone").gameObject.AddMissingComponent<UIEventTrigger>();
    EventDelegate.Set (portraitEvent.onClick, DefaultOpen.OpenPlayerWindow);
    EventDelegate.Set (chat.onClick, DefaultOpen.OpenChatWindow);
    EventDelegate.Set (mail.onClick, DefaultOpen.OpenMailWindow);
    containerMain = uiPrefab.GetChildControl<Transform> ("Container_Main").gameObject;


    //level back view
    containerBack = uiPrefab.GetChildControl<Transform> ("Container_Level").gameObject;
    levelBack = uiPrefab.GetChildControl<UIButtonEx> ("Container_Level/Btn_Back");
    scenTitle = uiPrefab.GetChildControl<UILabelEx> ("Container_Level/Lbl_SceneTitle");
    // Gives each enum value its own list; only Level gets an entry (the scene title), so only that
    // state ever shows it.
    foreach(ToggleWindow key in Enum.GetValues(typeof(ToggleWindow)))
    {
      viewGroupList[key] = new List<GameObject>();
    }
    viewGroupList [ToggleWindow.Level].Add (scenTitle.gameObject);

    // The chat badge starts hidden and empty; OnChatNotify and OnWindowOpen decide its visibility
    // from then on.
    chatButtonRedLabel = chat.gameObject.GetChildControl<UILabel>("Lbl_Tag");
    NGUITools.SetActive (chatButtonRedLabel.gameObject, false);
    chatButtonRedLabel.text = string.Empty;

    // Fills the widgets once at init. The LevelSelect message is registered here rather than in
    // OnPreOpen, and it is not removed in OnPreClose.
    RefreshView ();
    WinMsg.RegisterMsg (WinMsgType.LevelSelect, OnLevelName);
  }

  /// <summary>
  /// Expects _objs[0] to be a RefScene: its name goes on the back button and its section on the
  /// scene title, which only the Level state shows.
  /// </summary>
  void OnLevelName(params object[] _objs)
  {
    RefScene scene = (RefScene)_objs [0];
    levelBack.content.text = scene.GetName();
    scenTitle.text = scene.GetSection();
  }

  /// <summary>
  /// Rebuilds every widget from the current player state. The activity text carries an NGUI colour
  /// tag closed by [-]. With a max of 100: activity 120 gives "[00FF00]120[-]/100" (green), 0 or
  /// less gives red, and 50 gives white.
  /// </summary>
  protected void RefreshView()
  {
    string color = string.Empty;
    if(Singleton<PlayerInforMgr>.Instance.playerInfo.activity > Singleton<PlayerInforMgr>.Instance.GetMaxActivity())
    {
      color = "[00FF00]";
    }
    else if(Singleton<PlayerInforMgr>.Instance.playerInfo.activity <= 0)
    {
      color = "[FF0000]";
    }
    else
    {
      color = "[FFFFFF]";
    }
    string strValue = string.Format("{0}{1}[-]/{2}", color, Singleton<PlayerInforMgr>.Instance.playerInfo.activity, Singleton<PlayerInforMgr>.Instance.GetMaxActivity());
    mainStrength.value.SetText (strValue, UIAnimType.ScaleTransform);
    otherStrength.value.SetText (strValue, UIAnimType.ScaleTransform);
    mainGold.value.SetText (Singleton<PlayerInforMgr>.Instance.playerInfo.money, UIAnimType.ScaleTransform);
    otherGold.value.SetText (Singleton<PlayerInforMgr>.Instance.playerInfo.money, UIAnimType.ScaleTransform);
    mainCystal.value.SetText (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal, UIAnimType.ScaleTransform);
    otherCystal.value.SetText (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal, UIAnimType.ScaleTransform);
    playerLevel.text = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel.ToString();
    // Exp is a fraction of the exp needed at the current team level: 250 of 1000 gives 0.25, and
    // {0:P0} prints it as a whole percentage such as 25%.
    float progress = (float)Singleton<PlayerInforMgr>.Instance.playerInfo.exp / (float)RefTeamexp.GetUpgradeExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel);
    exp.value = progress;
    percent.text = string.Format ("{0:P0}", progress);
    vipGroup.SetVipGroup (Singleton<PlayerInforMgr>.Instance.GetVipInfo ().VIPLevel);
    // openVipView chooses which of the two labels shows the name; the other is blanked, so only
    // one label is ever filled.
    name.text = Singleton<VersionMgr>.Instance.openVipView ? Singleton<PlayerInforMgr>.Instance.playerInfo.name : string.Empty;
    extraName.text = Singleton<VersionMgr>.Instance.openVipView ? string.Empty : Singleton<PlayerInforMgr>.Instance.playerInfo.name;

    SetPortrait ();
    // The mail badge is refreshed on each redraw, which is why OnUpdateMailCount simply calls
    // RefreshView.
    SetTag (TagType.Mail, Singleton<MailMgr>.Instance.GetRemainMail ());
  }

  /// <summary>
  /// Every registration here has a matching removal in OnPreClose; adding one without the other
  /// leaves a handler attached to a closed window.
  /// </summary>
  protected override void OnPreOpen()
  {
    base.OnPreOpen ();
    Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, RefreshPlayerMoneyChange, false);
    Singleton<ProtolHandler>.Instance.RegisterHandler(2, 4, RefreshPlayerLevelExpChange, false);
    Singleton<ProtolHandler>.Instance.RegisterHandler(2, 6, RefreshPlayerActivityChange, false);
    Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange, false);
    Singleton<ProtolHandler>.Instance.RegisterHandler(2, 22, OnChatNotify, false);
    WinMsg.RegisterMsg (WinMsgType.UpdateMailCount, OnUpdateMailCount);
    Singleton<PlayerInforMgr>.Instance.changePlayerNameEvent += OnPlayerChangeNameEvent;
    Singleton<PlayerInforMgr>.Instance.changePlayerIconEvent += OnChangePlayerIconEvent;
    WinMsg.RegisterMsg (WinMsgType.WindowOpen, OnWindowOpen);
  }

  protected override void OnOpen ()
  {
    base.OnOpen ();
    // Reuses the chat handler with a null packet to set the badge on open; the handler never reads
    // its packet, so null is accepted.
    OnChatNotify (null);
    RefreshView ();
  }

  protected override void OnPreClose()
  {
    base.OnPreClose ();
    Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, RefreshPlayerMoneyChange);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 4, RefreshPlayerLevelExpChange);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 6, RefreshPlayerActivityChange);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);
    Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 22, OnChatNotify);
    WinMsg.UnregisterMsg (WinMsgType.UpdateMailCount, OnUpdateMailCount);
    Singleton<PlayerInforMgr>.Instance.changePlayerNameEvent -= OnPlayerChangeNameEvent;
    Singleton<PlayerInforMgr>.Instance.changePlayerIconEvent -= OnChangePlayerIconEvent;
    WinMsg.UnregisterMsg (WinMsgType.WindowOpen, OnWindowOpen);
  }

  protected override void OnClose ()
  {
    base.OnClose ();
  }

  void OpenStrengthTips()
  {
    Singleton<FontToolTips>.Instance.ShowTips (mainGold.bg.gameObject, UIWidget.Pivot.Bottom);
    // While shown, the tooltip label's update callback keeps rewriting its text with the current
    // recovery tip.
    EventDelegate.Add (Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateStrengthTips);
  }

  void UpdateStrengthTips()
  {
    Singleton<FontToolTips>.Instance.tipsLabel.text = Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.GetRecoverTips();
  }

  void CloseStrengthTips()
  {
    // Undoes OpenStrengthTips: the null anchor is passed to ShowTips, and the update callback is
    // removed so it no longer writes to the shared tooltip label.
    Singleton<FontToolTips>.Instance.ShowTips (null, UIWidget.Pivot.Bottom);
    EventDelegate.Remove (Singleton<FontToolTips>.Instance.tipsLabel.UpdateCallBack, UpdateStrengthTips);
  }

  void OnAddStrengthEvent()
  {
    ProcessAddEvent (DailyRefresh_ValueType.Buy_Power_Times);
  }

  void OnAddTokenEvent()
  {
    ProcessAddEvent (DailyRefresh_ValueType.Buy_Token_Times);
  }





  public void OpenGoldTreeWindow()
  {
    BaseWindowWrapper<BuyGoldWindow>.Open ();
  }

  void OnAddCystalEvent()
  {
    DefaultOpen.OpenRechargeWindow ();
  }

  protected void OpenNoticeEvent()
  {
    GameMessage.ShowMessage ("notopen");
  }

  /// <summary>
  /// Only the power and gold buy types do anything; any other value falls through the switch
  /// without an effect.
  /// </summary>
  private void ProcessAddEvent(DailyRefresh_ValueType _type)
  {
    switch (_type)
    {
    case DailyRefresh_ValueType.Buy_Power_Times:
      Singleton<PlayerInforMgr>.Instance.PopToBuyActivity();
      break;
    case DailyRefresh_ValueType.Buy_Gold_Times:
      Singleton<PlayerInforMgr>.Instance.PopToBuyGold ();
      break;
    }
  }

  /// <summary>
  /// Home shows only the main container, and every other state, None included, shows the level
  /// container. The level layout's currency groups follow showCurrency. Then each view-group list
  /// is made active only for its own key.
  /// </summary>
  void ShowCurrentGroup(bool showCurrency = true)
  {
    // The two containers are set to opposite states, so exactly one of them is visible.
    containerBack.SetActive (currentType != ToggleWindow.Home);
    containerMain.SetActive (currentType == ToggleWindow.Home);
    if (currentType != ToggleWindow.Home)
    {
      otherStrength.SetActive (showCurrency);
      otherGold.SetActive (showCurrency);
      otherCystal.SetActive (showCurrency);
    }

    foreach(ToggleWindow key in viewGroupList.Keys)
    {
      List<GameObject> objList = viewGroupList [key];
      bool active = key == currentType;
      for(int i = 0; i < objList.Count; i++)
      {
        objList [i].SetActive (active);
      }
    }
  }

  /// <summary>
  /// All packet handlers below ignore the payload and redraw the whole bar from PlayerInforMgr.
  /// </summary>
  protected void RefreshPlayerLevelExpChange(NetworkPacket _msg)
  {
    RefreshView ();
  }
  protected void RefreshPlayerMoneyChange(NetworkPacket _msg)
  {
    RefreshView ();
  }
  protected void RefreshPlayerActivityChange (NetworkPacket _msg)
  {
    RefreshView ();
  }

  void OnPlayerVipChange (NetworkPacket _msg)
  {
    RefreshView ();
  }

  void OnUpdateMailCount(params object[] _objs)
  {
    RefreshView ();
  }

  /// <summary>
  /// An iconId of 0 leaves the current sprite unchanged instead of setting one.
  /// </summary>
  public void SetPortrait()
  {
    if(Singleton<PlayerInforMgr>.Instance.playerInfo.iconId == 0)
    {
      return;
    }
    RefIcon.SetSprite(portrait, Singleton<PlayerInforMgr>.Instance.playerInfo.iconId);
  }

  /// <summary>
  /// Caps the badge at one character: 3 shows "3", 12 shows "N", and 0 or less hides the badge.
  /// Only TagType.Mail is handled; other types do nothing.
  /// </summary>
  public void SetTag(TagType _type, int _cnt)
  {
    string content = _cnt > 9 ? "N" : _cnt.ToString();
    bool active = _cnt > 0;
    switch (_type)
    {
    case TagType.Mail:
      mailTag.SetActive (active);
      mailTag.text = content;
      break;
    }
  }

  /// <summary>
  /// For each state this sets the back-button label from a language key and binds its click to that
  /// window's OnReturn. EventDelegate.Set replaces the previous binding, so only the latest state's
  /// return target fires. None and Home leave the button untouched. Level, Recharge, CheckOtherTeam
  /// and GuildStage hide the currency groups.
  /// </summary>
  public void SwitchWindow (ToggleWindow _type)
  {
    bool showCurrency = true;
    switch (_type)
    {
    case ToggleWindow.None:
      break;
    case ToggleWindow.Home:
      break;
    case ToggleWindow.Level:
      levelBack.content.text = GameMessage.GetLang ("BackButton_LevelSelect");
      // Reads the window's instance at switch time and binds the OnReturn method of that object.
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<RiskLevelsWindow>.instance.OnReturn);
      showCurrency = false;
      break;
    case ToggleWindow.LevelPrepare:
      levelBack.content.text = GameMessage.GetLang ("BackButton_LevelInfo");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<LevelInfoWindow>.instance.OnReturn);
      break;
    case ToggleWindow.ArenaPrepare:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Arena");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ArenaPrepareWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Divination:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Divition");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<DivinationWindow>.instance.OnReturn);
      break;
    case ToggleWindow.EquipBag:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Equip");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<EquipWindow>.instance.OnReturn);
      break;
    case ToggleWindow.UpgradeCard:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Upgrade");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<UpgradeWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Shop:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Shop");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ShopMarketWindow>.instance.OnReturn);
      break;
    case ToggleWindow.BossLevel:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Boss");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<BossLevelWindow>.instance.OnReturn);
      break;
    case ToggleWindow.BossPrepare:
      levelBack.content.text = GameMessage.GetLang ("BackButton_BossReady");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<BossLevelInfoWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Activity:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Activity");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ActivityWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Bag:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Bag");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<BagWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Friend:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Friend");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<FriendsWindow>.instance.OnReturn);
      break;
    case ToggleWindow.ClimbTowerInforWindow:
      levelBack.content.text = GameMessage.GetLang ("BackButton_ClimbTower");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ClimbTowerInforWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Mission:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Tesk");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<MissionAndAchieveWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Challenge:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Challenge");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ChallengeWindow>.instance.OnReturn);
      break;
    case ToggleWindow.TrialSelect:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Trail");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<TrialSelectWindow>.instance.OnReturn);
      break;
    case ToggleWindow.TrialPrepare:
      levelBack.content.text = GameMessage.GetLang ("BackButton_TrailReady");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<TrialReadyWindow>.instance.OnReturn);
      break;
    case ToggleWindow.WorldBoss:
      levelBack.content.text = GameMessage.GetLang ("BackButton_WorldBoss");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<WorldBossWindow>.instance.OnReturn);
      break;
    case ToggleWindow.SignIn:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Sign");
      EventDelegate.Set (levelBack.onClick, DefaultOpen.OpenMainWindow);
      break;
    case ToggleWindow.ChatWin:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Chat");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ChatWindow>.instance.OnReturn);
      break;
    case ToggleWindow.CardManual:
      levelBack.content.text = GameMessage.GetLang ("BackButton_CardManual");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<CardManualWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Recyle:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Recyle");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<RecyleWindow>.instance.OnReturn);
      break;
    case ToggleWindow.ElementSelect:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Element");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ElementSelectWindow>.instance.OnReturn);
      break;
    case ToggleWindow.ElementPrepare:
      levelBack.content.text = GameMessage.GetLang ("BackButton_ElementReady");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ElementWindow>.instance.OnReturn);
      break;
    case ToggleWindow.SkyArenaMain:
      levelBack.content.text = GameMessage.GetLang ("BackButton_SkyArena");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<SkyArenaWindow>.instance.OnReturn);
      break;
    case ToggleWindow.GuildQuery:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Guild");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<GuildQueryWindow>.instance.OnReturn);
      break;
    case ToggleWindow.MyGuild:
      levelBack.content.text = GameMessage.GetLang ("BackButton_Guild");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<GuildInfoWindow>.instance.OnReturn);
      break;
    case ToggleWindow.SpecialDivination:
      levelBack.content.text = GameMessage.GetLang ("BackButton_MosterChou");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<SpecialDivinationWindow>.instance.OnReturn);
      break;
    case ToggleWindow.Recharge:
      // Here the label receives this string directly instead of a GetLang lookup.
      levelBack.content.text = "$Win_Vip_Recharge";
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<ShopBuyCrystalWindow>.instance.OnReturn);
      showCurrency = false;
      break;
    case ToggleWindow.CheckOtherTeam:
      levelBack.content.text = GameMessage.GetLang ("BackButton_CheckOtherTeam");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<CheckOtherTeamWindow>.instance.OnReturn);
      showCurrency = false;
      break;
    case ToggleWindow.GuildLevel:
      levelBack.content.text = GameMessage.GetLang ("BackButton_GuildLevel");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<GuildLevelWindow>.instance.OnReturn);
      break;
    case ToggleWindow.GuildDungeon:
      levelBack.content.text = GameMessage.GetLang ("BackButton_GuildLevel");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<GuildDungeonWindow>.instance.OnReturn);
      break;
    case ToggleWindow.GuildStage:
      levelBack.content.text = GameMessage.GetLang ("BackButton_GuildStage");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<GuildStageWindow>.instance.OnReturn);
      showCurrency = false;
      break;
    case ToggleWindow.TDInfo:
      levelBack.content.text = GameMessage.GetLang ("BackButton_TDInfoWindow");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<TDInfoWindow>.instance.OnReturn);
      break;
    case ToggleWindow.TDMapView:
      levelBack.content.text = GameMessage.GetLang ("BackButton_TDMapView");
      EventDelegate.Set (levelBack.onClick, BaseWindowWrapper<TDMapViewWindow>.instance.OnReturn);
      break;
    }
    // currentType is assigned after the switch, so ShowCurrentGroup sees the new state.
    currentType = _type;
    ShowCurrentGroup(showCurrency);
  }

  /// <summary>
  /// Overrides the back label until the next SwitchWindow or LevelSelect message writes it again.
  /// </summary>
  public void SetLevelBackContent(string _txt)
  {
    levelBack.content.text = _txt;
  }

  void OnPlayerChangeNameEvent (string _strName)
  {
    RefreshView ();
  }

  private void OnChangePlayerIconEvent (int _cardId)
  {
    RefreshView();
  }

  /// <summary>
  /// Assigned in OnInitUIControlLogic; every chat-badge method relies on that having run.
  /// </summary>
  private UILabel chatButtonRedLabel = null;
  /// <summary>
  /// Below the chat unlock level (ChatOpenLevel, default 0) the badge is forced off. While the chat
  /// window is open it is left as is. Otherwise it shows whenever ChatMgr reports at least one new
  /// message.
  /// </summary>
  private void OnChatNotify(NetworkPacket _msg)
  {
    if(Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("ChatOpenLevel", 0), false) == false)
    {
      chatButtonRedLabel.gameObject.SetActive(false);
      return;
    }
    
    if(BaseWindowWrapper<ChatWindow>.instance.hasOpen)
    {
      return;
    }

    chatButtonRedLabel.gameObject.SetActive(Singleton<ChatMgr>.Instance.GetNewChatCount() > 0);
  }

  /// <summary>
  /// Hides the chat badge when the chat window opens. While delayDownLoadList has entries, the
  /// method returns early and the badge is left unchanged.
  /// </summary>
  private void OnWindowOpen(params object[] _objs)
  {
    BaseWindow window = (BaseWindow)_objs[0];
    if(Singleton<DownloadMgr>.Instance.delayDownLoadList.Count > 0)
    {
      return;
    }
    if(window == BaseWindowWrapper<ChatWindow>.instance)
    {
      chatButtonRedLabel.gameObject.SetActive(false);
    }
  }
}
