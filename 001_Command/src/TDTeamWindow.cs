/*
 * Lets the player fill several four-card garrison teams for one mine, one team per page and tower
 * number, then asks the server to begin occupying it. OpenWindow stores the mine and a copy of the
 * team list and resets the page to the first team; OnOpen refreshes the card list and the page.
 * One card list feeds AddCardToTeam, which removes a card from whichever team holds it, or places
 * it in the shown team and moves to the next page when that team is full. Slot views exist only
 * for the shown team, while check marks and gray tint look across all teams. Team data is saved
 * locally on close and on entering the fight.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 《夺金塔活动界面》
/// 功能：	卡牌队伍选择界面
/// </summary>
public class TDTeamWindow : BaseWindowWrapper<TDTeamWindow>
{
	UIButtonEx btnFight;
    UIButtonEx btnPreTowerTeam;
    UIButtonEx btnNextTowerTeam;

    UILabelEx   lblLevelCondition;    // 条件
    UILabelEx   lblPointIdx;          // 据点
    UILabelEx   lblPointDesc;         // 据点描述

    /// <summary>
    /// teamIdx and tower change together in OnViewPre and OnViewNext, so after OpenWindow the tower
    /// number stays teamIdx + 1.
    /// </summary>
    int teamIdx = 0;              // 当前队伍索引
    int tower = 1;                // 当前塔楼号
    
    TDMineInfo mineInfo;

    // 卡牌列表
    WrapCardListViewer<UITDCollectTeamGroup> cardListView = new WrapCardListViewer<UITDCollectTeamGroup>();        // 卡牌库

    // 队伍信息
    Transform[] battlePosition = new Transform[4];      // 上阵位置
    /// <summary>
    /// Views exist only for the team currently shown; other teams live only in teamDatas.
    /// </summary>
    UITeamCardGroup[]   battleListView = new UITeamCardGroup[4];    // 上阵列表
    UILabelEx[]         unlockBattle = new UILabelEx[4];            // 解锁显示

    /// <summary>
    /// One CardTeamData per page, filled by OpenWindow; SetBattleView writes into the entry at
    /// teamIdx.
    /// </summary>
    List<CardTeamData> teamDatas = new List<CardTeamData>();

	/// <summary>
	/// 初始化逻辑上的控制器
	/// </summary>
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		// 获取控件对象
		UIButtonEx btnClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        btnFight = uiPrefab.GetChildControl<UIButtonEx>("Btn_EnterFight");
        btnPreTowerTeam = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Btn_Left");
        btnNextTowerTeam = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Btn_Right");
        lblLevelCondition = uiPrefab.gameObject.GetChildControl<UILabelEx>("Lbl_Explain");
        lblLevelCondition.text = GameMessage.GetLang("$Win_TDTeam_Tip", Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv);
        lblPointIdx = uiPrefab.gameObject.GetChildControl<UILabelEx>("Spt_Point/Lbl_Num");
        lblPointDesc = uiPrefab.gameObject.GetChildControl<UILabelEx>("Spt_Point/Lbl_T");

		// EventDelegate.Set replaces any earlier handlers instead of adding to them.
		EventDelegate.Set(btnClose.onClick, CloseHandle);
		EventDelegate.Set(btnFight.onClick, OnEnterFight);
        EventDelegate.Set(btnPreTowerTeam.onClick, OnViewPre);
        EventDelegate.Set(btnNextTowerTeam.onClick, OnViewNext);

        // 队形位置
        for (int i = 0; i < 4; ++i) {
            // Scene objects are numbered 1 to 4, hence i + 1 in both paths.
            string path = string.Format("Team/TeamInfor{0}", i+1);
            battlePosition[i] = uiPrefab.GetChildControl<Transform>(path);
            path = string.Format("Team/TeamInfor{0}/Lbl_OpenLevel", i+1);
            unlockBattle[i] = uiPrefab.GetChildControl<UILabelEx>(path);
            unlockBattle[i].text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        // 卡牌显示列表
        cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        cardListView.ItemClickEvent = AddCardToTeam;    //添加的点击事件
        cardListView.ItemWrapEnterEvent = EnterListView;    //显示时的回调
        // OutListView has an empty body.
        cardListView.ItemWrapOutEvent = OutListView;    //被删除时的回调
        cardListView.Sort = CardInfo.CompareCard;
        cardListView.Predicate = PredicateTeamCard;

        // 界面绑定
        subUIPanels.Add(cardListView.cardListPanel);
        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("TeamPanel"));
	}

	/// <summary>
	/// 窗口打开前显示
	/// </summary>
	protected override void OnPreOpen()
	{
		// 消息注册
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult);
        // Each handler registered here is unregistered in OnPreClose with the same number pair and
        // method, so the two lists must be kept matched.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 3, OnDeleteCardResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 4, OnAddCard);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 39, S1227_GuildTD_BeginObtainMine);

        // 工具窗口事件添加
        EventDelegate.Add(Launch.OnClickReturn, CloseHandle);

		base.OnPreOpen();
    }

    /// <summary>
    /// 窗口关闭前显示
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 4, OnAddCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 3, OnDeleteCardResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 39, S1227_GuildTD_BeginObtainMine);
        EventDelegate.Remove(Launch.OnClickReturn, CloseHandle);
    }

    /// <summary>
    /// 打开窗口时的显示
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // 卡牌显示列表
        cardListView.RefreshListView();
        // RefreshWnd runs after the list refresh because RefreshTeam looks up list groups with
        // GetCardGroup to mark placed cards.
        RefreshWnd();       // 刷新显示
    }

    /// <summary>
    /// 窗口关闭时的显示
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 窗口打开,初始化相关参数
    /// </summary>
    public void OpenWindow(TDMineInfo _mineInfo, params CardTeamData[] _teamDatas)
    {
        mineInfo = _mineInfo;
        teamDatas.Clear();
        // The passed teams are copied into this window's own list; later edits change the
        // CardTeamData objects themselves.
        teamDatas.AddRange(_teamDatas);
        teamIdx = 0;
        tower = 1;
        WindowManager.Instance.OpenAndRecordAllOpen<TDTeamWindow>(BaseWindowWrapper<TDTeamWindow>.instance);
    }

    /// <summary>
    /// 刷新队伍显示，上阵与预备
    /// </summary>
    private void RefreshTeam()
    {
        // The previous button shows when not on the first team, and the next button when not on
        // the last; with three teams and teamIdx 1, both show, and at teamIdx 2 only the previous
        // one does.
        btnPreTowerTeam.gameObject.SetActive(teamIdx != 0 && teamDatas.Count > 1);
        btnNextTowerTeam.gameObject.SetActive(teamIdx < teamDatas.Count - 1 && teamDatas.Count > 1);

        /* 作战位置 与 预备位置 */
        CardInfo card = null;
        for (int i = 0; i != 4; ++i) { // 上阵
            card = teamDatas[teamIdx].recordBattle[i];
            // SetBattleView writes the same card back into the record while it creates or recycles
            // each slot view.
            SetBattleView(i, card);
            // Every lock label is hidden here whatever the player's level.
            unlockBattle[i].gameObject.SetActive(false);
        }

        // 上阵卡牌
        for (int i = 0; i < teamDatas.Count; ++i) {
            CardTeamData team = teamDatas[i];
            for (int j = 0; j < 4; j++) {
                card = team.recordBattle[j];
                if (card == null) {
                    continue;
                }
                UITeamCardGroup group = cardListView.GetCardGroup(card);
                if (group != null) {
                    group.SetCheckSprite("SelectIcon");
                }
            }
        }
    }

    /// <summary>
    /// （专用）设定作战位置
    /// </summary>
    void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // The record is cleared before the check below, so a card that sat only in this slot
        // counts as gone and loses its mark.
        teamDatas[teamIdx].recordBattle[_index] = _card;
        UITeamCardGroup _view = battleListView[_index];
        if (_card != null) {
            if (_view == null) {
                _view = new UITeamCardGroup();
                _view.InitGroup(CardPoolManager.Instance.RequireCard(battlePosition[_index].gameObject));
            }
            // 将卡牌特效放在卡牌选择列表中
            if (_group != null) {
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            _view.SetOnClickCall(delegate () {
                SetBattleView(_index, null);
            }, false);
        } else if (_view != null) {
            // When the card is still in another team, its mark stays.
            bool isExist = IsExistTeamBySid(_view.card.sId);
            if (!isExist) {
                cardListView.SetCheckSprite(_view.card, string.Empty);
            }
            CardPoolManager.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }

        battleListView[_index] = _view;
        CheckTeamMembers();
    }

    /// <summary>
    /// （专用）检测还没上阵的卡牌，若重复则染灰显示
    /// </summary>
    void CheckTeamMembers()
    {
        CardTeamData team = teamDatas[teamIdx];
        // Only visible items are recolored, and the gray test spans every team.
        for (int i = cardListView.wrapGrid.FirstItemIndex; i < cardListView.wrapGrid.LastItemIndex; i++) {
            UITeamCardGroup group = cardListView.wrapCardList[i];
            group.portraitSprite.color = CheckSameMembers(group.card) ? Color.gray : Color.white;
        }
    }
    
    /// <summary>
    /// 检测队伍中是否存在卡牌
    /// </summary>
    bool IsExistTeamBySid(int _sid)
    {
        // True when any team holds a card with this sId.
        for (int i = 0; i < teamDatas.Count; i++) {
            if (teamDatas[i].IsExistTeamBySid(_sid)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否包含相同的上阵武将
    /// </summary>
    bool CheckSameMembers(CardInfo _card)
    {
        for (int i = 0; i < teamDatas.Count; i++) {
            CardTeamData team = teamDatas[i];
            // A null card never counts as a duplicate.
            if (_card != null && team.CheckSameMembers(_card)) {
                return true;
            }
        }
        return false;
    }
    
    // 检测当前卡牌的引用ID是否已经存在队伍中
    private bool IsExistTeamByRefID(CardInfo _card)
    {
        for (int i = 0; i < teamDatas.Count; i++) {
            CardTeamData team = teamDatas[i];
            // Compares template IDs across all teams, so one general cannot be in two teams at
            // once.
            if (team.IsExistTeamByRefID(_card.cardData.ID)) {
                return true;
            }
        }
        return false;
    }
    
	/// <summary>
    /// 添加卡牌到那个显示位置
    /// </summary>
    void AddCardToTeam(UITDCollectTeamGroup _cardGroup, CardInfo _card, int _index)
    {
        // First pass searches every team by sId; a match is removed instead of added, which makes
        // a second click undo the first.
        for (int i = 0; i < teamDatas.Count; i++) {
            CardTeamData team = teamDatas[i];
            for (int j = 0; j < team.recordBattle.Count; j++) {
                if (team.recordBattle[j] != null && team.recordBattle[j].sId == _card.sId) {
                    team.recordBattle[j] = null;
                    cardListView.SetCheckSprite(_card, string.Empty);
                    CheckTeamMembers();
                    // Only the shown team has slot views, so the view is cleared just when the
                    // match is on this page; for other pages clearing the record is enough.
                    if (i == teamIdx && battleListView[j] != null && battleListView[j].sid == _card.sId) {
                        SetBattleView(j, null);
                    }
                    return;
                }
            }
        }

        /// 检测添加的卡牌是否重复
        if (IsExistTeamByRefID(_card)) {
            GameMessage.ShowMessage("WaringSameCard");   // 队中已存在该武将
            return;
        }
        // A new card fills the first empty slot of the shown team only.
        for (int i = 0; i != 4; ++i) {    // 上阵
            if (battleListView[i] == null) {
                SetBattleView(i, _card, _cardGroup);
                return;
            }
        }

        // If the shown team is full but all teams together hold fewer than
        // TD_MineGarrison_CardMaxNum cards, the page moves on and the player must click the card
        // again; otherwise the four slots shake for half a second.
        bool isFull = GetMemberCount() == Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardMaxNum;
        if (!isFull && teamIdx <= teamDatas.Count - 1) {
            OnViewNext();
        } else {
            for (int i = 0; i != 4; ++i) {
                iTween.ShakePosition(battlePosition[i].gameObject, iTween.Hash("amount", new Vector3(0.02f, 0.025f, 0), "time", .5f));
            }
        }
    }

    void OutListView(UITDCollectTeamGroup _group, CardInfo _card, int _index)
    {
    }

    /// <summary>
    /// （专用）待显示的卡牌
    /// </summary>
    void EnterListView(UITDCollectTeamGroup _group, CardInfo _card, int _index)
    {
        // Cards that are not in the shown team send FocusCard with their object as they scroll
        // into view.
        if (!teamDatas[teamIdx].IsExistTeamBySid(_card.sId)) {
            // 更新卡牌
            WinMsg.SendMsg(WinMsgType.FocusCard, _group.parent);
        }
    }

    /// <summary>
    /// （专用）删除卡牌返回
    /// </summary>
    void OnDeleteCardResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelCard.data packet = _msg.GetPacketData<c2g.S_DelCard.data>();
        // The list is rebuilt only when the delete succeeded.
        if (packet.success) {
            cardListView.RefreshListView();
        }
    }

    /// <summary>
    /// （专用）增加卡牌返回
    /// </summary>
    void OnAddCard(RenreVio.NetworkPacket _msg)
    {
        // 刷新列表显示，防止刚获得卡牌就查看时造成的显示无效
        cardListView.RefreshListView();
    }

    /// <summary>
    /// （专用）卡牌更改返回
    /// </summary>
    void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardInfo.data packet = _msg.GetPacketData<c2g.S_CardInfo.data>();
        int sid = packet.card.sId;
        CardInfo card = CardListMgr.Instance.GetPlayerCardInfo(sid);
        // Only the changed card's list entry is redrawn; the team slots reload only if the shown
        // team holds that card.
        cardListView.RefreshCardView(card);

        if (teamDatas[teamIdx].IsExistTeamBySid(sid)) {
            RefreshTeam();
        }
    }

    /// <summary>
    /// （专用）工会夺金开始占领返回
    /// </summary>
    void S1227_GuildTD_BeginObtainMine(RenreVio.NetworkPacket _msg)
    {
        // Re-enabled on any reply, pairing with the disable in OnEnterFight so the request cannot
        // be sent twice while it is pending.
        btnFight.isEnabled = true;
        c2g.S_GuildTD_BeginObtainMine.data packet = _msg.GetPacketData<c2g.S_GuildTD_BeginObtainMine.data>();
        switch (packet.result) {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                // On success the mine and a copy of all teams are passed on to create the defence
                // dungeon.
                Send.SendMsg(SendType.CreatTDDefenseDungeon, mineInfo, teamDatas.ToArray());
                break;
            default:
                GameMessage.ShowMessage(packet.result.ToString());
                break;
        }
    }
    
    private bool PredicateTeamCard(CardInfo _card)
    {
        // Returns true for cards below the garrison minimum level.
        return _card.level < Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv;
    }

    string GetTDTowerIdxString(int _tower)
    {
        // Tower 2 gives "TD2".
        return string.Format("TD{0}", _tower);
    }

    /// <summary>
    /// 刷新窗口显示
    /// </summary>
    private void RefreshWnd()
    {
        lblPointIdx.text = GetTDTowerIdxString(tower);
        lblPointDesc.text = GameMessage.GetLang("$Win_TDMapView_Point", tower);
        RefreshTeam();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void CloseHandle()
    {
        OnReturn();
        // Every team is saved locally on close, so arrangements are kept even when no fight
        // starts.
        GuildTDMgr.Instance.LocalSaveTeam(teamDatas.ToArray());
    }

    /// <summary>
    /// （专用）点击保存队伍按钮
    /// </summary>
    void OnSaveTeamBtnClick()
    {
        // SaveTeamMembers receives OnReturn and the confirm and cancel handlers below.
        teamDatas[teamIdx].SaveTeamMembers(OnReturn, ConfirmSaveTeam, CancelSaveTeam);
    }

    /// <summary>
    /// （专用）确认保存队伍
    /// </summary>
    void ConfirmSaveTeam()
    {
        // mineInfo.tdDefenceTeams is read at teamIdx, so it is indexed the same way as teamDatas.
        TDDefenceTeam defenceTeam = mineInfo.tdDefenceTeams[teamIdx];
        int playerID = (int)Singleton<PlayerInforMgr>.Instance.playerInfo.id;
        GuildTDMgr.Instance.Send_C1215_GuildTD_MineGarrsion(playerID, defenceTeam.position, 
            defenceTeam.mineId, defenceTeam.team.GetBattle());
    }

    /// <summary>
    /// （专用）取消保存队伍
    /// </summary>
    void CancelSaveTeam()
    {
        // The record is reset before ChangeTeamFinish runs, so listeners see the restored team.
        teamDatas[teamIdx].ResetTeamRecord();
        EventDelegate.Execute(teamDatas[teamIdx].ChangeTeamFinish);
    }

    int GetMemberCount()
    {
        int count = 0;
        for (int i = 0; i < teamDatas.Count; i++) {
            // Counts members across every team, not just the shown one.
            count += teamDatas[i].GetMembersCount();
        }
        return count;
    }

    void OnEnterFight()
    {
        int count = GetMemberCount();
        // Below TD_MineGarrison_CardMinNum members in total nothing is sent; otherwise the button
        // stays disabled until the begin-occupation reply arrives.
        if (count < Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardMinNum) {
            GameMessage.ShowMessage("TD_Fight_Member_Count_Tip");   // 队中成员数量不足
            return;
        } else {
            btnFight.isEnabled = false;
            GuildTDMgr.Instance.Send_C1227_GuildTD_BeginObtainMine(mineInfo.mineId);
            GuildTDMgr.Instance.LocalSaveTeam(teamDatas.ToArray());
        }
    }

    void OnViewPre()
    {
        // Does nothing on the first team; otherwise steps both the team index and the tower down
        // by one.
        if (teamIdx < 1) {
            return;
        }
        teamIdx--;
        tower--;
        RefreshWnd();
    }

    void OnViewNext()
    {
        // Does nothing on the last team, which also makes the page move in AddCardToTeam do
        // nothing there.
        if (teamIdx >= teamDatas.Count - 1) {
            return;
        }
        teamIdx++;
        tower++;
        RefreshWnd();
    }
}
