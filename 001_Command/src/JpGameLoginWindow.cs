/*
 * Drives a login screen: it wires its buttons, shows the server passed to ShowSelectSever, and
 * keeps a dropdown of saved accounts from Account_MJ plus one extra row that restarts login.
 * Choosing a saved row copies its name and password into Account_MJ and confirms login, and its
 * clear button deletes that account and row. The login button looks up the stored serverID in
 * LoginMgr's server list, showing a maintenance prompt for a shut-down server or else logging in
 * and closing the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class JpGameLoginWindow : BaseWindowWrapper<JpGameLoginWindow>
{
    //显示日本版权提示监控值标记
    public const string KEY_COPYRIGHT = "JP_COPYRIGHT_SHOWED";
    //UI控件
    //登入按钮
    private UIButton buttonLogin;
    //用户名按钮
    private UIButton buttonUser;
    //点击账号按钮
    private UIButton buttonReLogin;
    //清理账号按钮
    private UIButton buttonAccount;
    //进入游戏按钮
    private UIButton buttonEnterGame;
    //选区按钮
    private UIButton buttonChange;

    //当前用户名
    private UILabelEx userName;
    //服务器名字
    private UILabelEx serverName;
    //状态
    private UILabelEx recommend;
    //下拉列表背景
    private TweenAlpha listPanel;

    //列表
    private UITable listTable;

    /// <summary>
    /// Background of the account dropdown; ResizeBg sets its height to fit the table after every
    /// reposition.
    /// </summary>
    private UISprite userBg;

    private GameObject userPrefab;

    /// <summary>
    /// Set only by ShowSelectSever; ConfirmLoginSever uses it as the key into LoginMgr's server
    /// list, so it stays 0 until a server is shown.
    /// </summary>
    private int serverID;

    //缓存的用户列表
    private Dictionary<string, UIUserGroup> userList = new Dictionary<string, UIUserGroup>();

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonLogin = uiPrefab.GetChildControl<UIButtonEx>("Btn_Login");
        EventDelegate.Set(buttonLogin.onClick, ConfirmLoginSever);

        buttonUser = uiPrefab.GetChildControl<UIButtonEx>("Btn_User");
        EventDelegate.Set(buttonUser.onClick, User);
        buttonUser.gameObject.SetActive(false);
        buttonChange = uiPrefab.GetChildControl<UIButton>("Btn_ChangeSever");
        userName = uiPrefab.GetChildControl<UILabelEx>("Lbl_CurrentUser");
        serverName = uiPrefab.GetChildControl<UILabelEx>("Lbl_ServerName");
        recommend = uiPrefab.GetChildControl<UILabelEx>("Lbl_Status");
        listPanel = uiPrefab.GetChildControl<TweenAlpha>("Spt_ListBg");
        // Rewinds the dropdown's alpha tween so it starts collapsed; SelectUser and ReLogin hide
        // it again with PlayReverse.
        if (listPanel != null)
        {
            listPanel.ResetToBeginning();
        }
        listTable = uiPrefab.GetChildControl<UITable>("Spt_ListBg/UIGrid");
        if (listTable != null)
        {
            listTable.onReposition = ResizeBg;
        }
        userBg = uiPrefab.GetChildControl<UISprite>("Spt_ListBg/Spt_Bg");
        userPrefab = uiPrefab.GetChildControl<Transform>("Spt_ListBg/Container_User").gameObject;
        serverName.text = string.Empty;
        recommend.text = string.Empty;

        EventDelegate.Set(buttonChange.onClick, SeverListWindow.Open);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Registered here and removed in OnPreClose, so the login-result handler is live only
        // while the window is open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 80, OnReceiverLoginResult, false);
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
        foreach (UIUserGroup itr in userList.Values)
        {
            UnityEngineExtends.Destroy(itr.parent);
        }
        userList.Clear();
    }

    //刷新用户账户列表
    private void RefreshUserList()
    {
        // Old row objects must be destroyed before Clear, since afterwards nothing references them
        // and they would stay under the table.
        foreach (UIUserGroup itr in userList.Values)
        {
            UnityEngineExtends.Destroy(itr.parent);
        }
        //账号列表
        List<string> accountList = new List<string>(Singleton<Account_MJ>.Instance.accountList.Keys);
        UIUserGroup userGroup = null;
        userList.Clear();
        for (int i = 0; i < accountList.Count; i++)
        {
            userGroup = new UIUserGroup();
            userGroup.InitGroup(NGUITools.AddChild(listTable.gameObject, userPrefab));
            userGroup.SetGroupValue(accountList[i], true);
            userList.Add(accountList[i], userGroup);
        }
        userGroup = new UIUserGroup();
        userGroup.InitGroup(NGUITools.AddChild(listTable.gameObject, userPrefab));
        // The extra row uses its localized text as both label and dictionary key; false hides its
        // clear button and makes a click call ReLogin.
        userGroup.SetGroupValue(GameMessage.GetLang("AnotherAccountLogin"), false);
        userList.Add(GameMessage.GetLang("AnotherAccountLogin"), userGroup);
        // Asks the table to lay out on its next update, which fires onReposition and so ResizeBg.
        listTable.repositionNow = true;
    }

    private void ResizeBg()
    {
        // The height is the table's measured bounds; three rows 60 units tall give 180.
        userBg.height = (int)NGUIMath.CalculateRelativeWidgetBounds(listTable.transform).size.y;
    }

    //删除UI用户
    private void DeleteUser(string _name)
    {
        Singleton<Account_MJ>.Instance.DeleteUser(_name);
        UnityEngineExtends.Destroy(userList[_name].parent);
        userList.Remove(_name);
        listTable.repositionNow = true;

        // The extra row is still in the dictionary, so a count above 1 means a saved account
        // remains; the first key enumerated is selected.
        if (    userList.Count > 1 )
        {
            foreach (string itr in userList.Keys)
            {
                SelectUser(itr);
                break;
            }
        }
    }

    private void ReLogin()
    {
        listPanel.PlayReverse();
        Singleton<LoginMgr>.Instance.ReLogin();
    }

    //选择用户
    private void SelectUser(string _name)
    {
        listPanel.PlayReverse();
        // PlayReverse runs before this check, so picking the current account still collapses the
        // list without logging in again.
        if (userName.text == _name) return;
        userName.text = _name;
        Singleton<Account_MJ>.Instance.MJUser = _name;
        // _name must be a key of accountList; its value becomes the password ConfirmLogin uses.
        Singleton<Account_MJ>.Instance.MJPsw = Singleton<Account_MJ>.Instance.accountList[_name];
        Singleton<Account_MJ>.Instance.ConfirmLogin();
    }

    private void User()
    {
    }

    public class UIUserGroup : UIGroup
    {
        public UILabelEx userName;
        public UIButton clearAccount;
        
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            // Adds UIEventTrigger only if the row lacks one and uses it as the row's click target.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            userName = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            clearAccount = _parent.GetChildControl<UIButton>("Btn_Clear");
        }

        public void SetGroupValue(string _name, bool _useClose)
        {
            parent.SetActive(true);
            userName.text = _name;
            clearAccount.gameObject.SetActive(_useClose);
            // EventDelegate.Set replaces earlier callbacks, so a reused row keeps no handler for
            // an old name; this one is bound even when hidden.
            EventDelegate.Set(clearAccount.onClick, ()=>
            {
                BaseWindowWrapper<JpGameLoginWindow>.instance.DeleteUser(_name);
            });
            if (_useClose)
            {
                EventDelegate.Set(groupButton.onClick, () =>
                {
                    BaseWindowWrapper<JpGameLoginWindow>.instance.SelectUser(_name);
                });
            }
            else
            {
                EventDelegate.Set(groupButton.onClick, () =>
                {
                    BaseWindowWrapper<JpGameLoginWindow>.instance.ReLogin();
                });
            }
        }
    }

    //选择服务器
    private void ConfirmLoginSever()
    {
        try
        {
            LoginMgr.SeverInfo info = Singleton<LoginMgr>.Instance.severList[serverID];
            // A shut-down server is never logged into: a future openTime is shown with the
            // TimeConversion pattern, otherwise a generic maintenance message.
            if (info.status == ServerStatus.ShutDown)
            {
                if (info.openTime > System.DateTime.Now)
                {
                    BaseWindowWrapper<SystemPromptWindow>.instance.
                        OpenAndShowTooltip(GameMessage.GetLang("ServerMaintaining", info.openTime.ToString(GameMessage.GetLang("TimeConversion"))), null, null);
                }
                else
                {
                    BaseWindowWrapper<SystemPromptWindow>.instance.
                        OpenAndShowTooltip(GameMessage.GetLang("$maintenance"), null, null);
                }
                return;
            }
            Singleton<LoginMgr>.Instance.LoginSever(serverID);
            DoClose();
        }
        catch
        {
            // Any exception from the server lookup or the login call falls back to restarting
            // login.
            Singleton<LoginMgr>.Instance.ReLogin();
        }
    }

    //显示选择框选择的服务器
    public void ShowSelectSever(LoginMgr.SeverInfo sever)
    {
        serverName.text = sever.number + "       " + sever.name;
        if (Singleton<VersionMgr>.Instance.severNumberShowInShortType)
        {
            // In short mode ids above 1000 drop that offset, so 1005 shows as 5 while 12 stays 12;
            // this replaces the text set just above.
            serverName.text = string.Format(GameMessage.GetLang("SERVER_NAME"), sever.id > 1000 ? sever.id - 1000 : sever.id);
        }
        recommend.text = SeverListWindow.GetServerLoadStateDesc(sever.load);
        serverID = sever.id;
    }

    //接受登入返回
    private void OnReceiverLoginResult(RenreVio.NetworkPacket _msg)
    {
    }

    //通知层区状态
    public void OnIsShowNotice(bool _show)
    {
    }

    //关于日本版权
    public static void ShowJpCopyRightPromptSorry()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            GameMessage.GetLang("JP_COPYRIGHT_SORRY"),
            GameMessage.GetLang("Cancel"),
            GameMessage.GetLang("OK"),
            () =>
            {
                ShowJpCopyRightPrompt();
            },
            () =>
            {
                ShowJpCopyRightPrompt();
            });
    }

    public static void ShowJpCopyRightPrompt()
    {
        BaseWindowWrapper<RightProtectWindow>.Open();
    }
}
