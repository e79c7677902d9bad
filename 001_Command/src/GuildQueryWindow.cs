/*
 * Lets a player without a guild browse, search, apply to or create a guild, with a join tab and a
 * create tab. The join tab shows up to ten guilds from GuildMgr.Instance.guildList in fixed rows
 * cloned from the search result row. A search reply swaps the list for that single row. On the
 * create tab the name is checked when the input loses focus, and clicking a badge stores its index
 * in selectIcon through GuildIconGroup. Creating is sent only after the name check passes and the
 * crystal check succeeds. OnPreOpen registers protocol 16 handlers and requests the guild list,
 * and OnPreClose undoes the registrations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using core.ProtoEnum;
using RenreVio;
using c2g;

/// <summary>
/// 公会查询
/// </summary>
public class GuildQueryWindow : BaseWindowWrapper<GuildQueryWindow>
{
    #region Propertys
    UIToggle toggleJoin;
    UIToggle toggleCreate;

    UIPanel joinPanel;      // 公会列表
    UITable joinTable;      // 公会列表
    UIScrollView joinScroll;   // 公会列表

    UIButton buttonJoin;        // 申请加入
    UIButton buttonSearch;      // 搜索按钮
    UIInput iptSearchName;   // 公会搜索输入框

    UIInput iptCreateName;   // 创建公会输入框
    UILabelEx errorTips;     // 名字非法提示
    UIEventTrigger iptCreateEvent;   // 输入框事件
    UISprite guildIcon;         // 公会图标
    UILabelEx createCost;       // 公会创建费用
    UIButton createGuild;       // 创建公会

    /// <summary>
    /// True until CheckCreateName accepts the current text. ConfiemCreateGuild refuses while it is
    /// set, and switching to the create tab sets it again.
    /// </summary>
    bool nameError;

    UIPanel iconPanel;          // 公会图标面板
    UITable iconTable;          // 公会图标列表
    UIScrollView iconScroll;    // 公会图标滚动
    GameObject iconPrefab;      // 公会图标

    /// <summary>
    /// Index into GeneralDefine.GuildIconList, written by GuildIconGroup.SelectIcon and sent with
    /// the create request.
    /// </summary>
    int selectIcon;             // 当前选择图标

    /// <summary>
    /// Fixed pool of ten rows, so guilds past the tenth entry of the manager's list are never
    /// shown.
    /// </summary>
    GuildGroup[] joinGuildList = new GuildGroup[10];
    /// <summary>
    /// Row for a single search result. Its GameObject is also the template cloned for the ten list
    /// rows.
    /// </summary>
    GuildGroup searchGuild = new GuildGroup();     // 公会查询结果

    List<GuildIconGroup> iconList = new List<GuildIconGroup>();     // 图标列表

    #endregion

    #region BaseFunction
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        toggleJoin = uiPrefab.GetChildControl<UIToggle>("Tge_JoinGuild");
        toggleCreate = uiPrefab.GetChildControl<UIToggle>("Tge_CreateGuild");

        EventDelegate.Add(toggleJoin.onChange, OnChangeJoinTab);
        EventDelegate.Add(toggleCreate.onChange, OnChangeCreateTab);

        buttonJoin = uiPrefab.GetChildControl<UIButton>("Tge_CreateGuild");
        buttonSearch = uiPrefab.GetChildControl<UIButton>("Container_Join/Btn_SearchGuild");
        iptSearchName = uiPrefab.GetChildControl<UIInput>("Container_Join/Ipt_SearchInput");

        // This click runs OnChangeJoinTab, which acts only while toggleJoin is on.
        EventDelegate.Add(buttonJoin.onClick, OnChangeJoinTab);
        EventDelegate.Add(buttonSearch.onClick, ConfirmSearch);
        EventDelegate.Add(iptSearchName.onChange, InputSearch);

        searchGuild.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Join/Container_GuildInfo").gameObject);

        joinPanel = uiPrefab.GetChildControl<UIPanel>("Container_Join/Container_JoinList");
        joinTable = uiPrefab.GetChildControl<UITable>("Container_Join/Container_JoinList/Table");
        // Alphabetic sorting works with GuildGroup naming each row int.MaxValue minus the guild
        // level, so higher-level guilds sort first.
        joinTable.sorting = UITable.Sorting.Alphabetic;
        joinScroll = uiPrefab.GetChildControl<UIScrollView>("Container_Join/Container_JoinList");

        // Each row is cloned from searchGuild.parent under joinTable. This requires searchGuild to
        // be initialised first, as it is above.
        for(int i = 0; i < joinGuildList.Length; i++) {
            if(joinGuildList[i] == null) {
                joinGuildList[i] = new GuildGroup();
            }
            joinGuildList[i].InitGroup(NGUITools.AddChild(joinTable.gameObject, searchGuild.parent));
        }

        iptCreateName = uiPrefab.GetChildControl<UIInput>("Container_Create/Ipt_GuildName");
        EventDelegate.Add(iptCreateName.onChange, InputCreate);
        errorTips = uiPrefab.GetChildControl<UILabelEx>("Container_Create/Lbl_Error");

        // A UIEventTrigger is added to the input if it has none, so that onDeselect can run the
        // name check when the input loses focus.
        iptCreateEvent = NGUITools.AddMissingComponent<UIEventTrigger>(iptCreateName);
        EventDelegate.Add(iptCreateEvent.onDeselect, CheckCreateName);

        guildIcon = uiPrefab.GetChildControl<UISprite>("Container_Create/Spt_GuldIcon");
        createCost = uiPrefab.GetChildControl<UILabelEx>("Container_Create/Lbl_Consume");
        createGuild = uiPrefab.GetChildControl<UIButton>("Container_Create/Btn_Create");
        EventDelegate.Add(createGuild.onClick, ConfiemCreateGuild);

        iconPanel = uiPrefab.GetChildControl<UIPanel>("Container_Create/UISv_SocietyBadge/Panel");
        iconTable = uiPrefab.GetChildControl<UITable>("Container_Create/UISv_SocietyBadge/Panel/UIGrid");
        iconScroll = uiPrefab.GetChildControl<UIScrollView>("Container_Create/UISv_SocietyBadge/Panel");
        iconPrefab = uiPrefab.GetChildControl<Transform>("Spt_GuldIconTemp").gameObject;

        // One badge row is made for each entry of GuildIconList, and the entry's index becomes
        // that badge's sid.
        int iconCnt = GeneralDefine.Instance.GuildIconList.Length;

        iconList.Clear();
        for (int i = 0; i < iconCnt; i++)
        {
            string icon = GeneralDefine.Instance.GuildIconList[i];
            GuildIconGroup group = new GuildIconGroup();
            group.InitGroup(NGUITools.AddChild(iconTable.gameObject, iconPrefab));
            group.SetGroupValue(i, icon);
            iconList.Add(group);
        }

        // The template is hidden only after all clones are made, so the clones are not created
        // from a hidden template.
        iconPrefab.SetActive(false);

        subUIPanels.Add(iconPanel);
        subUIPanels.Add(joinPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        ProtolHandler.Instance.RegisterHandler(16, 1, OnGetGuildListShortInfo, false);
        ProtolHandler.Instance.RegisterHandler(16, 2, OnGetGuildShortInfo, false);
        ProtolHandler.Instance.RegisterHandler(16, 17, OnCreateGuild, false);
        ProtolHandler.Instance.RegisterHandler(16, 18, OnRequireJoinGuild, false);

        // UpdateUniformItem messages re-run RefreshView, so the cost colour follows changes in the
        // player's crystals.
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, RefreshView);  // 刷新水晶数量

        // The shared return button closes this window while it is open; the handler is removed in
        // OnPreClose.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.GuildQuery);

        // The list reply arrives in OnGetGuildListShortInfo, which redraws the join rows.
        GuildMgr.Instance.Send_RequireJoinList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshView(null);

        // OnChangeJoinTab is called directly and the toggle is then set. If the toggle is already
        // on, the direct call draws the tab; if it is off, switching it on runs the same handler.
        OnChangeJoinTab();
        toggleJoin.value = true;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        ProtolHandler.Instance.UnregisterHandler(16, 1, OnGetGuildListShortInfo);
        ProtolHandler.Instance.UnregisterHandler(16, 2, OnGetGuildShortInfo);
        ProtolHandler.Instance.UnregisterHandler(16, 17, OnCreateGuild);
        ProtolHandler.Instance.UnregisterHandler(16, 18, OnRequireJoinGuild);

        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, RefreshView);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region Logic
    void RefreshJoinGuildList(bool _reposition)
    {
        // Example: 13 guilds fill rows 0–9; 4 guilds fill rows 0–3 and hide rows 4–9.
        int showGuildCnt = Mathf.Min(joinGuildList.Length, GuildMgr.Instance.guildList.Count);

        for(int i = 0; i < showGuildCnt; i++)
        {
            joinGuildList[i].parent.SetActive(true);
            joinGuildList[i].SetGroupValue(GuildMgr.Instance.guildList[i]);
        }

        for(int i = showGuildCnt; i < joinGuildList.Length; i++)
        {
            joinGuildList[i].parent.SetActive(false);
        }

        if (_reposition)
        {
            joinTable.Reposition();
            joinScroll.ResetPosition();
        }
    }

    /// <summary>
    /// 点击输入查询按钮
    /// </summary>
    void InputSearch()
    {
    }

    /// <summary>
    /// 点击输入创建公会按钮
    /// </summary>
    void InputCreate()
    {
        // Clears the error as soon as any text is typed. It does not clear nameError; only
        // CheckCreateName does that.
        if (iptCreateName.value.Length != 0)
        {
            errorTips.text = string.Empty;
        }
    }

    /// <summary>
    /// 检查输入的公会名字是否符合规范
    /// </summary>
    void CheckCreateName()
    {
        string text = iptCreateName.value;

        // Checks run in order: empty, length, then the word filter. Only a name that passes all
        // three clears nameError. Example: "A" has length 1, gets "$nametolong" (the same key as
        // too long), and keeps nameError true.
        nameError = true;
        if (text.Length == 0)
        {
            errorTips.text = "$nameempty";
        }
        else if (text.Length > 15 || text.Length < 2)
        {
            errorTips.text = "$nametolong";
        }
        else if (FilterWord.Instance.CheckInvaild(text, false))
        {
            errorTips.text = "$namenotpass";
        }
        else
        {
            nameError = false;
        }
    }

    /// <summary>
    /// 加入公会Tab选中
    /// </summary>
    void OnChangeJoinTab()
    {
        if (toggleJoin.value)
        {
            // Hides any search result and goes back to the list, redrawn with a position reset.
            searchGuild.parent.SetActive(false);
            joinPanel.gameObject.SetActive(true);

            RefreshJoinGuildList(true);
        }
    }

    /// <summary>
    /// 创建公会Tab选中
    /// </summary>
    void OnChangeCreateTab()
    {
        if (toggleCreate.value)
        {
            // Resets the create form. Because nameError is set to true, the name must be typed and
            // the input deselected again before creating.
            iptCreateName.value = string.Empty;
            errorTips.text = string.Empty;
            nameError = true;

            // Switching on the first badge runs its SelectIcon, which sets selectIcon to 0 and the
            // preview sprite. This needs at least one entry in GuildIconList.
            iconList[0].selectToggle.value = true;
            iconTable.Reposition();
            iconScroll.ResetPosition();
        }
    }

    void ConfiemCreateGuild()
    {
        if (nameError)
        {
            GameMessage.ShowMessage("$errorGuildName");
            return;
        }

        // The request is sent only when ItemMgr's crystal check for CreateGuildCost succeeds. The
        // reply arrives in OnCreateGuild.
        if (ItemMgr.CheckItemCount(PrizeType.Crystal, GeneralDefine.Instance.CreateGuildCost, 0, true))
        {
            GuildMgr.Instance.Send_CreateGuild(iptCreateName.value, selectIcon);
        }
    }

    void ConfirmSearch()
    {
        if (iptSearchName.value.Length <= 0)
        {
            GameMessage.ShowMessage("InputSearchGuildName");
            return;
        }

        // The reply arrives in OnGetGuildShortInfo, which reads GuildMgr.Instance.queryGuildInfo.
        GuildMgr.Instance.Send_RequireGuildByName(iptSearchName.value);
    }

    void RefreshView(object[] _objs)
    {
        createCost.text = GeneralDefine.Instance.CreateGuildCost.ToString();
        // Example: a cost of 500 with 300 crystals shows the cost in red; 500 or more shows it in
        // white.
        createCost.color = PlayerInforMgr.Instance.playerInfo.crystal >= GeneralDefine.Instance.CreateGuildCost ? Color.white : Color.red;
    }
    #endregion

    #region Handle
    void OnGetGuildListShortInfo(NetworkPacket _msg)
    {
        RefreshJoinGuildList(true);
    }

    void OnGetGuildShortInfo(NetworkPacket _msg)
    {
        // A null query result means no guild matched. Otherwise the single result row replaces the
        // list.
        if (GuildMgr.Instance.queryGuildInfo != null)
        {
            searchGuild.parent.SetActive(true);
            joinPanel.gameObject.SetActive(false);
            searchGuild.SetGroupValue(GuildMgr.Instance.queryGuildInfo);
        }
        else
        {
            GameMessage.ShowMessage("NotExistGuild");
        }
    }

    void OnCreateGuild(NetworkPacket _msg)
    {
        var response = _msg.GetPacketData<c2g.S_CreateGuild.data>();

        switch (response.reason)
        {
            case GuildCreateResult.Success:
                // Both prompt cases pass OnReturn, so dismissing the prompt closes this window.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CreateGuildSuccess"), OnReturn);
                break;

            case GuildCreateResult.Failed_AlreadyJoin:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip("AlreadyJoinGuild", OnReturn);
                break;

            default:
                GameMessage.ShowMessage(response.reason.ToString());
                break;
        }
    }

    void OnRequireJoinGuild(NetworkPacket _msg)
    {
        var response = _msg.GetPacketData<c2g.S_RequestJoinGuild.data>();

        // The result name is shown for every reply, and the switch then adds handling for each
        // case.
        GameMessage.ShowMessage(response.result.ToString());

        switch (response.result)
        {
            case GuildJoinResult.GuildJoin_Success:
                
                // Redraws the search row only when it shows the guild just applied to, using the
                // manager's queryGuildInfo.
                if (response.guildID == searchGuild.sid)
                {
                    searchGuild.SetGroupValue(GuildMgr.Instance.queryGuildInfo);
                }

                // The list is redrawn without a scroll reset, and only while it is visible.
                if (NGUITools.GetActive(joinPanel))
                {
                    RefreshJoinGuildList(false);
                }
                break;

            case GuildJoinResult.GuildJoin_AlreadyJoin: // 已经加入了某个公会
            case GuildJoinResult.GuildJoin_JoinOther:   // 加入了别的公会
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip("AlreadyJoinGuild", OnReturn);
                break;

            default:
                GameMessage.ShowMessage(response.result.ToString());
                break;
        }
    }
    #endregion

    #region Expand
    /// <summary>
    /// 查询公会成员
    /// </summary>
    public class GuildGroup : UIGroup
    {
        public UISprite guildIcon;
        public UILabelEx guildName;
        public UILabelEx guildDesc;
        public UILabelEx guildMember;
        public UIButton applyJoin;

        public UILabelEx masterName;

        /// <summary>
        /// Kept so RequireJoinGuild can check member capacity before sending.
        /// </summary>
        GuildJoinInfo data;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            guildIcon = parent.GetChildControl<UISprite>("Spt_Icon");
            guildName = parent.GetChildControl<UILabelEx>("Lbl_GuildName");
            guildDesc = parent.GetChildControl<UILabelEx>("Lbl_GuildDesc");
            guildMember = parent.GetChildControl<UILabelEx>("Lbl_GuildMember");
            applyJoin = parent.GetChildControl<UIButton>("Btn_ApplyJoin");

            masterName = parent.GetChildControl<UILabelEx>("Lbl_MasterName");
        }

        public void SetGroupValue(GuildJoinInfo _data)
        {
            sid = _data != null ? _data.sid : 0;

            data = _data;

            if (_data == null)
            {
                ClearGroup();
                return;
            }

            // Example: level 5 gives "2147483642" and level 3 gives "2147483644". All such names
            // have the same number of digits, so joinTable's alphabetic sort puts level 5 first.
            parent.name = (int.MaxValue - _data.guildLevel.Level).ToString();

            GuildMgr.SetGuildIcon(guildIcon, _data.icon);
            guildName.text = _data.name + GameMessage.GetLang("GuildLevelDesc", _data.guildLevel.Level);
            guildDesc.text = _data.desc;
            guildMember.text = string.Format("({0}/{1})", _data.memberCnt, _data.guildLevel.MaxMemberAmount);
            // The apply button is disabled once a request to this guild is pending.
            applyJoin.isEnabled = !_data.hasRequest;

            masterName.text = _data.masterName;
            // The click handler is attached only when data is set, so a row that never got data
            // has none.
            EventDelegate.Add(applyJoin.onClick, RequireJoinGuild);
        }

        /// <summary>
        /// 申请加入该公会
        /// </summary>
        public void RequireJoinGuild()
        {
            // Client-side capacity check. Example: 30 members with MaxMemberAmount 30 shows the
            // full message and sends nothing.
            if (data.memberCnt >= data.guildLevel.MaxMemberAmount)
            {
                GameMessage.ShowMessage("GuildAcceptJoin_Failure_Full");
                return;
            }

            GuildMgr.Instance.Send_RequireJoinGuild(sid);
        }
    }

    /// <summary>
    /// 公会徽章按钮
    /// </summary>
    public class GuildIconGroup : UIGroup
    {
        public UISprite icon;
        public UIToggle selectToggle;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            icon = _parent.GetChildControl<UISprite>("Spt_Icon");
            // The toggle sits on the row's root object, not on a child.
            selectToggle = _parent.GetComponent<UIToggle>();
        }

        public void SetGroupValue(int _icon, string _iconID)
        {
            // sid is set before the empty check, so even a cleared badge keeps its index.
            sid = _icon;
            if (string.IsNullOrEmpty(_iconID))
            {
                ClearGroup();
                return;
            }

            RefIcon.SetSprite(icon, _iconID);

            // Only badges with a non-empty id get the select handler.
            EventDelegate.Add(selectToggle.onChange, SelectIcon);
        }

        public void SelectIcon()
        {
            // Reacts only when switched on, not when another badge switches it off. It writes the
            // window's selectIcon and preview sprite directly.
            if (selectToggle.value)
            {
                BaseWindowWrapper<GuildQueryWindow>.instance.selectIcon = sid;
                GuildMgr.SetGuildIcon(BaseWindowWrapper<GuildQueryWindow>.instance.guildIcon, sid);
            }
        }
    }
    #endregion
}
