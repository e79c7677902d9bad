/*
 * Runs the rebreak window for one card: it shows the current break property, a pending rolled one,
 * owned item counts, and the costs of three rebreak tiers. OpenWindow stores the card and its
 * current break info. OnPreOpen registers the network handlers and the cost-change callback, and
 * OnPreClose removes them. OnOpen resets to soul stone cost and the Normal tier, then refreshes.
 * Rerolling checks costs, may ask for confirmation, and sends a request; the reply stores the
 * pending result in tempBreakInfo. Saving sends a completion request, and its reply replaces
 * curBreakInfo, then refreshes after an effect. The static crystalCost and onCostTypeChanged are
 * shared between the nested ToggleCost and the window.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;
using UnityEngine;

public class UnderstandWindow : BaseWindowWrapper<UnderstandWindow>
{
    /// <summary>
    /// One rebreak tier toggle with up to MAX_COST_COUNT cost labels. As a nested class it reads
    /// and writes the outer class's private statics crystalCost and onCostTypeChanged without
    /// needing a window instance.
    /// </summary>
    public class ToggleCost : UIGroup
    {
        public UIToggle               toggle;
        public UIButtonEx             btn;
        public CardRebreakType        rebreakType;            //冲破类型
        public List<UILabelEx>        lblCosts     = new List<UILabelEx>();
        public List<UISprite>         sptCostType  = new List<UISprite>();

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            toggle  = _parent.GetComponent<UIToggle>();
            btn     = _parent.GetComponent<UIButtonEx>();

            // With MAX_COST_COUNT at 2, this binds Lbl_Expend1 and Lbl_Expend2 together with their
            // icons.
            for(int i = 0; i < MAX_COST_COUNT; i++)
            {
                string name = string.Format("Lbl_Expend{0}", i+1);
                lblCosts.Add(_parent.GetChildControl<UILabelEx>(name));
                name        = string.Format("Lbl_Expend{0}/Spt_Icon", i+1);
                sptCostType.Add(_parent.GetChildControl<UISprite>(name));
            }
        }

        public void SetGroupValue(List<RewardStruct> costItems)
        {
            parent.SetActive(true);

            for(int i = 0; i < costItems.Count; i++)
            {
                // Costs beyond the number of label slots are not shown.
                if(i >= MAX_COST_COUNT)
                {
                    break;
                }
                lblCosts[i].gameObject.SetActive(true);

                RewardStruct rs = costItems[i];
                bool isEnough = ItemMgr.CheckItemCount(rs.ItemType, rs.count, rs.ItemID);
                lblCosts[i].color = Color.white;

                // When a soul stone cost cannot be paid, the slot instead shows the list's last
                // entry: it stores that count in crystalCost and reports Crystal to listeners. For
                // costs [soul stone 10, X 50] with 5 soul stones owned, the slot shows 50 with X's
                // icon, coloured by whether X is affordable.
                if(!isEnough && rs.ItemType == PrizeType.SoulStone)
                {       //特殊一点
                    rs = costItems[costItems.Count - 1];
                    crystalCost = rs.count;
                    if(onCostTypeChanged != null)               //费用切换了
                    {
                        onCostTypeChanged(PrizeType.Crystal);
                    }
                    isEnough = ItemMgr.CheckItemCount(rs.ItemType, rs.count, rs.ItemID);
                }

                RefIcon.SetSprite(sptCostType[i], RefUniformItem.GetItemIconID(rs.ItemType, rs.ItemID));
                lblCosts[i].text = rs.count.ToString();
                // The colour is reset to white above and set again here, so a slot that was red
                // from an earlier refresh turns white once the cost becomes affordable.
                lblCosts[i].color = isEnough ? Color.white : Color.red;
            }
            // Hides the label slots past the cost count; when there are at least as many costs as
            // slots, nothing is hidden.
            for(int i = costItems.Count; i < lblCosts.Count; i++)
            {
                lblCosts[i].gameObject.SetActive(false);
            }
        }
    }

    private const int               MAX_COST_COUNT   = 2;
    private static string           save_effect_name = "UI_Recasting";
    /// <summary>
    /// Subscribed in OnPreOpen and removed in OnPreClose, so a ToggleCost fallback reaches only a
    /// window that is open.
    /// </summary>
    private static Action<PrizeType>   onCostTypeChanged;

    private Transform               effectPlace;

    private UIButtonEx              btnSave;                //保存按钮
    private UIButtonEx              btnUnderstand;          //顿悟

    private UILabelEx               lblCurProName;          //当前属性名
    private UILabelEx               lblCurProDetail;        //当前属性的详细描述
    private GameObject              goEmptyPro;             //无属性显示
    private UILabelEx               lblTempProName;         //颠覆了的属性名称
    private UILabelEx               lblTempProDetail;       //颠覆了的属性详细描述
    private UILabelEx               lblNpcTip;

    private ToggleCost              normalRebreak = new ToggleCost();
    private ToggleCost              advanceRebreak = new ToggleCost();
    private ToggleCost              extremeRebreak = new ToggleCost();

    /// <summary>
    /// Three slots, bound to Lbl_Money1 to Lbl_Money3 in OnInitUIControlLogic.
    /// </summary>
    private UILabelEx[]             lblTotal = new UILabelEx[3];                //当前拥有的数量
    private UISprite[]              sptTotalType = new UISprite[3];             //拥有的图标

    private CardInfo                card;           //当前的武将
    private CardBreakInfo           curBreakInfo;   //当前装备的突破信息
    private CardBreakInfo           tempBreakInfo;  //使用下一个突破信息

    private static int              crystalCost;

    private RefCardBreakCondition   breakCondition;
    private CardRebreakType         rebreakType;
    /// <summary>
    /// Only a change from SoulStone to Crystal restarts the tip tween. Later Crystal assignments
    /// find oldValue already Crystal, so repeated cost refreshes do not replay it.
    /// </summary>
    public PrizeType    CostType { set {
            PrizeType oldValue = costType;
            costType = value;
            if(oldValue == PrizeType.SoulStone && costType == PrizeType.Crystal)
            {       //进行一个动画
                lblNpcTip.gameObject.ResetTween(true);
                lblNpcTip.gameObject.BeginTween(true, true);
            }
        }
    }   //用于补差价
    private PrizeType   costType = PrizeType.SoulStone;            //冲击带属于英魂石

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        UIButtonEx btnClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        UIButtonEx btnRule = uiPrefab.GetChildControl<UIButtonEx>("Btn_Rule");
        // Tier buttons only record rebreakType; the cost for that tier is read when the reroll
        // button is clicked.
        EventDelegate.Set(btnRule.onClick, delegate ()
        {
            BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.CardRebreak);
        });
        btnSave = uiPrefab.GetChildControl<UIButtonEx>("Btn_Save");
        btnUnderstand = uiPrefab.GetChildControl<UIButtonEx>("Btn_Reset");
        lblCurProName   = uiPrefab.GetChildControl<UILabelEx>("Lbl_CurrentPro");
        lblCurProDetail = uiPrefab.GetChildControl<UILabelEx>("Lbl_CurrentPro/Lbl_Detailed");
        goEmptyPro      = uiPrefab.GetChildControl<Transform>("Lbl_EmptyPro").gameObject;
        lblTempProName  = uiPrefab.GetChildControl<UILabelEx>("Lbl_TempPro");
        lblTempProDetail = uiPrefab.GetChildControl<UILabelEx>("Lbl_TempPro/Lbl_Detailed");
        lblNpcTip       = uiPrefab.GetChildControl<UILabelEx>("Lbl_Tip");
        lblNpcTip.gameObject.SetActive(true);

        normalRebreak.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_Common").gameObject);
        EventDelegate.Set(normalRebreak.btn.onClick, delegate ()
        {
            rebreakType = CardRebreakType.Normal;
        });
        advanceRebreak.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_High").gameObject);
        EventDelegate.Set(advanceRebreak.btn.onClick, delegate ()
        {
            rebreakType = CardRebreakType.Advance;
        });
        extremeRebreak.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_Crystal").gameObject);
        EventDelegate.Set(extremeRebreak.btn.onClick, delegate ()
        {
            rebreakType = CardRebreakType.Extreme;
        });

        for(int i = 0; i < lblTotal.Length; i++)
        {
            string name = string.Format("Lbl_Money{0}", (i + 1));
            lblTotal[i] = uiPrefab.GetChildControl<UILabelEx>(name);
            name = string.Format("Lbl_Money{0}/Spt_Icon", (i + 1));
            sptTotalType[i] = uiPrefab.GetChildControl<UISprite>(name);
        }

        lblCurProName.color = Color.white;
        lblTempProName.color = Color.white;

        EventDelegate.Set(btnClose.onClick, OnHandlerClose);
        EventDelegate.Set(btnSave.onClick, OnSave);
        EventDelegate.Set(btnUnderstand.onClick, OnReUnderstand);

        effectPlace = uiPrefab.GetChildControl<Transform>("EffectPlace");
    }
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handlers are registered on each open and removed in OnPreClose with the same keys and
        // methods.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(3, 56, S0338_CardReBreak);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(3, 57, S0339_CardReBreakComplete);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnPlayerSoulStoneChange);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(3, 58, S033a_CardReBreakEx);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        onCostTypeChanged += OnCostTypeChanged;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Assigns the field, not CostType, so no tween plays here, and the next soul stone to
        // Crystal fallback animates again.
        costType = PrizeType.SoulStone;               //默认状态为使用英魂石
        rebreakType = CardRebreakType.Normal;
        // Selects the Normal toggle to match the rebreakType reset on the line above.
        normalRebreak.toggle.value = true;
        Refresh();
    }
    
    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(3, 56, S0338_CardReBreak);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(3, 57, S0339_CardReBreakComplete);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnPlayerSoulStoneChange);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(3, 58, S033a_CardReBreakEx);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        onCostTypeChanged -= OnCostTypeChanged;
    }
    protected override void OnClose()
    {
        base.OnClose();
        // Dropping the pending result means the next open shows the empty-property placeholder.
        tempBreakInfo = null;
    }

    protected override void OnClickEmptyCloseWindow(GameObject _obj)
    {
        OnHandlerClose();
    }

    public void OpenWindow(CardInfo _card, CardBreakInfo _info)
    {
        card = _card;
        // Refresh does nothing while curBreakInfo is null, so it must be set before the window
        // opens.
        curBreakInfo = _info;
        DoOpen();
    }

    private void Refresh()
    {
        if(curBreakInfo == null)
        {
            return;
        }

        // The condition ID is ConnectionID times 100 plus the break id; for example, ConnectionID
        // 12 with bId 3 gives 1203. If no condition exists for that ID, Refresh stops before any
        // label is updated.
        int cardBreakConditionId = card.cardData.ConnectionID * 100 + curBreakInfo.bId;     //卡牌突破条件ID默认以连接ID为基底
        breakCondition = RefCardBreakCondition.GetRef(cardBreakConditionId);

        if(breakCondition == null)
        {
            return;
        }
        lblCurProName.text          = curBreakInfo.GetBreakProName();
        lblCurProDetail.text        = curBreakInfo.GetBreakProDetail();

        // Either the empty placeholder or the pending property name is visible, never both.
        goEmptyPro.gameObject.SetActive(tempBreakInfo == null);
        lblTempProName.gameObject.SetActive(tempBreakInfo != null);
        if(tempBreakInfo != null)
        {
            lblTempProName.text     = tempBreakInfo.GetBreakProName();
            lblTempProDetail.text   = tempBreakInfo.GetBreakProDetail();
            lblTempProName.gameObject.ResetTween(true);
            lblTempProName.gameObject.BeginTween(true, true);
        }

        // Save is possible only while a rolled result is pending.
        btnSave.isEnabled           = tempBreakInfo != null;

        SetCurrentHas();
        SetReBreakCost();
    }

    private void SetCurrentHas()        //设置当前拥有的数值
    {   //后端做了衔接的存储，为了兼容与灵活配置，前端这样写
        if(breakCondition == null)
        {
            return;
        }
        // The cost item list is expected to have at most three entries, the size of lblTotal and
        // sptTotalType.
        for(int i = 0; i < breakCondition.ReBreakCostItemList.Count; i++)    
        {
            RefUniformItem refItem = RefUniformItem.GetRef(breakCondition.ReBreakCostItemList[i]);
            lblTotal[i].gameObject.SetActive(true);
            sptTotalType[i].gameObject.SetActive(true);

            RefIcon.SetSprite(sptTotalType[i], RefUniformItem.GetItemIconID(refItem.ItemType, refItem.ItemID));
            lblTotal[i].text        = ItemMgr.GetItemCount(refItem.ItemType, refItem.ItemID).ToString();
        }
        // Hides every slot from the item list length up to the last slot.
        for(int i = breakCondition.ReBreakCostItemList.Count; i < lblTotal.Length; i++)
        {
            lblTotal[i].gameObject.SetActive(false);
            sptTotalType[i].gameObject.SetActive(false);
        }
    }

    private void SetReBreakCost()       //获得并设置消耗
    {
        if(breakCondition == null)
        {
            return;
        }
        // All three tiers are always filled, whatever tier is currently selected.
        List<RewardStruct> comList = breakCondition.GetReBreakCostItems(CardRebreakType.Normal);
        List<RewardStruct> higList = breakCondition.GetReBreakCostItems(CardRebreakType.Advance);
        List<RewardStruct> cryList = breakCondition.GetReBreakCostItems(CardRebreakType.Extreme);

        normalRebreak.SetGroupValue(comList);
        advanceRebreak.SetGroupValue(higList);
        extremeRebreak.SetGroupValue(cryList);
        
        // Runs on every cost refresh, including the one after a reroll reply, which re-enables the
        // button disabled by DoSendReBreak.
        btnUnderstand.isEnabled = true;
    }

    private void DoSendReBreak()
    {
        // Sends the card sid and break id from curBreakInfo, with the selected tier as an int.
        CardListMgr.Instance.Send_C033a_CardReBreakEx(curBreakInfo.cardSid, curBreakInfo.bId, (int)rebreakType);
        btnUnderstand.isEnabled = false;
    }

    private void DoCheckBetterRebreak()
    {
        // Asks before rerolling when the pending result has a higher quality than the current one,
        // or is orange or above. The prompt's two choices lead to rerolling anyway or to saving
        // the pending result. With no pending result, the reroll is sent directly.
        if(tempBreakInfo != null && (tempBreakInfo.proQuality > curBreakInfo.proQuality || tempBreakInfo.proQuality >= CardQuality_Type.Quality_Orange))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                GameMessage.GetLang("HasBetterBreakInfo", tempBreakInfo.GetBreakProName(), tempBreakInfo.GetBreakProDetail()),
                GameMessage.GetLang("Cancel"),
                GameMessage.GetLang("OK"),
                DoSendReBreak,
                OnSave);
        }
        else
        {
            DoSendReBreak();
        }
    }

    private void OnHandlerClose()
    {
        if(tempBreakInfo != null)
        {       //如果不进度保存直接关闭，则生成的装备不保存
            // One prompt choice does nothing; the other closes, and OnClose then discards the
            // pending result.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                    GameMessage.GetLang("SaveBreakInfoTip"),
                    GameMessage.GetLang("Cancel"),
                    GameMessage.GetLang("OK"),
                    UnityEngineExtends.DoNothing,
                    DoClose);
        }
        else
        {
            DoClose();
        }
    }

    private void OnSave()
    {
        // Stays disabled until the reply; on failure S0339_CardReBreakComplete re-enables it while
        // a result is still pending.
        btnSave.isEnabled = false;
        CardListMgr.Instance.Send_C0339_CardReBreakComplete(card.sId, tempBreakInfo.bId);
    }

    private void OnReUnderstand()
    {
        if(breakCondition == null)
        {
            return;
        }
        List<RewardStruct> costList = breakCondition.GetReBreakCostItems(rebreakType);
        bool enough = true;

        for(int i = 0; i < costList.Count; i++)
        {       //一组价格一般只有一个价格，此处为兼容价格物品购买的功能
            // The cap of two matches MAX_COST_COUNT, so only the costs shown in a tier's slots are
            // checked.
            if(i >= 2)
            {
                break;
            }

            RewardStruct rs = costList[i];
            // The last argument is false only for a soul stone cost; the crystal fallback check
            // below passes true.
            bool isEnough = ItemMgr.CheckItemCount(rs.ItemType, rs.count, rs.ItemID, (rs.ItemType == PrizeType.SoulStone) ? false : true);
            if(!isEnough && rs.ItemType == PrizeType.SoulStone)
            {
                // This mirrors the fallback in ToggleCost.SetGroupValue, so the check here matches
                // what the tier displays.
                rs = costList[costList.Count - 1];
                crystalCost = rs.count;
                isEnough = ItemMgr.CheckItemCount(rs.ItemType, rs.count, rs.ItemID, true);      //兼顾水晶，金币购买一体式，下同
            }
            // Every checked entry must be affordable; an empty cost list leaves enough true and
            // proceeds.
            enough &= isEnough;
        }

        if(enough)
        {       //满足条件时坚定是否可以顿悟(考虑当前比之前更差的情况)
            DoCheckBetterRebreak();
        }
    }

    #region NetHandler
    private void S0338_CardReBreak(RenreVio.NetworkPacket _msg)        //冲击返回
    {
        c2g.S_CardReBreak.data msg = _msg.GetPacketData<c2g.S_CardReBreak.data>();
        if(msg.res == core.ProtoEnum.GeneralErrorResult.Success)
        {
            // On failure tempBreakInfo is kept, and the Refresh below still runs on any result.
            tempBreakInfo = new CardBreakInfo(msg.cardBreakInfo);
            
        }
        Refresh();
    }

    private void S0339_CardReBreakComplete(RenreVio.NetworkPacket _msg)       //冲击完成
    {
        c2g.S_CardReBreakComplete.data msg = _msg.GetPacketData<c2g.S_CardReBreakComplete.data>();
        if(msg.res == core.ProtoEnum.GeneralErrorResult.Success)
        {
            tempBreakInfo = null;
            // On success the pending result becomes the current one, so Save is disabled and the
            // placeholder shows on the next Refresh.
            curBreakInfo = new CardBreakInfo(msg.cardBreakInfo);

            // The UI is shaded while the save effect plays; Refresh and unshading run only when
            // the effect finishes, so the new current property appears after the animation.
            UIEffectControl.Instance.ShadeNGUI(true);
            UINormalEffect effect = UINormalEffect.BeginEffect(this, save_effect_name, effectPlace.gameObject);
            EventDelegate.Add(effect.OnFinished, delegate ()
            {
                Refresh();
                UIEffectControl.Instance.ShadeNGUI(false);
            });
        }
        else
        {
            // On failure, Save is re-enabled if a pending result still exists.
            btnSave.isEnabled   = tempBreakInfo != null;
        }
    }

    private void S033a_CardReBreakEx(RenreVio.NetworkPacket _msg)      //冲击返回
    {
        c2g.S_CardReBreakEx.data msg = _msg.GetPacketData<c2g.S_CardReBreakEx.data>();
        if(msg.res == core.ProtoEnum.GeneralErrorResult.Success)
        {
            // Handled the same way as S0338_CardReBreak; this is the reply to the request sent by
            // DoSendReBreak.
            tempBreakInfo = new CardBreakInfo(msg.cardBreakInfo);
        }
        Refresh();
    }

    private void OnPlayerSoulStoneChange(RenreVio.NetworkPacket _msg)            //英魂石数量变化
    {
        // A soul stone count change recomputes the tier costs, which may switch a tier's display
        // to the crystal fallback.
        SetReBreakCost();
    }

    private void OnUpdateItem(object[] _objs)           //单个物品数量变化
    {
        SetCurrentHas();
        SetReBreakCost();           //保证钱钱钱变化，价格能正常显示
    }

    private void OnCostTypeChanged(PrizeType _prizeType)
    {
        // Routes the static callback into this instance's CostType setter, which decides whether
        // the tip tween plays.
        CostType = _prizeType;
    }
    #endregion
}
