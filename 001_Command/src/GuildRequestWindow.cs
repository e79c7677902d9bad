/*
 * Lists pending guild join requests, one row per requester id, and lets an officer accept or
 * reject each one. On open, rows are synced against GuildMgr.requestList, and the member counter
 * shows current members over the level's maximum. The agree and disagree buttons on each row send
 * Send_AcceptRequest with the row's stored id. Server replies are handled only while the window is
 * open, because the handlers are registered in OnPreOpen and removed in OnPreClose. A reply of the
 * second kind removes that requester's row, and an UpdateGuildMemberCount message rewrites the
 * counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildRequestWindow : BaseWindowWrapper<GuildRequestWindow>
{
    private UIButton buttonClose;
    private UILabelEx memberCount;

    private UIPanel memberPanel;
    private UIScrollView memberScroll;
    private UITable memberTable;
    private GameObject memberPrefab;
    /// <summary>
    /// Maps a requester cid to its on-screen row. It is the single record of which rows exist, so
    /// RefreshRequest reuses a row for a known cid and DelRequest removes the entry together with
    /// its object.
    /// </summary>
    private Dictionary<int, GuildRequestGroup> requesList = new Dictionary<int, GuildRequestGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        memberCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_MemberCount");

        memberPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Member/Panel");
        memberScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Member/Panel");
        memberTable = uiPrefab.GetChildControl<UITable>("UISv_Member/Panel/UIGrid");
        memberTable.sorting = UITable.Sorting.Custom;
        // The template stays inactive, so only its clones made in RefreshRequest ever show in the
        // table.
        memberPrefab = uiPrefab.GetChildControl<Transform>("UISv_Member/GuildMemberTemp").gameObject;
        memberPrefab.SetActive(false);

        subUIPanels.Add(memberPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 33, OnAcceptRequest);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 58, OnDelRequest);

        // The UpdateGuildMemberCount payload must carry the current count at index 0 and the
        // maximum at index 1, matching how OnOpen calls RefreshGuildCount directly.
        WinMsg.RegisterMsg(WinMsgType.UpdateGuildMemberCount,RefreshGuildCount);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshGuildCount(Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount);
        RefreshRequestList();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 33, OnAcceptRequest);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 58, OnDelRequest);

        WinMsg.UnregisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshRequestList()
    {
        //先删除列表中已经不在换成中的数据
        foreach (int cid in new List<int>(requesList.Keys))
        {
            if(!Singleton<GuildMgr>.Instance.requestList.ContainsKey(cid))
            {
                DelRequest(cid);
            }
        }

        foreach (GuildRequestInfo request in Singleton<GuildMgr>.Instance.requestList.Values)
        {
            RefreshRequest(request);
        }

        // Reposition lays the table out at once, after the deletions and additions above have each
        // set repositionNow.
        memberTable.Reposition();
    }

    private void RefreshRequest(GuildRequestInfo _data)
    {
        if (_data == null)
        {
            return;
        }

        GuildRequestGroup group = null;
        // A cid seen before keeps its existing row and only has its values rewritten, so repeated
        // refreshes do not stack duplicate rows.
        if (!requesList.TryGetValue(_data.cid,out group))
        {
            group = new GuildRequestGroup();
            GameObject tempObj = NGUITools.AddChild(memberTable.gameObject, memberPrefab);
            tempObj.SetActive(true);
            group.InitGroup(tempObj);
            requesList.Add(_data.cid, group);
        }

        group.SetGroupValue(_data);

        memberTable.repositionNow = true;
    }

    private void DelRequest(int _cid)
    {
        if(requesList.ContainsKey(_cid))
        {
            // The key is removed as well, so a later RefreshRequest for the same cid builds a
            // fresh row instead of touching a destroyed one.
            requesList[_cid].parent.Destroy();
            requesList.Remove(_cid);
            memberTable.repositionNow = true;
        }
    }

    private void RefreshGuildCount(params object[] _objs)
    {
        // For example, 12 members with a maximum of 20 displays "12/20".
        memberCount.text = string.Format("{0}/{1}", _objs[0], _objs[1]);
    }

    private void OnAcceptRequest(RenreVio.NetworkPacket _msg)
    {
        // Only the result text is shown here. The row stays until an OnDelRequest reply or a later
        // RefreshRequestList drops it.
        c2g.S_AcceptRequest.data data = _msg.GetPacketData<c2g.S_AcceptRequest.data>();

        GameMessage.ShowMessage(data.result.ToString());
    }

    private void OnDelRequest(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelJoinRequest.data data = _msg.GetPacketData<c2g.S_DelJoinRequest.data>();

        DelRequest(data.cid);
    }

    public class GuildRequestGroup : UIGroup
    {
        public UISprite icon;
        public UILabelEx level;
        public UILabelEx name;
        public UIButton agree;
        public UIButton disagree;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            icon = _parent.GetChildControl<UISprite>("Spt_Icon");
            level = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            name = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            agree = _parent.GetChildControl<UIButton>("Btn_Agree");
            disagree = _parent.GetChildControl<UIButton>("Btn_Disagree");
        }

        public void SetGroupValue(GuildRequestInfo _data)
        {
            // sid keeps the requester's cid for the button callbacks. It becomes 0 and the row is
            // cleared when no data is given.
            sid = _data != null ? _data.cid : 0;
            if(_data == null)
            {
                ClearGroup();
                return;
            }

            RefIcon.SetSprite(icon, _data.icon);
            level.text = _data.lv.ToString();
            name.text = _data.name;
            EventDelegate.Add(agree.onClick, AgreeRequest);
            EventDelegate.Add(disagree.onClick, DisagreeRequest);
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
        }

        private void AgreeRequest()
        {
            // The capacity check runs on the client first. With 20 members and a maximum of 20,
            // the full message appears and nothing is sent.
            if(Singleton<GuildMgr>.Instance.memberList.Count >= Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount)
            {
                GameMessage.ShowMessage("GuildAcceptJoin_Failure_Full");
            }
            else
            {
                Singleton<GuildMgr>.Instance.Send_AcceptRequest(sid, true);
            }
        }

        private void DisagreeRequest()
        {
            Singleton<GuildMgr>.Instance.Send_AcceptRequest(sid, false);
        }
    }
}
