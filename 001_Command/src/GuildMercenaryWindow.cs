/*
 * Shows the player's own garrisoned guild mercenaries and a list of all guild mercenaries, on two
 * toggled tabs. The own tab is a pool of slot rows cloned from a template and reused on every
 * redraw. The number of slots comes from the VIP info's GarrisonCardNum. Cards are read from
 * GuildMercenaryMgr.Instance.selfMercenaryList. Handlers for protocol 17, sub-ids 48 to 52, are
 * registered in OnPreOpen and removed in OnPreClose, and each server reply only redraws one or
 * both tabs. Returning a card opens MercenaryRewardWindow with the income it earned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using core.ProtoEnum;
using RenreVio;
using c2g;

/// <summary>
/// 公会雇佣兵窗口
/// </summary>
public class GuildMercenaryWindow : BaseWindowWrapper<GuildMercenaryWindow>
{
    #region Propertys
    UIButton buttonClose;
    UIButton buttonRule;         // 规则按钮

    UIToggle toggleSelf;        // 自己的雇佣兵
    UIToggle toggleAll;         // 全部雇佣兵

    UILabelEx selfCount;           // 雇佣兵数

    UIButton selectMercenary;       // 选择雇佣兵按钮

    UIPanel selfPanel;          // 公会雇佣兵面板
    UIScrollView selfScroll;           // 公会列表Scroll
    UITable selfTable;           // 公会列表Table

    GameObject selfPrefab;       // 公会列表单元

    /// <summary>
    /// Slot pool. Index i shows the manager's card i, or an empty slot. The pool grows on demand
    /// and never shrinks; surplus rows are hidden instead.
    /// </summary>
    List<SelfMercenaryGroup> selfMercenaryList = new List<SelfMercenaryGroup>();

    WrapCardListViewer<UIMercenaryCardGroup> allMercenaryList = new WrapCardListViewer<UIMercenaryCardGroup>();
    #endregion

    #region BaseFunction
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        buttonRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        // The rule window is opened straight through its static Open, with no method of this
        // window in between.
        EventDelegate.Add(buttonRule.onClick, BaseWindowWrapper<GuildMercenaryRuleWindow>.Open);

        toggleSelf = uiPrefab.GetChildControl<UIToggle>("Tge_My");
        // Passing true makes switching to this tab reset the table layout and scroll position.
        // onChange fires for both on and off, so ViewSelfMercenary first checks the toggle.
        EventDelegate.Add(toggleSelf.onChange, () => { ViewSelfMercenary(true); });
        toggleAll = uiPrefab.GetChildControl<UIToggle>("Tge_All");
        EventDelegate.Add(toggleAll.onChange, ViewAllMercenary);

        selfCount = uiPrefab.GetChildControl<UILabelEx>("Container_My/Lbl_Num");
        selectMercenary = uiPrefab.GetChildControl<UIButton>("Container_My/Btn_Send");
        EventDelegate.Add(selectMercenary.onClick, SelectMercenary);

        // The panel and the scroll view are read from the same node.
        selfPanel = uiPrefab.GetChildControl<UIPanel>("Container_My/UISv_Friend/Panel");
        selfScroll = uiPrefab.GetChildControl<UIScrollView>("Container_My/UISv_Friend/Panel");
        selfTable = uiPrefab.GetChildControl<UITable>("Container_My/UISv_Friend/Panel/UIGrid");

        // Template row that is cloned once for each slot that ViewSelfMercenary needs.
        selfPrefab = uiPrefab.GetChildControl<Transform>("Container_My/Prefab_Temp").gameObject;

        selfMercenaryList.Clear();

        allMercenaryList.Init(uiPrefab.GetChildControl<UIPanel>("Container_All/UISv_Friend/Panel"));
        // The all list is sorted with CardInfo.ComparePower, has no filter, and opens card tips
        // when a card is clicked.
        allMercenaryList.viewCardType = OwnCardType.AllMercenary;
        allMercenaryList.Sort = CardInfo.ComparePower;
        allMercenaryList.Predicate = null;
        allMercenaryList.ItemClickEvent = ClickMercenary;

        subUIPanels.Add(selfPanel);
        subUIPanels.Add(allMercenaryList.cardListPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Every registration here has a matching UnregisterHandler in OnPreClose with the same ids
        // and delegate. The two lists must be changed together.
        ProtolHandler.Instance.RegisterHandler(17, 48, S1130_GuildMercenaryList, false);
        ProtolHandler.Instance.RegisterHandler(17, 49, S1131_GuildMercenaryGarrison, false);
        ProtolHandler.Instance.RegisterHandler(17, 50, S1132_GuildMercenaryGarrisonReturn, false);
        ProtolHandler.Instance.RegisterHandler(17, 51, S1133_GuildMercenaryCardAddOrUpdate, false);
        ProtolHandler.Instance.RegisterHandler(17, 52, S1134_GuildMercenaryCardRemove, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Switching the toggle on runs its onChange handler, which draws the own tab with a
        // position reset.
        toggleSelf.value = true;        // 先查看自己
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        ProtolHandler.Instance.UnregisterHandler(17, 48, S1130_GuildMercenaryList);
        ProtolHandler.Instance.UnregisterHandler(17, 49, S1131_GuildMercenaryGarrison);
        ProtolHandler.Instance.UnregisterHandler(17, 50, S1132_GuildMercenaryGarrisonReturn);
        ProtolHandler.Instance.UnregisterHandler(17, 51, S1133_GuildMercenaryCardAddOrUpdate);
        ProtolHandler.Instance.UnregisterHandler(17, 52, S1134_GuildMercenaryCardRemove);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region Logic
    /// <summary>
    /// 选择雇佣兵
    /// </summary>
    void SelectMercenary()
    {
        BaseWindowWrapper<GuildSelectMercenaryWindow>.Open();
    }

    /// <summary>
    /// 查看自己的雇佣兵
    /// </summary>
    void ViewSelfMercenary(bool _resetPos)
    {
        // Runs only while the own tab is selected. The same check lets server handlers call this
        // without knowing which tab is visible.
        if (!toggleSelf.value) return;

        RefVIP vipInfo = PlayerInforMgr.Instance.GetVipInfo();

        // First pass gives one slot to each garrisoned card, cloning a new row under selfTable
        // when the pool is too short.
        for (int i = 0; i < GuildMercenaryMgr.Instance.selfMercenaryList.Count; i++)
        {
            if (selfMercenaryList.Count <= i)
            {
                SelfMercenaryGroup member = new SelfMercenaryGroup();
                member.InitGroup(NGUITools.AddChild(selfTable.gameObject, selfPrefab));
                selfMercenaryList.Add(member);
            }

            // The as cast yields null for an entry that is not a MercenaryCard, and that slot is
            // then drawn as empty.
            selfMercenaryList[i].SetGroupValue(GuildMercenaryMgr.Instance.selfMercenaryList[i] as MercenaryCard);
        }

        // Second pass fills the rest of the VIP limit with empty slots. Example: 2 cards and a
        // limit of 5 give filled slots 0–1 and empty slots 2–4.
        for (int i = GuildMercenaryMgr.Instance.selfMercenaryList.Count; i < vipInfo.GarrisonCardNum; i++)
        {
            if (selfMercenaryList.Count <= i)
            {
                SelfMercenaryGroup member = new SelfMercenaryGroup();
                member.InitGroup(NGUITools.AddChild(selfTable.gameObject, selfPrefab));
                selfMercenaryList.Add(member);
            }

            selfMercenaryList[i].SetGroupValue(null);
        }

        // Third pass hides rows at or past the limit. Example: a pool of 6 rows and a limit of 5
        // hide row 5. With 6 cards and a limit of 5, the sixth card's row is filled by the first
        // pass and then hidden here.
        for (int i = vipInfo.GarrisonCardNum; i < selfMercenaryList.Count; i++)
        {
            selfMercenaryList[i].parent.SetActive(false);
        }

        // The count turns red at or over the limit. Example: 3 cards of 5 give "[FFFFFF]3[-]/5",
        // and 5 of 5 give "[FF0000]5[-]/5". [-] ends the colour tag.
        selfCount.text = string.Format("{0}{1}[-]/{2}", GuildMercenaryMgr.Instance.selfMercenaryList.Count >= vipInfo.GarrisonCardNum ? "[FF0000]" : "[FFFFFF]", GuildMercenaryMgr.Instance.selfMercenaryList.Count, vipInfo.GarrisonCardNum);
        // The send button is shown only while a free slot remains.
        selectMercenary.gameObject.SetActive(GuildMercenaryMgr.Instance.selfMercenaryList.Count < vipInfo.GarrisonCardNum);

        // Garrison and return replies pass false, so the list keeps its scroll position after a
        // change.
        if (_resetPos)
        {
            selfTable.Reposition();
            selfScroll.ResetPosition();
        }
    }

    /// <summary>
    /// 查看全部雇佣兵
    /// </summary>
    void ViewAllMercenary()
    {
        if (!toggleAll.value) return;

        // RefreshListView redraws the all list, which was set up with sort, filter and click
        // handler in OnInitUIControlLogic.
        allMercenaryList.RefreshListView();
    }

    void ClickMercenary(UIMercenaryCardGroup _group, CardInfo _card, int _index)
    {
        // Any clicked card opens its tips with TeamType.Normal.
        BaseWindowWrapper<CardTipsWindow>.instance.OpenCardTips(_card, TeamType.Normal);
    }
    #endregion

    #region Handler

    /// <summary>
    /// 加载雇佣兵数据
    /// </summary>
    void S1130_GuildMercenaryList(NetworkPacket _msg)
    {
        // Both views are asked to redraw, but each checks its own toggle, so only the visible tab
        // actually updates.
        ViewSelfMercenary(true);
        ViewAllMercenary();
    }

    /// <summary>
    /// 雇佣雇佣兵回复
    /// </summary>
    void S1131_GuildMercenaryGarrison(NetworkPacket _msg)
    {
        // Reply to a garrison request. On success only the own slots are redrawn, without moving
        // the scroll.
        var response = _msg.GetPacketData<c2g.S_GuildMercenaryGarrison.data>();

        switch (response.result)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                ViewSelfMercenary(false);
                break;

            default:
                // Failure results are shown through GameMessage using the enum name as the message
                // key.
                GameMessage.ShowMessage(response.result.ToString());
                break;
        }
    }

    /// <summary>
    /// 雇佣兵雇佣返回回复
    /// </summary>
    void S1132_GuildMercenaryGarrisonReturn(NetworkPacket _msg)
    {
        var response = _msg.GetPacketData<c2g.S_GuildMercenaryGarrisonReturn.data>();

        switch (response.result)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                // On success the reward window shows incomeHire and incomeGarrison, and the slot
                // list is then redrawn.
                BaseWindowWrapper<MercenaryRewardWindow>.instance.MercenaryRewardView(response.incomeHire, response.incomeGarrison);
                ViewSelfMercenary(false);
                break;

            default:
                GameMessage.ShowMessage(response.result.ToString());
                break;
        }
    }

    /// <summary>
    /// 公会雇佣兵增加或更新
    /// </summary>
    void S1133_GuildMercenaryCardAddOrUpdate(NetworkPacket _msg)
    {
        // An add or update only affects the all list; the own slots are not redrawn here.
        ViewAllMercenary();
    }

    /// <summary>
    /// 公会雇佣兵删除
    /// </summary>
    void S1134_GuildMercenaryCardRemove(NetworkPacket _msg)
    {
        ViewSelfMercenary(false);
        ViewAllMercenary();
    }
    #endregion

    #region Subtype
    /// <summary>
    /// One slot row with two child states: Working shows a garrisoned card with its gold and
    /// elapsed time, and Before shows an empty slot with a select button.
    /// </summary>
    public class SelfMercenaryGroup : UIGroup
    {
        public GameObject working;
        public UIBaseCardGroup cardGroup = new UIBaseCardGroup();
        public UILabelEx gainGold;
        public UILabelEx workTimes;
        public UIButton returnCard;

        public GameObject empty;
        public UIButton selectCard;

        /// <summary>
        /// Card shown in this slot, kept so ReturnCard can check its garrison time; null when the
        /// slot is empty.
        /// </summary>
        MercenaryCard card;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            working = _parent.GetChildControl<Transform>("Working").gameObject;
            cardGroup.InitGroup(_parent.GetChildControl<Transform>("Working/Prefab_OwnCard").gameObject);
            gainGold = _parent.GetChildControl<UILabelEx>("Working/Lbl_Gold");
            workTimes = _parent.GetChildControl<UILabelEx>("Working/Lbl_Time");
            returnCard = _parent.GetChildControl<UIButton>("Working/Btn_Back");
            EventDelegate.Add(returnCard.onClick, ReturnCard);

            empty = _parent.GetChildControl<Transform>("Before").gameObject;
            selectCard = _parent.GetChildControl<UIButton>("Before/IfNo");
            // The empty slot's button runs the window instance's SelectMercenary, the same action
            // as the main send button. The instance must exist when the row is built.
            EventDelegate.Add(selectCard.onClick, BaseWindowWrapper<GuildMercenaryWindow>.instance.SelectMercenary);
        }

        public void SetGroupValue(MercenaryCard _card)
        {
            // sid is 0 for an empty slot. Otherwise it holds the card id that ReturnCard sends.
            sid = _card != null ? _card.sId : 0;

            // The row is reactivated here because the third pass of ViewSelfMercenary may have
            // hidden it on an earlier redraw.
            parent.SetActive(true);

            working.SetActive(_card != null);
            empty.SetActive(_card == null);

            cardGroup.SetCardGroupValue(_card);

            card = _card;
            if (_card == null)
            {
                // An empty slot is cleared and returns early, so the gold and time labels are only
                // written for a real card.
                ClearGroup();
                return;
            }

            gainGold.text = _card.income.ToString();
            // garrPastTime is in seconds and is formatted by TimeUtil.
            workTimes.text = TimeUtil.SecondsToTime_One(_card.garrPastTime);
        }

        void ReturnCard()
        {
            // Does nothing for an empty slot.
            if (card != null)
            {
                // A card garrisoned for less than GeneralDefine's MinReturnTime cannot be
                // returned, and no request is sent.
                if (card.garrPastTime < GeneralDefine.Instance.MinReturnTime)  // 雇佣时间不足不让返回
                {
                    GameMessage.ShowMessage("TimeNotEnough");
                    return;
                }
                // The reply arrives in S1132_GuildMercenaryGarrisonReturn, which shows the rewards
                // and redraws the slots.
                GuildMercenaryMgr.Instance.Send_GuildMercenaryGarrisonReturn(sid);
            }
        }
    }
    #endregion
}


/// <summary>
/// 雇佣兵规则窗口
/// </summary>
public class GuildMercenaryRuleWindow : BaseWindowWrapper<GuildMercenaryRuleWindow>
{
}
