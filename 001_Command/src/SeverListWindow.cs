/*
 * Shows the server list for login: two highlighted slots plus a scrolling table with one row per
 * known server. Picking a running server passes it to the login manager and closes the window.
 * Opening sends a server-list request and draws the list the login manager already holds, and each
 * reply, handled between pre-open and pre-close, redraws it. ServerGroup wraps one row object,
 * filling its load icon, name, status text and background, and hides the row when given no server.
 * Static helpers map load states and server statuses to text and sprite names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RenreVio;

public class SeverListWindow : BaseWindowWrapper<SeverListWindow>
{
    public class ServerGroup : UIGroup
    {
        UISprite serverSign;
        UISprite serverBg;
        UILabelEx serverName;
        UILabelEx serverStatus;

        /// <summary>
        /// Server shown in this row; SelectServer reads it when the row is clicked.
        /// </summary>
        LoginMgr.SeverInfo serverInfo;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            this.groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            this.serverSign = _parent.GetChildControl<UISprite>("Spt_Sign");
            this.serverBg = _parent.GetComponent<UISprite>();
            this.serverName = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            this.serverStatus = _parent.GetChildControl<UILabelEx>("Lbl_Status");
            this.serverStatus.color = Color.white;
        }

        public void SetGroupValue(LoginMgr.SeverInfo _data)
        {
            // A null entry sets sid to 0, hides the row and clears it, which is how unused pooled
            // rows are blanked.
            this.sid = null == _data ? 0 : _data.id;

            this.parent.SetActive(null != _data);

            if (null == _data)
            {
                this.ClearGroup();
                return;
            }

            this.serverInfo = _data;
            this.serverSign.SetSprite(SeverListWindow.GetServerLoadStateIconId(_data.load));
            this.serverName.text = _data.number + "       " + _data.name;
            // The short form replaces the number-and-name text with a formatted name. Ids above
            // 1000 are shown less 1000, so 1003 shows as 3 while 42 stays 42.
            if (Singleton<VersionMgr>.Instance.severNumberShowInShortType)
            {
                this.serverName.text = string.Format(GameMessage.GetLang("SERVER_NAME"), _data.id > 1000 ? _data.id - 1000 : _data.id);
            }
            this.serverStatus.text = SeverListWindow.GetServerLoadStateDesc(_data.load);
            this.serverBg.SetSprite(SeverListWindow.GetServerLoadStateIcon(_data.status));

            EventDelegate.Add(this.groupButton.onClick, SelectServer);

            // The row name drives the table's alphabetic sort. Subtracting the id from
            // int.MaxValue puts higher ids first: id 12 gives server2147483635, which sorts before
            // server2147483642 for id 5.
            this.parent.name = "server" + (int.MaxValue - _data.id);
        }

        void SelectServer()
        {
            // Shut-down servers cannot be picked. A future openTime is shown in the maintenance
            // message; otherwise a general maintenance notice appears.
            if (this.serverInfo.status == ServerStatus.ShutDown)
            {
                if (this.serverInfo.openTime > DateTime.Now)
                {
                    BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ServerMaintaining", this.serverInfo.openTime.ToString(GameMessage.GetLang("TimeConversion"))), null);
                }
                else
                {
                    BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$maintenance"), null);
                }
            }
            else
            {
                Singleton<LoginMgr>.Instance.ShowSelectSever(this.serverInfo);
                SeverListWindow.Close();
            }
        }
    }
    UIButton buttonClose;

    UIPanel gridPanel;
    UITable severGrid;
    GameObject serverPrefab;

    ServerGroup lastLogin1 = new ServerGroup();
    ServerGroup lastLogin2 = new ServerGroup();
    List<ServerGroup> serverListView = new List<ServerGroup>();

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        this.destroy = true;
    }

    protected override void OnInitUIControlLogic()
    {
        this.serverListView.Clear();
        this.buttonClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Set(this.buttonClose.onClick, DoClose);

        this.lastLogin1.InitGroup(this.uiPrefab.GetChildControl<Transform>("Btn_LastLoginSever").gameObject);
        this.lastLogin2.InitGroup(this.uiPrefab.GetChildControl<Transform>("Btn_LastSever").gameObject);

        this.serverListView.Clear();
        this.gridPanel = this.uiPrefab.GetChildControl<UIPanel>("UISv_NewName/Panel");
        this.severGrid = this.uiPrefab.GetChildControl<UITable>("UISv_NewName/Panel/UIGrid");
        this.severGrid.sorting = UITable.Sorting.Alphabetic;
        // The row template is the first last-login slot, so each list row is a copy of that
        // button's layout.
        this.serverPrefab = this.uiPrefab.GetChildControl<Transform>("Btn_LastLoginSever").gameObject;

        this.subUIPanels.Add(this.gridPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<LoginMgr>.Instance.Send_RequireSeverList();

        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 0, OnGetSeverListResult,false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        this.RefreshSeverList();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 0, OnGetSeverListResult);
    }

    public void RefreshLastLogin(LoginMgr.SeverInfo severInfo1, LoginMgr.SeverInfo severInfo2)
    {
        this.lastLogin1.SetGroupValue(severInfo1);
        this.lastLogin2.SetGroupValue(severInfo2);
    }

    void RefreshSeverList()
    {        
        if (Singleton<VersionMgr>.Instance.thirdplatformserverlist)
        {
            ThirdServerListMgr.CallTheThirdServerList();
        }
        List<LoginMgr.SeverInfo> __array = new List<LoginMgr.SeverInfo>(Singleton<LoginMgr>.Instance.severList.Values);
        string __lastServerStr = LocalSave.GetString(LoginMgr.LocalKey_LastServerId);
        List<int> __lastId = Singleton<LoginMgr>.Instance.GetLastLoginServerIdList();
        List<int> __commentId = Singleton<LoginMgr>.Instance.GetRecommentServerId();

       

        // Candidate ids are appended after the last-login ids, and only the final two feed the
        // highlighted slots. With no recommended servers, these are the last and second-last list
        // entries. With one recommended id r, they are the second-last entry and r. With two or
        // more, they are the last two recommended ids. A list of one server fills both slots with
        // that server.
        __lastId.Add(__array[__array.Count - 1].id);
        if (__array.Count >= 2)
        {
            __lastId.Add(__array[__array.Count - 2].id);
        }
        else
        {
            __lastId.Add(__array[__array.Count - 1].id);
        }

        for (int jj = 0; jj < __commentId.Count; jj++)
        {
            __lastId.Add(__commentId[jj]);
        }

        this.RefreshLastLogin(Singleton<LoginMgr>.Instance.severList[__lastId[__lastId.Count - 2]], Singleton<LoginMgr>.Instance.severList[__lastId[__lastId.Count - 1]]);

        // Rows are only ever added, never removed. The next loop covers every row and hides the
        // rows beyond the end of the list.
        while (this.serverListView.Count < __array.Count)
        {
            GameObject o = NGUITools.AddChild(this.severGrid.gameObject, this.serverPrefab);
            o.AddMissingComponent<UIDragScrollView>();
            ServerGroup __node = new ServerGroup();
            __node.InitGroup(o);

            this.serverListView.Add(__node);
        }

        for (int ii = 0; ii != this.serverListView.Count; ++ii)
            this.serverListView[ii].SetGroupValue(ii < __array.Count ? __array[ii] : null);

        // Reposition applies the alphabetic sort by the row names set in SetGroupValue.
        this.severGrid.Reposition();
    }

    public static string GetServerLoadStateDesc(ServerLoadState _status)
    {
        // Green, Yellow and Red each have their own text, and any other load state falls back to
        // the maintenance text.
        switch (_status)
        {
            case ServerLoadState.Green:
                return GameMessage.GetLang("SERVERSTATE_NEW");

            case ServerLoadState.Yellow:
                return GameMessage.GetLang("SERVERSTATE_BUSY");

            case ServerLoadState.Red:
                return GameMessage.GetLang("SERVERSTATE_HOT");
        }

        return GameMessage.GetLang("SERVERSTATE_MAINTAIN");
    }

    public static string GetServerLoadStateIconId(ServerLoadState _status)
    {
        switch (_status)
        {
            case ServerLoadState.Green:
                return "ServerLoadGreen";

            case ServerLoadState.Yellow:
                return "ServerLoadYellow";

            case ServerLoadState.Red:
                return "ServerLoadRed";
        }

        return "ServerLoadNone";
    }

    public static string GetServerLoadStateIcon(ServerStatus _status)
    {
        // Normal and New share one background, and every other status uses the second one.
        switch (_status)
        {
            case ServerStatus.Normal:
            case ServerStatus.New:
                return "ServerLoadBg1";
        }

        return "ServerLoadBg2";
    }

    public static string GetServerStatusDesc(ServerStatus _status)
    {
        // Normal gives no text, while New and every other status return colour-tagged markup.
        switch (_status)
        {
            case ServerStatus.Normal:
                return string.Empty;

            case ServerStatus.New:
                return "([00FF00]新服[-])";
        }

        return "([888888]维护[-])";
    }

    void OnGetSeverListResult(RenreVio.NetworkPacket _msg)
    {
        this.RefreshSeverList();
    }
}
