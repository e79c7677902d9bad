/*
 * Lets the player pick up to four cards as the defending team for one tower point of a guild
 * tower-defence mine, then sends the chosen team to the server. OpenWindow stores the mine, the
 * tower and a CardTeamData whose recordBattle slots hold the team. OnPreOpen registers packet
 * handlers and loads the cards already guarding the mine's other towers, and OnOpen draws the card
 * list and the slots. Clicking a list card toggles it in or out of a slot through SetBattleView,
 * which keeps recordBattle, the pooled slot views and the list's check marks in step. Closing or
 * saving checks for changes and for a leader in slot 0, then sends the garrison request.
 */
using System.Collections.Generic;
using c2g;
using UnityEngine;
using RenreVio;
using core;
/// <summary>
/// 守矿队伍设置界面
/// </summary>
public class TDDefenceWindow : BaseWindowWrapper<TDDefenceWindow>
{
	#region 引用
	/// <summary>
	/// 保存队伍
	/// </summary>
	UIButtonEx saveTeam;
	/// <summary>
	/// 组队开启等级提升
	/// </summary>
    UILabelEx lblLevelCondition;
    /// <summary>
    /// 塔点编号
    /// </summary>
    UILabelEx lblPointIdx;
    /// <summary>
    /// 塔点名称
    /// </summary>
    UILabelEx lblPointDesc;

    /// <summary>
    /// Scrolling card list; its click, scroll-in and scroll-out events and its sort order are wired
    /// in OnInitUIControlLogic.
    /// </summary>
    WrapCardListViewer<UITDTeamGroup> cardListView = new WrapCardListViewer<UITDTeamGroup>();

    /// <summary>
    /// 我方阵容点
    /// </summary>
    Transform[] battlePosition = new Transform[4];

    /// <summary>
    /// 我方阵容点
    /// </summary>
    UITeamCardGroup[] battleListView = new UITeamCardGroup[4];

    /// <summary>
    /// 解锁开启提示
    /// </summary>
    UILabelEx[] unlockBattle = new UILabelEx[4];

    /// <summary>
    /// 队伍数据
    /// </summary>
	CardTeamData teamData = new CardTeamData();

    /// <summary>
    /// 塔点编号
    /// </summary>
    int tower;

    /// <summary>
    /// Set by OpenWindow before DoOpen, so OnPreOpen can read it. When it is null, the other-tower
    /// cards and the list predicate are not assigned.
    /// </summary>
    TDMineInfo mineInfo;

    /// <summary>
    /// sIds of cards used by the mine's other defence teams, refilled on each open and read by
    /// PredicateTeamCard.
    /// </summary>
    List<int> cards = new List<int>();

    #endregion

    #region 初始化加载
    public TDDefenceWindow()
    {
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        UIButtonEx btnClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        saveTeam = uiPrefab.GetChildControl<UIButtonEx>("Btn_SaveTeam");
        lblLevelCondition = uiPrefab.gameObject.GetChildControl<UILabelEx>("Lbl_Explain");
		lblLevelCondition.text = GameMessage.GetLang("$Win_TDTeam_Tip", Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv);
        lblPointIdx = uiPrefab.gameObject.GetChildControl<UILabelEx>("Spt_Point/Lbl_Num");
        lblPointDesc = uiPrefab.gameObject.GetChildControl<UILabelEx>("Spt_Point/Lbl_T");

        EventDelegate.Set(btnClose.onClick, CloseHandle);
        EventDelegate.Set(saveTeam.onClick, OnSaveTeamBtnClick);

        // Slot index i maps to TeamInfor{i+1}. Each slot gets an unlock label naming the level
        // that RefTeamexp gives for position i+1, although RefreshTeam later hides all of these
        // labels.
        for (int i = 0; i < 4; i++)
        {
            string road = string.Format("Team/TeamInfor{0}", i + 1);
            battlePosition[i] = uiPrefab.GetChildControl<Transform>(road);
            road = string.Format("Team/TeamInfor{0}/Lbl_OpenLevel", i + 1);
            unlockBattle[i] = uiPrefab.GetChildControl<UILabelEx>(road);
            unlockBattle[i].text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }
        cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        cardListView.ItemClickEvent = AddCardToTeam;
        cardListView.ItemWrapEnterEvent = EnterListView;
        cardListView.ItemWrapOutEvent = OutListView;
        cardListView.Sort = CardInfo.CompareCard;

        subUIPanels.Add(cardListView.cardListPanel);
        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("TeamPanel"));
    }

    protected override void OnPreOpen()
    {
        // The card info, deletion and addition packets keep the list current while the window is
        // open; OnPreClose unregisters every handler registered here.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 3, OnDeleteCardResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 4, OnAddCard);
        EventDelegate.Add(Launch.OnClickReturn, CloseHandle);

        //罗网中守矿队伍
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 21, S1215_GuildTD_MineGarrsion, true);
		base.OnPreOpen();

		cards.Clear();
		if (mineInfo != null)
		{
			// tower is stored one higher than the caller's index, so tower - 1 recovers the index
			// originally passed to OpenWindow.
			cards.AddRange(Singleton<GuildTDMgr>.Instance.GetOtherTDDefenceTeam(mineInfo, tower - 1));
			cardListView.Predicate = PredicateTeamCard;
		}
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 4, OnAddCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 3, OnDeleteCardResult);

        //罗网中守矿队伍
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 21, S1215_GuildTD_MineGarrsion);
        EventDelegate.Remove(Launch.OnClickReturn, CloseHandle);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        cardListView.RefreshListView();
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion
    #region 界面操作接口
    public void OpenWindow(TDMineInfo _mineInfo, int _tower, CardTeamData _teamData)
    {
        mineInfo = _mineInfo;
        teamData = _teamData;
        // Example: OpenWindow(mine, 1, data) stores tower 2, which is shown as "TD2" and sent in
        // the garrison request.
        tower = _tower + 1;   //设计的策划档里是TD2 TD3 TD4 TD5
        DoOpen();
    }

    /// <summary>
    /// 刷新队伍
    /// </summary>
    void RefreshTeam()
    {
        for (int i = 0; i != 4; ++i)
        {
            // Rebuilds all four slots from teamData and hides every unlock label.
            CardInfo card = teamData.recordBattle[i];
            SetBattleView(i, card);
            unlockBattle[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 移动阵容卡牌
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="_card"></param>
    void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // recordBattle is written first, so the team data changes even before a view exists for
        // the slot.
        teamData.recordBattle[_index] = _card;
        UITeamCardGroup battleGroup = battleListView[_index];
        if (_card != null)
        {
            // Slot views come from CardPoolManager under the slot's transform and are reused while
            // the slot stays filled.
            if (battleGroup == null)
            {
                battleGroup = new UITeamCardGroup();
                battleGroup.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePosition[_index].gameObject, true));
            }
            if (_group != null)
                _group.SetCheckSprite("SelectIcon");

            battleGroup.SetCardGroupValue(_card);
            // Clicking a placed card clears its slot by calling this method again with a null
            // card.
            battleGroup.SetOnClickCall(() =>
            {
                SetBattleView(_index, null);
            });
        }
        else if (battleGroup != null)
        {
            // On removal, the list card's check mark is updated and the pooled view is recycled.
            // The slot is then set to null, so the next fill requests a fresh view.
            cardListView.SetCheckSprite(battleGroup.card);
            Singleton<CardPoolManager>.Instance.Recycle(battleGroup.parent);
            battleGroup.SetCardGroupValue(null);
            battleGroup = null;
        }
        // CheckTeamMembers then repaints the list marks against the updated team.
        battleListView[_index] = battleGroup;
        CheckTeamMembers();
    }

    /// <summary>
    /// 刷新列表状态
    /// </summary>
    void CheckTeamMembers()
    {
        var listMembers = teamData.GetBattle();
        // Only items from FirstItemIndex up to, but not including, LastItemIndex are repainted.
        for (int i = cardListView.wrapGrid.FirstItemIndex; i < cardListView.wrapGrid.LastItemIndex; ++i)
        {
            UITDTeamGroup card = cardListView.wrapCardList[i];
            // Cards that CheckSameMembers matches are greyed, and cards whose sId is in the battle
            // list get the select mark.
            card.portraitSprite.color = CheckSameMembers(card.card) ? UnityEngine.Color.gray : UnityEngine.Color.white;
            card.SetCheckSprite(listMembers.Contains(card.card.sId) ? "SelectIcon" : string.Empty);
        }
    }

    /// <summary>
    /// 是否存在队伍
    /// </summary>
    /// <param name="_sid"></param>
    /// <returns></returns>
    bool IsExistTeamBySid(int _sid)
    {
        return teamData.IsExistTeamBySid(_sid);
    }

    /// <summary>
    /// 存在相同卡牌
    /// </summary>
    /// <param name="_card"></param>
    /// <returns></returns>
    bool CheckSameMembers(CardInfo _card)
    {
        return teamData.CheckSameMembers(_card);
    }

    /// <summary>
    /// 是否已经存在队伍相同卡牌
    /// </summary>
    /// <param name="_sid"></param>
    /// <returns></returns>
    bool IsExistTeamByRefID(CardInfo _card)
    {
        return teamData.IsExistTeamByRefID(_card.cardData.ID);
    }
    #endregion

    #region 逻辑控制
    /// <summary>
    /// 添加或者移除卡牌
    /// </summary>
    /// <param name="_card"></param>
    void AddCardToTeam(UITDTeamGroup _cardGroup, CardInfo _card, int _index)
    {
        // A card already placed in a slot is removed instead of added, which makes a list click a
        // toggle. This search covers slot indices below GetTotalBattleNumber.
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); ++i)
        {
            if (battleListView[i] != null)
            {
                if (battleListView[i].sid == _card.sId)
                {
                    SetBattleView(i, null);
                    return;
                }
            }

        }
        // A second card with the same reference ID as a team member is refused with a message.
        if (IsExistTeamByRefID(_card))
        {
            GameMessage.ShowMessage("WaringSameCard");
            return;
        }
        // The card goes into the first empty slot in index order, so slot 0, the leader, fills
        // first.
        for (int i = 0; i != 4; ++i)
        {
            if (battleListView[i] == null)
            {
                SetBattleView(i, _card, _cardGroup);
                return;
            }
        }
        // When all four slots are full, every slot shakes for half a second and the team is left
        // unchanged.
        for (int i = 0; i != 4; ++i)
        {
            iTween.ShakePosition(battlePosition[i].gameObject, iTween.Hash("amount", new Vector3(0.02f, 0.025f, 0.0f), "time", 0.5f));
        }
    }
    void OutListView(UITDTeamGroup _group, CardInfo _card, int _index)
    {

    }

    void EnterListView(UITDTeamGroup _group, CardInfo _card, int _index)
    {
        // A list item that scrolls into view and is not in the team sends a focus message with its
        // parent object.
        if (!teamData.IsExistTeamBySid(_card.sId))
        {
            WinMsg.SendMsg(WinMsgType.FocusCard, _group.parent);
        }
    }
    #endregion
    #region 网络消息回调
    void OnDeleteCardResult(NetworkPacket _msg)
    {
        c2g.S_DelCard.data recv = _msg.GetPacketData<c2g.S_DelCard.data>();
        // A failed deletion leaves the list untouched.
        if (recv.success)
        {
            cardListView.RefreshListView();
        }
    }
    void S1215_GuildTD_MineGarrsion(NetworkPacket _msg)
    {
        c2g.S_GuildTD_MineGarrsion.data recv = _msg.GetPacketData<c2g.S_GuildTD_MineGarrsion.data>();
        // Only failures are acted on, by showing the result name as a message key.
        if (recv.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(recv.result.ToString());
            return;
        }
    }
    void OnAddCard(NetworkPacket _msg)
    {
        cardListView.RefreshListView();
    }
    void OnGetCardInfoResult(NetworkPacket _msg)
    {
        c2g.S_CardInfo.data recv = _msg.GetPacketData<c2g.S_CardInfo.data>();
        // The list redraws the card fetched from CardListMgr by sId, and the slots are rebuilt
        // only when that card is in the team.
        int cardSID = recv.card.sId;
        CardInfo playerCard = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(cardSID);
        cardListView.RefreshCardView(playerCard);
        if (teamData.IsExistTeamBySid(cardSID))
        {
            RefreshTeam();
        }
    }
    #endregion

    //满足等级要求 or 以前设置的守矿武将
    bool PredicateTeamCard(CardInfo _card)
    {
        // Returns true when the card is below the garrison level threshold or already guards
        // another tower of this mine.
        bool satisfyCondition = _card.level < Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv;
        bool isExite = cards.Contains(_card.sId);
        return satisfyCondition || isExite;
    }

    #region 逻辑处理
    string GetTDTowerIdxString(int _tower)
    {
        return string.Format("TD{0}", _tower);
    }
    void RefreshWnd()
    {
        // With tower 3, the index label reads "TD3".
        lblPointIdx.text = GetTDTowerIdxString(tower);
        lblPointDesc.text = GameMessage.GetLang("$Win_TDMapView_Point", tower);
        RefreshTeam();
    }
    /// <summary>
    /// 点关闭按钮
    /// </summary>
    void CloseHandle()
    {
        // A null teamData does nothing, and an unchanged team closes at once. A changed team with
        // no card in slot 0 is refused with a notice and the window stays open. Otherwise the
        // prompt asks whether to save, with ConfirmSaveTeam on its accept button and
        // CancelSaveTeam on its cancel button.
        if (teamData == null)
            return;
        if (!teamData.CheckTeamChanged())
        {
            OnReturn();
            return;
        }

        if (teamData.recordBattle[0] == null)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MustHaveTeamLeader"));
            return;
        }

        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("IsSaveTeamChangeInfo"), ConfirmSaveTeam, CancelSaveTeam);
    }

    void OnSaveTeamBtnClick()
    {
        if (teamData != null)
        {
            if (!teamData.CheckTeamChanged())
            {
                OnReturn();
                return;
            }

            if (teamData.recordBattle[0] == null)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MustHaveTeamLeader"));
                return;
            }

            // The same change and leader checks as CloseHandle run first. The save itself is
            // handed to CardTeamData.SaveTeamMembers together with the return, confirm and cancel
            // callbacks.
            teamData.SaveTeamMembers(OnReturn, ConfirmSaveTeam, CancelSaveTeam, false);
        }
        else
        {
            Debug.Log("取错TteamData...");
        }
    }
    void ConfirmSaveTeam()
    {
        // Each guard repeats a precondition of the request; a failed guard returns without sending
        // or closing.
        if (mineInfo == null)
            return;
        if (teamData == null)
            return;
        if (teamData.recordBattle[0] == null)
            return;
        // Sends the mine owner's cid, the stored tower number, the mine ID and the battle list.
        // OnReturn follows at once, without waiting for the S1215 reply.
        Singleton<GuildTDMgr>.Instance.Send_C1215_GuildTD_MineGarrsion(mineInfo.ownerInfo.cid, tower, mineInfo.mineId,
            teamData.GetBattle());

        OnReturn();
    }
    void CancelSaveTeam()
    {
        // Discarding the changes resets the team record before the window returns.
        teamData.ResetTeamRecord();
        OnReturn();
    }

    #endregion

}
