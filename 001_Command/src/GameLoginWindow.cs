/*
 * Runs the server-confirm login screen and its drop-down list of saved accounts. ShowSelectSever
 * fills the server labels and stores serverID. The Login button's ConfirmLoginSever later resolves
 * that ID through LoginMgr before logging in and closing. Account rows are rebuilt from
 * Account_MJ.accountList whenever the login-result message arrives between OnPreOpen and
 * OnPreClose. Each row routes its clicks back through the static instance to SelectUser,
 * DeleteUser or ReLogin.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏登陆界面UI处理在此实现
/// </summary>
public class GameLoginWindow : BaseWindowWrapper<GameLoginWindow>
{
    #region 操作控件(UIControl)

    UIButton buttonLogin;
    UIButton btnPlayCG;
    UIButton buttonReLogin;
    UIButton buttonAccount;
    UIButton buttonEnterGame;
    UIButton buttonChange;

    UILabelEx userName;
    UILabelEx serverName;
    UILabelEx recommend;
    UILabelEx currentAccount;

    TweenAlpha listPanel;
    UITable listTable;
    UISprite userBg;

    GameObject userPrefab;
    GameObject thirdBg;

    /// <summary>
    /// Row groups keyed by displayed name: one for each saved account, plus one keyed by the
    /// localized another-account text. Rebuilt by RefreshUserList and emptied in OnClose.
    /// </summary>
    Dictionary<string, UIUserGroup> userList = new Dictionary<string, UIUserGroup>();

    public bool isGameLoginWindowClick;

    #endregion
    /// <summary>
    /// Server chosen in ShowSelectSever and read by ConfirmLoginSever; it stays 0 until a server is
    /// shown.
    /// </summary>
    int serverID;
    /// <summary>
    /// ConfirmLoginSever shows a prompt instead of logging in while this is false.
    /// </summary>
    public bool isthirdPlatformRetrun = false;
    #region 构造与初始化

    public GameLoginWindow()
    {
    }
    #endregion

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        #region UI控件逻辑
        buttonLogin = uiPrefab.GetChildControl<UIButtonEx>("Btn_Login");
        EventDelegate.Set(buttonLogin.onClick, ConfirmLoginSever);

        buttonReLogin = uiPrefab.GetChildControl<UIButtonEx>("Btn_ReLogin");
        EventDelegate.Set(buttonReLogin.onClick, ReLogin);

        btnPlayCG = uiPrefab.GetChildControl<UIButtonEx>("Btn_PlayCG");
        EventDelegate.Set(btnPlayCG.onClick, this.OnPlayCG);
        btnPlayCG.gameObject.SetActive(Launch.SupportCG());

        buttonAccount = uiPrefab.GetChildControl<UIButtonEx>("Spt_Current");
        buttonChange = uiPrefab.GetChildControl<UIButton>("Btn_ChangeSever");

        userName = uiPrefab.GetChildControl<UILabelEx>("Lbl_CurrentUser");
        serverName = uiPrefab.GetChildControl<UILabelEx>("Lbl_ServerName");
        recommend = uiPrefab.GetChildControl<UILabelEx>("Lbl_Status");
        currentAccount = uiPrefab.GetChildControl<UILabelEx>("Lbl_CurrentAccount");

        listPanel = uiPrefab.GetChildControl<TweenAlpha>("Spt_ListBg");
        listPanel.ResetToBeginning();
        listTable = uiPrefab.GetChildControl<UITable>("Spt_ListBg/UIGrid");
        // The background is resized after each table reposition, so it matches the row count;
        // setting repositionNow in RefreshUserList and DeleteUser triggers this.
        listTable.onReposition = ResizeBg;
        userBg = uiPrefab.GetChildControl<UISprite>("Spt_ListBg/Spt_Bg");
        thirdBg = uiPrefab.GetChildControl<Transform>("Spt_Bg").gameObject;
        userPrefab = uiPrefab.GetChildControl<Transform>("Spt_ListBg/Container_User").gameObject;

        serverName.text = string.Empty;
        recommend.text = string.Empty;

        // On a third-party platform the saved-account controls are hidden and a separate
        // background is shown instead; otherwise the reverse.
        if (Singleton<ThirdPlatformMgr>.Instance.IsThirdPlatform())
        {
            buttonAccount.gameObject.SetActive(false);
            userName.gameObject.SetActive(false);
            currentAccount.gameObject.SetActive(false);
            thirdBg.gameObject.SetActive(true);
        }
        else
        {
            buttonAccount.gameObject.SetActive(true);
            userName.gameObject.SetActive(true);
            currentAccount.gameObject.SetActive(true);
            thirdBg.gameObject.SetActive(false);
        }

        EventDelegate.Set(buttonChange.onClick, SeverListWindow.Open);

        #endregion
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handler that rebuilds the account list. It is removed in OnPreClose with the same codes,
        // before the base call there.
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 80, OnReceiverLoginResult);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 80, OnReceiverLoginResult);
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Rows are clones under the table, so they are destroyed here and the dictionary is
        // cleared, leaving nothing stale for the next RefreshUserList.
        foreach (UIUserGroup user in this.userList.Values)
        {
            user.parent.Destroy();
        }
        this.userList.Clear();
    }

    /// <summary>
    /// Rebuild order: destroy the old rows, add one clearable row per saved name, then add a final
    /// row for logging in with another account. Dictionary.Add throws if a saved name equals the
    /// another-account text.
    /// </summary>
    void RefreshUserList()
    {
        foreach (UIUserGroup user in this.userList.Values)
        {
            user.parent.Destroy();
        }

        // Keys are copied into a list so the loop indexes a fixed snapshot of the account names.
        List<string> userList = new List<string>(Singleton<Account_MJ>.Instance.accountList.Keys);
        UIUserGroup userGroup = null;
        this.userList.Clear();

        for (int i = 0; i < userList.Count; i++)
        {
            userGroup = new UIUserGroup();
            userGroup.InitGroup(NGUITools.AddChild(listTable.gameObject, userPrefab));
            userGroup.SetGroupValue(userList[i], true);
            this.userList.Add(userList[i], userGroup);
        }

        userGroup = new UIUserGroup();
        userGroup.InitGroup(NGUITools.AddChild(listTable.gameObject, userPrefab));
        userGroup.SetGroupValue(GameMessage.GetLang("AnotherAccountLogin"), false);
        this.userList.Add(GameMessage.GetLang("AnotherAccountLogin"), userGroup);

        // Requests a table layout pass, after which the table's onReposition calls ResizeBg.
        listTable.repositionNow = true;
    }

    void ResizeBg()
    {
        // Height is the vertical size of the table's bounds relative to itself, truncated to int.
        userBg.height = (int)NGUIMath.CalculateRelativeWidgetBounds(listTable.transform).size.y;
    }

    /// <summary>
    /// Removes the account from Account_MJ and from the list; a name not in userList throws at the
    /// indexer. Count above 1 means at least one saved row remains besides the another-account row,
    /// and the first key the dictionary enumerates is then selected.
    /// </summary>
    void DeleteUser(string _name)
    {
        Singleton<Account_MJ>.Instance.DeleteUser(_name);
        this.userList[_name].parent.Destroy();
        this.userList.Remove(_name);
        listTable.repositionNow = true;

        if (this.userList.Count > 1)
        {
            foreach (string name in this.userList.Keys)
            {
                SelectUser(name);
                break;
            }
        }
    }

    /// <summary>
    /// Sets the click flag and reLoginStyle before handing off to LoginMgr.ReLogin, and plays the
    /// list tween in reverse.
    /// </summary>
    void ReLogin()
    {
        this.isGameLoginWindowClick = true;
        Singleton<Account_ThirdPlatform>.Instance.reLoginStyle = 1;
        listPanel.PlayReverse();
        Singleton<LoginMgr>.Instance.ReLogin();
    }

    void OnPlayCG()
    {
        Launch.PlayCG();
    }

    /// <summary>
    /// The list closes either way. Choosing the name already shown does nothing; otherwise the
    /// stored authcode is copied and login starts. A name missing from accountList throws.
    /// </summary>
    void SelectUser(string _name)
    {
        listPanel.PlayReverse();
        if (userName.text == _name)
        {
            return;
        }
        userName.text = _name;
        Singleton<Account_MJ>.Instance.MJUser = _name;
        Singleton<Account_MJ>.Instance.MJPsw = Singleton<Account_MJ>.Instance.accountList[_name];
        Singleton<Account_MJ>.Instance.ConfirmLogin();
    }

    /// <summary>
    /// Checks run in order. Without a session code it starts a fresh login. A shut-down server
    /// shows its opening time. While isthirdPlatformRetrun is false it shows a prompt. Only then
    /// does it log in, send a statistics string and close. Any exception on the way, such as a
    /// serverID the list cannot resolve, falls through to ReLogin.
    /// </summary>
    void ConfirmLoginSever()
    {
        try
        {
            if (string.IsNullOrEmpty(Singleton<LoginMgr>.Instance.GetSessionCode()))
            {
                Singleton<LoginMgr>.Instance.StartLogin();
                return;
            }

            LoginMgr.SeverInfo severInfo = Singleton<LoginMgr>.Instance.severList[serverID];
            if (severInfo.status == ServerStatus.ShutDown)
            {
                // openTime is formatted with a month-day-hour-minute pattern for the maintenance
                // message.
                SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("ServerMaintaining", severInfo.openTime.ToString("MM月dd日HH时mm分")), null, null);
                return;
            }
            if (!isthirdPlatformRetrun)
            {
                SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("sdkHadNotReturn"), null, null);
                return;
            }
            Singleton<LoginMgr>.Instance.LoginSever(serverID);
            // Semicolon-joined fields: UserID twice, then serverID and the server name.
            string str = string.Format("4;{0};{1};{2};{3}", Singleton<Account_ThirdPlatform>.Instance.UserID,
                Singleton<Account_ThirdPlatform>.Instance.UserID, this.serverID, severInfo.name);
            Singleton<ThirdPlatformMgr>.Instance.statisticalInterface(str);
            DoClose();
        }
        catch
        {
            ReLogin();
        }
    }

    /// <summary>
    /// Shows the server and remembers its id for ConfirmLoginSever. In short mode, ids above 1000
    /// drop 1000 (1005 shows as 5, 7 stays 7), and that text replaces the number-and-name text.
    /// </summary>
    public void ShowSelectSever(LoginMgr.SeverInfo sever)
    {
        userName.text = Singleton<Account_MJ>.Instance.MJUser;
        serverName.text = sever.number + "       " + sever.name;
        if(Singleton<VersionMgr>.Instance.severNumberShowInShortType)
            serverName.text = string.Format(GameMessage.GetLang("SERVER_NAME"), (sever.id > 1000 ? sever.id - 1000 : sever.id));

        recommend.text = SeverListWindow.GetServerLoadStateDesc(sever.load);
        serverID = sever.id;
    }

    void OnReceiverLoginResult(RenreVio.NetworkPacket _msg)
    {
        RefreshUserList();
    }

    /// <summary>
    /// One row of the account list; an event trigger on the row object, added if missing, is the
    /// row's click target.
    /// </summary>
    public class UIUserGroup : UIGroup
    {
        public UILabelEx userName;
        public UIButton clearAccount;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            userName = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            clearAccount = _parent.GetChildControl<UIButton>("Btn_Clear");
        }

        /// <summary>
        /// Saved-account rows (_useClose true) show a clear button that deletes that name, and a
        /// click selects the account. The another-account row hides the clear button, and a click
        /// starts ReLogin. The lambdas capture _name and call through GameLoginWindow.instance.
        /// </summary>
        public void SetGroupValue(string _name, bool _useClose)
        {
            parent.SetActive(true);
            userName.text = _name;
            clearAccount.gameObject.SetActive(_useClose);
            EventDelegate.Set(clearAccount.onClick, () =>
            {
                GameLoginWindow.instance.DeleteUser(_name);
            });

            if (_useClose)
            {
                EventDelegate.Set(groupButton.onClick, () =>
                {
                    GameLoginWindow.instance.SelectUser(_name);
                });
            }
            else
            {
                EventDelegate.Set(groupButton.onClick, () =>
                {
                    GameLoginWindow.instance.ReLogin();
                });
            }
        }
    }
}
