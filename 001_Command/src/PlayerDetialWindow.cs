/*
 * Shows the player profile window and hosts its audio and graphics settings panel.
 * PlayerDetialWindow reads PlayerInforMgr and CardTeamMgr to fill the portrait, VIP level, name,
 * level, experience bar, team power and id, and wires its buttons to other windows. While open, it
 * listens for icon and name change events and for a server packet that sends the client back to
 * the login stage. SettingGroup binds toggles and sliders to PlayerPrefs keys and pushes their
 * values to SoundManager and QualitySetting. Its OnInitUI must run before Refresh; the window
 * calls Refresh on every open and after each name or icon change.
 */
using c2g;
using RenreVio;
using System;
using System.Collections.Generic;
using UnityEngine;


public class PlayerDetialWindow : BaseWindowWrapper<PlayerDetialWindow>
{
    /// <summary>
    /// Both groups exist with the window, but their controls are only bound inside
    /// OnInitUIControlLogic.
    /// </summary>
    private VIPGroup vipGroup = new VIPGroup();
	private SettingGroup setting = new SettingGroup();


	private UISprite sptPortrait;
	private UILabelEx lblName;

	private UILabelEx lblTeamlv;
	private UIProgressBarEx teamXp;
	private UILabelEx lblExpPercent;

	private UILabelEx lblTeamPower;
	private UILabelEx lblLevellCap;
	private UILabelEx lblPlayerID;

	private UIButton btnChangedPortrait;
	private UIButton btnChangedName;
    private UIButton btnLogOut;
    private UIButton btnNotice;


	private UIButton btnSetting;
	private UIButton btnExchangedCode;
	

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		sptPortrait = uiPrefab.GetChildControl<UISprite>("HeadPicture");
		vipGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Spt_Vip").gameObject);

		UIButton btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		lblName = uiPrefab.GetChildControl<UILabelEx>("Lbl_PlayerName");


		lblTeamlv = uiPrefab.GetChildControl<UILabelEx>("DetialContent/Lbl_TeamLevelValue");
		teamXp = uiPrefab.GetChildControl<UIProgressBarEx>("DetialContent/UIPrg_NewName");
		lblExpPercent = uiPrefab.GetChildControl<UILabelEx>("DetialContent/UIPrg_NewName/Lbl_Content");

		lblTeamPower = uiPrefab.GetChildControl<UILabelEx>("DetialContent/Lbl_TeamBattleValue");
		lblLevellCap = uiPrefab.GetChildControl<UILabelEx>("DetialContent/Lbl_HeroMaxLevelValue");
		lblPlayerID = uiPrefab.GetChildControl<UILabelEx>("DetialContent/Lbl_PlayerIDValue");

		btnChangedPortrait = uiPrefab.GetChildControl<UIButton>("Btn_ChangeHeadPic");
		btnChangedName = uiPrefab.GetChildControl<UIButton>("Btn_ChangeName");
		btnLogOut = uiPrefab.GetChildControl<UIButton>("Btn_Logout");
		
		EventDelegate.Set(btnClose.onClick, Close);
		EventDelegate.Set(btnChangedPortrait.onClick, OnChangedPortrait);
		EventDelegate.Set(btnChangedName.onClick, OnChangedName);
		EventDelegate.Set(btnLogOut.onClick, OnLogOut);

		setting.OnInitUI(uiPrefab.GetChildControl<Transform>("Setting").gameObject);
		btnSetting = uiPrefab.GetChildControl<UIButton>("Btn_Setting");
        btnNotice = uiPrefab.GetChildControl<UIButton>("Btn_Notice");
        btnExchangedCode = uiPrefab.GetChildControl<UIButton>("Btn_ExchangeGift");


        // The krCsWindows flag decides what the settings button does: call OnBtnQuest, or open
        // SettingWindow.
        if (VersionMgr.Instance.krCsWindows)
        {
            EventDelegate.Set(btnSetting.onClick, OnBtnQuest);
        }
        else
        {
            EventDelegate.Set(btnSetting.onClick, SettingWindow.Open);
        }


        EventDelegate.Set(btnExchangedCode.onClick, ExchangeCodeWindow.Open);

        // Opens the after-game notice when one exists; otherwise it shows a white fading tip with
        // the NoSysNotice text.
        EventDelegate.Set(btnNotice.onClick, () =>
        {
            if (VersionMgr.Instance.notice_AfterGame.HasNotice)
            {
                NoticeWindow.instance.OpenWnd(SysNoticeType.After_Game);
            }
            else
            {
                CenterTipsWindow.instance.AddFadeTips(Color.white, GameMessage.GetLang("NoSysNotice"));
            }
        });
	}


    /// <summary>
    /// Fills a fixed template with the player id for both charId and accId and the last server id
    /// for chnlId. It prefixes the result with "6_" and hands it to ThirdPlatformMgr.getSDKConfig.
    /// </summary>
    void OnBtnQuest()
    {
        string fid = Singleton<PlayerInforMgr>.Instance.playerInfo.id.ToString();

        string lasserverid = getLastServerId();

        string h5_append = "http://event.gamesupport.example:8090/csService?charId={0}&accId={1}&chnlId={2}";

        h5_append = string.Format(h5_append, fid, fid, lasserverid);

        ThirdPlatformMgr.Instance.getSDKConfig("6_" + h5_append);
    }
    /// <summary>
    /// The stored value is a comma-separated list, and the last entry is returned. For example,
    /// "3,7,12" gives "12". An empty stored string splits into one empty entry, so the result is
    /// empty.
    /// </summary>
    string getLastServerId()
    {
        string ls = LocalSave.GetString(LoginMgr.LocalKey_LastServerId);
        string[] sss = ls.Split(',');

        if (sss.Length == 0)
        {
            return string.Empty;
        }
        else
        {
            return sss[sss.Length - 1];
        }
    }



	/// <summary>
	/// The packet handler and both PlayerInforMgr events are attached before base.OnPreOpen runs.
	/// OnPreClose removes them with the same ids and callbacks.
	/// </summary>
	protected override void OnPreOpen()
	{
        ProtolHandler.Instance.RegisterHandler(1,
                     82,
                     OnGoBackToLoginWnd,false);

		//广播监听
		Singleton<PlayerInforMgr>.Instance.changePlayerIconEvent += OnChangePlayerIconEvent;
		Singleton<PlayerInforMgr>.Instance.changePlayerNameEvent += OnChangePlayerNameEvent;

		EventDelegate.Add(Launch.OnClickReturn, DoClose);

		base.OnPreOpen();

		// Visibility of the exchange-code button is re-read from VersionMgr on every open.
		btnExchangedCode.gameObject.SetActive(VersionMgr.Instance.openExchangeCode);

		RefreshWnd();
	}

	/// <summary>
	/// Must remove exactly what OnPreOpen added. Otherwise the singleton events and the protocol
	/// handler keep calling into this closed window.
	/// </summary>
	protected override void OnPreClose()
	{
        ProtolHandler.Instance.UnregisterHandler(1,
        82,
        OnGoBackToLoginWnd);


		//广播解除
		Singleton<PlayerInforMgr>.Instance.changePlayerIconEvent -= OnChangePlayerIconEvent;
		Singleton<PlayerInforMgr>.Instance.changePlayerNameEvent -= OnChangePlayerNameEvent;

		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
		
		base.OnPreClose();
	}

	private void RefreshWnd()
	{
		RefreshPlayerDetail();
		setting.Refresh();
	}

	/// <summary>
	/// The experience bar is exp divided by UpExp for the current team level. For example, 300 of
	/// 1200 gives a bar value of 0.25 and the label "300/1200".
	/// </summary>
	private void RefreshPlayerDetail()
	{
		PlayerInfo playerInfo = Singleton<PlayerInforMgr>.Instance.playerInfo;



		RefIcon.SetSprite(sptPortrait, Singleton<PlayerInforMgr>.Instance.playerInfo.iconId);

		vipGroup.SetVipGroup(Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel);


		lblName.text = playerInfo.name;

		lblTeamlv.text = playerInfo.teamLevel.ToString();

		int playerXp = playerInfo.exp;
		int playerUpXp = RefTeamexp.GetRefTeamexp(playerInfo.teamLevel).UpExp;

        float v = (float)playerXp / (float)playerUpXp;
		teamXp.value = v;

		lblExpPercent.text = playerXp + "/" + playerUpXp;

        lblTeamPower.text = Singleton<CardTeamMgr>.Instance.normalTeam.GetTeamPower().ToString();
		// The hero level cap label shows the team level value.
		lblLevellCap.text = playerInfo.teamLevel.ToString();
		lblPlayerID.text = playerInfo.id + "";
	}

	private void OnChangedPortrait()
	{
		PlayerChangeHeadPicWindow.Open();
	}

	private void OnChangedName()
	{
		PlayerChangeNameWindow.Open();
	}

	/// <summary>
	/// Opens a confirm prompt with the Logout text. Its first callback does nothing, and its second
	/// calls processSDKReLogin(1).
	/// </summary>
	private void OnLogOut()
	{
        SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("Logout"),
            GameMessage.GetLang("TakeOffAllEquipTips_No"), GameMessage.GetLang("TakeOffAllEquipTips_Yes"),
            UnityEngineExtends.DoNothing, () =>
            {
				ThirdPlatformMgr.Instance.processSDKReLogin(1);
            });
	}

    /// <summary>
    /// Sets the relogin style, clears the player id, world boss inspiring time and login cache, and
    /// only then loads the login stage, so the login flow starts from reset state.
    /// </summary>
    private void OnGoBackToLoginWnd(NetworkPacket _msg)
    {

		Singleton<Account_ThirdPlatform>.Instance.reLoginStyle = 1;
		Singleton<LoginMgr>.Instance.loginStyle = LoginStyle.ReloginSDK;
		Singleton<PlayerInforMgr>.Instance.playerInfo.id = 0;
		Singleton<WorldBossMgr>.Instance.InspiringTime = 0;
		Singleton<LoginMgr>.Instance.ClearLoginCache();

		Singleton<StageMgr>.Instance.LoadStage(GameStage.Login);
    }

	/// <summary>
	/// Refreshes the window and closes the rename window once the name change is broadcast.
	/// </summary>
	private void OnChangePlayerNameEvent(string _name)
	{
		RefreshWnd();
		PlayerChangeNameWindow.Close();
	}

	/// <summary>
	/// Icon types 2 and 3 each show their own NPC tip, using the GetNewHeroIcon and GetNewAwakeIcon
	/// texts. Any other type only refreshes the window.
	/// </summary>
	private void OnChangePlayerIconEvent(int _cardId)
	{
        int type = RefPlayerHeaderIcon.GetIconBelongType(_cardId);
        if (type == 2)
        {
            NpcTipWindow.instance.ShowWindow(GameMessage.GetLang("GetNewHeroIcon"));
        }
        if (type == 3)
        {
            NpcTipWindow.instance.ShowWindow(GameMessage.GetLang("GetNewAwakeIcon"));
        }
		RefreshWnd();
	}
	

}



/// <summary>
/// Settings panel controls. OnInitUI binds the controls and marks the current quality level;
/// Refresh loads the saved audio values and attaches the change handlers.
/// </summary>
public class SettingGroup
{
	public GameObject parent;

	private UIToggle togMusicSwitch;
	private UISliderEx mSlider;
	private UIToggle togSoundSwitch;
	private UISliderEx sSlider;
	private UIToggle toggleHigh;
	private UIToggle toggleLow;
    private UIToggle toggleSimple;


	public void OnInitUI(GameObject _parent)
	{
		parent = _parent;

		togMusicSwitch = _parent.GetChildControl<UIToggle>("1Music/Tge_Button");
		mSlider = _parent.GetChildControl<UISliderEx>("1Music/Slider_Bar");

		togSoundSwitch = _parent.GetChildControl<UIToggle>("2Sound/Tge_Button");
		sSlider = _parent.GetChildControl<UISliderEx>("2Sound/Slider_Bar");
		
		toggleHigh = _parent.GetChildControl<UIToggle>("3Image/Tge_High");
		toggleLow = _parent.GetChildControl<UIToggle>("3Image/Tge_Low");
		toggleSimple = _parent.GetChildControl<UIToggle>("3Image/Tge_Middle");

		// All three quality toggles are cleared before the current level is marked. A level
		// outside the three cases leaves none checked.
		toggleHigh.value = false;
		toggleLow.value = false;
        toggleSimple.value = false;

		switch (QualitySetting.Instance.GetQualityLevel())
		{
			case QualitySetting.QualityLevel.Good:
				toggleHigh.value = true;
				break;
			case QualitySetting.QualityLevel.Fast:
				toggleLow.value = true;
				break;
            case QualitySetting.QualityLevel.Simple:
                toggleSimple.value = true;
                break;
		}
	}

	public void Refresh()
	{
		// The defaults apply when no key is saved: switches on (1), music volume 0.2, sound volume
		// 1. Saved volumes are clamped to 0..1.
		togMusicSwitch.value = PlayerPrefs.GetInt(ConstValue.MUSIC_SWITCH_KEY, 1) == 1;
		mSlider.value = Mathf.Clamp01(PlayerPrefs.GetFloat(ConstValue.MUSIC_VALUE_KEY, 0.2f));
		// EventDelegate.Set replaces rather than appends, so calling Refresh on every open does
		// not stack audio handlers.
		EventDelegate.Set(togMusicSwitch.onChange, OnMusicSwitchChanged);
		EventDelegate.Set(mSlider.onChange, OnMusicSldChange);

		togSoundSwitch.value = PlayerPrefs.GetInt(ConstValue.SOUND_SWITCH_KEY, 1) == 1;
		sSlider.value = Mathf.Clamp01(PlayerPrefs.GetFloat(ConstValue.SOUND_VALUE_KEY, 1));
		EventDelegate.Set(togSoundSwitch.onChange, OnSoundSwitchChanged);
		EventDelegate.Set(sSlider.onChange, OnSoundSldChange);


		// The quality handlers are detached while the toggles are set from the current level, so
		// that assignment cannot call SetQualityLevel. They are re-attached afterwards.
		EventDelegate.Remove(toggleHigh.onChange, ChangeGoodQuality);
		EventDelegate.Remove(toggleLow.onChange, ChangeFastQuality);
        EventDelegate.Remove(toggleSimple.onChange, ChangeSimpleQuality);

		switch (QualitySetting.Instance.GetQualityLevel())
		{
			case QualitySetting.QualityLevel.Good:
				toggleHigh.value = true;
				break;
			case QualitySetting.QualityLevel.Fast:
				toggleLow.value = true;
				break;
			case QualitySetting.QualityLevel.Simple:
				toggleSimple.value = true;
				break;
		}
		
		EventDelegate.Set(toggleHigh.onChange, ChangeGoodQuality);
		EventDelegate.Set(toggleLow.onChange, ChangeFastQuality);
        EventDelegate.Set(toggleSimple.onChange, ChangeSimpleQuality);
	}


	private void OnMusicSwitchChanged()
	{
		PlayerPrefs.SetInt(ConstValue.MUSIC_SWITCH_KEY, togMusicSwitch.value ? 1 : 0);
		// Switching music off sets the volume to 0 but keeps the slider value, so switching it
		// back on restores that value.
		SoundManager.instance.audioMusic_Volumn = togMusicSwitch.value ? mSlider.value : 0;
	}

	private void OnMusicSldChange()
	{
		// The slider value is saved even while music is switched off, but it is applied to
		// SoundManager only when the switch is on.
		PlayerPrefs.SetFloat(ConstValue.MUSIC_VALUE_KEY, mSlider.value);
		if (togMusicSwitch.value)
		{
			SoundManager.instance.audioMusic_Volumn = mSlider.value;
		}
	}

	private void OnSoundSwitchChanged()
	{
		PlayerPrefs.SetInt(ConstValue.SOUND_SWITCH_KEY, togSoundSwitch.value ? 1 : 0);
		// Same rule as the music switch: off means volume 0, and on restores the slider value.
		SoundManager.instance.audioSound_Volumn = togSoundSwitch.value ? sSlider.value : 0;
	}

	private void OnSoundSldChange()
	{
		PlayerPrefs.SetFloat(ConstValue.SOUND_VALUE_KEY, sSlider.value);
		if (togSoundSwitch.value)
		{
			SoundManager.instance.audioSound_Volumn = sSlider.value;
		}
	}

	/// <summary>
	/// 设置为性能模式(最低质量)
	/// </summary>
	private void ChangeFastQuality()
	{
		// onChange also fires when a toggle is unchecked. The value test makes only the newly
		// checked toggle apply its level.
		if (toggleLow.value)
		{
			QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Fast);
		}
	}

	/// <summary>
	///  设置为优雅模式(最高质量)
	/// </summary>
	private void ChangeGoodQuality()
	{
		if (toggleHigh.value)
		{
			QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Good);
		}
	}
	/// <summary>
	/// 设置为简陋模式(超最低质量)
	/// </summary>
	private void ChangeSimpleQuality()
	{
		if (toggleSimple.value)
		{
			QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Simple);
		}
	}
}
