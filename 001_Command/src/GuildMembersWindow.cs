/*
 * Lists the guild's members as rows cloned from a hidden template and keyed by member cid, leaving
 * out the local player. A viewer who outranks a member can open the manage window for that row.
 * OnOpen reconciles the rows against GuildMgr's member list. While the window is open, refresh and
 * removal packets update single rows. UITable's alphabetic sort on row names orders the list by
 * job and then by level.
 */
using UnityEngine;
using System.Collections.Generic;
using c2g;
using RenreVio;

public class GuildMembersWindow : BaseWindowWrapper<GuildMembersWindow>
{
    private const int GuildModuleId = 16;

    /// <summary>
    /// One row keeps the member it shows, so its click handler can open the manage window for that
    /// member.
    /// </summary>
    public class GuildMemberGroup : UIGroup
	{
        public UISprite icon;
        public UILabelEx level;
        public UILabelEx name;
        public UILabelEx time;

        private GuildMemberInfo memberInfo;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            // Adds an event trigger to the row object if it lacks one, making the whole row
            // clickable.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            icon = _parent.GetChildControl<UISprite>("Spt_Icon");
            level = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            name = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            time = _parent.GetChildControl<UILabelEx>("Lbl_Time");
        }

        public void SetGroupValue(GuildMemberInfo _data)
        {
            // sid takes the member's cid, or 0 when the row is cleared.
            sid = _data != null ? _data.cid : 0;
            memberInfo = _data;
            if(_data == null)
            {
                ClearGroup();
                return;
            }
            RefIcon.SetSprite(icon, _data.icon);
            // The row name sorts by job ID and then by higher level first. Job 2 at level 40 gives
            // 00002 then 2147483607, which sorts before the same job at level 30 with 2147483617.
            parent.name = _data.jobInfo.GuildJobID.ToString("D5") + (int.MaxValue - _data.lv).ToString("D5");
            level.text = _data.lv.ToString();
            name.text = _data.name;
            time.text = TimeUtil.TimeStampToMaxDesc(_data.lastOnlineTime);

            EventDelegate.Add(groupButton.onClick, ManageMember);
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
        }

        private void ManageMember()
        {
            // Management opens only if the viewer's job ID is strictly lower than the member's and
            // the viewer's FireMember value is non-zero. Otherwise the low-job message shows.
            if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJobID >= memberInfo.jobInfo.GuildJobID
                || Singleton<GuildMgr>.Instance.memberInfo.jobInfo.FireMember == 0)
                GameMessage.ShowMessage("LowGuildJob");
            else
            {
                BaseWindowWrapper<GuildManageInfoWindow>.instance.OpenManageMemberInfo(memberInfo);
            }
        }
	}

    private UIButton buttonClose;

    private UILabelEx memberCount;
    private UIPanel memberPanel;
    private UIScrollView memberScroll;
    private UITable memberTable;

    private GameObject memberPrefab;

    /// <summary>
    /// Maps each member cid to its row; an entry exists exactly while its row object exists.
    /// </summary>
    private Dictionary<int, GuildMemberGroup> memberList = new Dictionary<int, GuildMemberGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        memberCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_MemberCount");
        memberPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Member/Panel");
        memberScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Member/Panel");
        memberTable = uiPrefab.GetChildControl<UITable>("UISv_Member/Panel/UIGrid");
        memberTable.sorting = UITable.Sorting.Alphabetic;
        
        memberPrefab = uiPrefab.GetChildControl<Transform>("UISv_Member/GuildMemberTemp").gameObject;
        // The template is hidden, and each row is a clone activated in RefreshMember.
        memberPrefab.SetActive(false);
        subUIPanels.Add(memberPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 21, OnRefreshMember, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 23, OnDelMember, false);
        WinMsg.RegisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshMemberListView();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 21, OnRefreshMember);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 23, OnDelMember);
        WinMsg.UnregisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshMemberListView()
    {
        // Keys are copied first because DelMember removes entries, and a Dictionary cannot be
        // changed while it is being enumerated.
        List<int> delList = new List<int>(memberList.Keys);
        foreach (int cid in delList)
        {
            if (!Singleton<GuildMgr>.Instance.memberList.ContainsKey(cid))
            {
                DelMember(cid);
            }
        }

        foreach (var member in Singleton<GuildMgr>.Instance.memberList.Values)
        {
            RefreshMember(member);
        }

        // Lays out once, immediately, after the batch. Single-row updates only set repositionNow.
        memberTable.Reposition();
        RefreshGuildCount(Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount);
    }

    private void RefreshMember(GuildMemberInfo _data)
    {
        if (_data == null)
            return;
        // The local player never gets a row, and any existing one is removed.
        if (_data.cid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
        {
            DelMember(_data.cid);
            return;
        }

        GuildMemberGroup itemGroup = null;
        // A row is created the first time a cid is seen and reused afterwards.
        if (!memberList.TryGetValue(_data.cid, out itemGroup))
        {
            itemGroup = new GuildMemberGroup();
            GameObject itemObj = NGUITools.AddChild(memberTable.gameObject, memberPrefab);
            itemObj.SetActive(true);
            itemGroup.InitGroup(itemObj);
            memberList.Add(_data.cid, itemGroup);
        }

        itemGroup.SetGroupValue(_data);
        memberTable.repositionNow = true;
    }

    private void DelMember(int _cid)
    {
        if (memberList.ContainsKey(_cid))
        {
            // Destroys the row's GameObject and then drops its dictionary entry, keeping the two
            // in step.
            memberList[_cid].parent.Destroy();
            memberList.Remove(_cid);
            memberTable.repositionNow = true;
        }
    }

    private void RefreshGuildCount(params object[] _objs)
    {
        memberCount.text = string.Format("{0}/{1}", _objs[0], _objs[1]);
    }

    private void OnRefreshMember(NetworkPacket _msg)
    {
        c2g.S_RefreshMemberInfo.data _data = _msg.GetPacketData<c2g.S_RefreshMemberInfo.data>();
        // Reads the updated member from GuildMgr by the packet's cid, not from the packet's own
        // member data.
        RefreshMember(Singleton<GuildMgr>.Instance.memberList[_data.member.cid]);
    }

    private void OnDelMember(NetworkPacket _msg)
    {
        c2g.S_DelMember.data _data = _msg.GetPacketData<c2g.S_DelMember.data>();
        DelMember(_data.cid);
    }
}
