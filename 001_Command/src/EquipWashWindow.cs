/*
 * Drives an equipment refining window: the player picks one of three wash types, runs one or
 * several washes, and previews the server-rolled attribute changes before keeping or dropping
 * them. OpenWindow stores the equipment and opens the window. Wash requests go out through
 * ItemMgr, and the server replies come back through the two protocol handlers registered while the
 * window is open. The first reply fills washTmpAttrList and switches to the Washing state.
 * Accepting or giving up returns to the Initial state. RefreshWnd rebuilds every label and button
 * from eqInfo, washTmpAttrList, status and times_last, so each state change ends with a call to
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipWashWindow : BaseWindowWrapper<EquipWashWindow>
{
    //洗练属性数量上限
    public const int Max_Wash_Type_Count = 3;

    public const int Multi_Wash_Times = 10;

    /// <summary>
    /// Default color of the first bonus label, captured at init; attribute rows that have not been
    /// washed go back to it after being shown blue.
    /// </summary>
    public static Color orgiC;
    private GameObject effectPlaceGo;
    private UIButtonEx btnWash_Once;
    private UIButtonEx btnWash_Multi;
    private UIButtonEx btnGiveUp;
    private UIButtonEx btnContinue;
    private UILabelEx lblContinueTimes;
    private UIButtonEx btnSave;
    private UISprite equipType;
    private UILabelEx equipName;
    private UILabelEx equipLevel;
    private EquipViewGroup viewEquipUI;
    private GameObject initalGo;
    private GameObject washingGo;
    private UILabelEx washItemNum;

    private EquipInfo eqInfo;
    private EquipWashType washType;
    private WashStatus status;
    /// <summary>
    /// Each array holds one label per attribute row, and there are four rows; RefreshWnd fills them
    /// by index, with equipment attributes first and newly rolled ones after them.
    /// </summary>
    private UILabelEx[] lblBouns = new UILabelEx[4];
    private UILabelEx[] lblDelta = new UILabelEx[4];
    private UILabelEx[] lblWashLimit = new UILabelEx[4];

    private WashToggleCost normalWash = new WashToggleCost();
    private WashToggleCost advanceWash = new WashToggleCost();
    private WashToggleCost extremeWash = new WashToggleCost();

    /// <summary>
    /// Attributes from the latest wash result, not yet saved; RefreshWnd shows them as deltas next
    /// to the current values.
    /// </summary>
    private List<EquipAttr> washTmpAttrList = new List<EquipAttr>();

    static string wash_effect_name = "UI_Refining_1";

    /// <summary>
    /// Set by RefreshWnd when the pending result raises the attributes overall; DoWash then asks
    /// the player to confirm before rolling again.
    /// </summary>
    private bool hasUp = true;

    /// <summary>
    /// Wash count of the last request sent, reused by the Continue button; zero means there is
    /// nothing to continue.
    /// </summary>
    int times_last = 0;

    #region -- property --
    /// <summary>
    /// Changing the state resets the continue count, drops any pending result when going back to
    /// Initial, and redraws; assigning the current value does nothing, not even a redraw.
    /// </summary>
    public WashStatus Status
    {
        set
        {
            if (status != value)
            {
                status = value;
                times_last = 0;
                if (status == WashStatus.Initial)
                    washTmpAttrList.Clear();
                RefreshWnd();
            }
        }
    }

    #endregion

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        var btnClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        EventDelegate.Set(btnClose.onClick, OnHandlerClose);

        btnWash_Once = uiPrefab.GetChildControl<UIButtonEx>("Container_Before/Btn_One");
        EventDelegate.Set(btnWash_Once.onClick, OnHandlerWash_Once);

        btnWash_Multi = uiPrefab.GetChildControl<UIButtonEx>("Container_Before/Btn_More");
        EventDelegate.Set(btnWash_Multi.onClick, OnHandlerWashMulti);

        var lbTips = uiPrefab.GetChildControl<UILabelEx>("Container_Before/Btn_More/Lbl_Content");
        lbTips.text = GameMessage.GetLang("EquipWashTimes", Multi_Wash_Times);

        btnGiveUp = uiPrefab.GetChildControl<UIButtonEx>("Container_After/Btn_No");
        EventDelegate.Set(btnGiveUp.onClick, OnGiveUp);

        btnContinue = uiPrefab.GetChildControl<UIButtonEx>("Container_After/Btn_Continue");
        NGUITools.SetActive(btnContinue.gameObject, true); //继续洗炼按钮默认为启用
        EventDelegate.Set(btnContinue.onClick, OnContinueWash);

        btnSave = uiPrefab.GetChildControl<UIButtonEx>("Container_After/Btn_Save");
        EventDelegate.Set(btnSave.onClick, OnSave);

        lblContinueTimes = uiPrefab.GetChildControl<UILabelEx>("Container_After/Btn_Continue/Lbl_Content");

        // Binds the four attribute rows, whose containers are numbered from 1 in the prefab.
        for (int i = 0; i < 4; i++)
        {
            string dir = string.Format("Info/Container_{0}", i + 1);
            lblBouns[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(dir + "/Lbl_EnhanceValue");
            lblDelta[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(dir + "/Lbl_EffectAfter");
            lblWashLimit[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(dir + "/Lbl_EnhanceTop");
        }
        if (lblBouns[0] != null)
            orgiC = lblBouns[0].color;

        // Each cost toggle only records the chosen wash type; costs and checks run later, in
        // DoWash.
        normalWash.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_Normal").gameObject);
        EventDelegate.Set(normalWash.btn.onClick, () =>
        {
            washType = EquipWashType.WashTypeNormal;
        });

        advanceWash.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_High").gameObject);
        EventDelegate.Set(advanceWash.btn.onClick, () =>
        {
            washType = EquipWashType.WashTypeAdvance;
        });

        extremeWash.InitGroup(uiPrefab.GetChildControl<Transform>("Tge_Highest").gameObject);
        EventDelegate.Set(extremeWash.btn.onClick, () =>
        {
            washType = EquipWashType.WashTypeExtreme;
        });

        initalGo = uiPrefab.gameObject.GetChildControl<Transform>("Container_Before").gameObject;
        washingGo = uiPrefab.gameObject.GetChildControl<Transform>("Container_After").gameObject;
        NGUITools.SetActive(initalGo, true);
        NGUITools.SetActive(washingGo, true);

        equipType = uiPrefab.gameObject.GetChildControl<UISprite>("Info/Spt_Type");
        equipName = uiPrefab.gameObject.GetChildControl<UILabelEx>("Info/Lbl_Name");
        equipLevel = uiPrefab.gameObject.GetChildControl<UILabelEx>("Info/Lbl_Level");

        viewEquipUI = new EquipViewGroup();
        viewEquipUI.InitGroup(uiPrefab.GetChildControl<Transform>("Equip").gameObject);
        viewEquipUI.SetGroupValue(null);

        effectPlaceGo = viewEquipUI.parent;

        washItemNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_WashValue");

    }

    #region -- life cycle --
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handlers for the wash result (17,16) and the accept result (17,17) exist only while the
        // window is open; OnPreClose removes the same pairs.
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 16, S1110_WashEquip, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 17, S1111_WashEquipAccept, false);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 16, S1110_WashEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 17, S1111_WashEquipAccept);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        washType = EquipWashType.WashTypeNormal;
        normalWash.toggle.value = true;
        // Writes the field directly and refreshes without condition, since the setter would skip
        // the redraw if the state were already Initial.
        status = WashStatus.Initial;
        times_last = 0;
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        washTmpAttrList.Clear();
        times_last = 0;
    }
    #endregion
    public void OpenWindow(EquipInfo _eqInfo)
    {
        // Must be set before DoOpen, because OnOpen's RefreshWnd reads eqInfo.
        eqInfo = _eqInfo;
        DoOpen();
    }

    void Clear()
    {
        // Hides every attribute row so that rows unused by the current equipment stay hidden after
        // the redraw.
        for (int i = 0; i < 4; i++)
        {
            lblBouns[i].SetActive(false);
            lblDelta[i].SetActive(false);
            lblWashLimit[i].SetActive(false);
        }
    }

    void RefreshWnd()
    {
        // update 
        Clear();

        if (eqInfo == null)
            return;

        viewEquipUI.SetGroupValue(eqInfo);
        viewEquipUI.Show(true);

        RefIcon.SetSprite(equipType, GeneralDefine.GetEqTypeIconName(eqInfo.refEquip.Index));
        equipName.text = eqInfo.refEquip.GetName();
        equipLevel.text = eqInfo.enhanceLevel > 0 ? string.Format("+{0}", eqInfo.enhanceLevel) : string.Empty;

        NGUITools.SetActive(initalGo, status == WashStatus.Initial);
        NGUITools.SetActive(washingGo, status == WashStatus.Washing);

        // if washing ,display multie times
        if (status == WashStatus.Washing && times_last != 0)
        {
            lblContinueTimes.text = GameMessage.GetLang("EquipWashTimes", times_last);
        }

        // 洗炼类型选择  
        List<RefEquipWashCost> list = new List<RefEquipWashCost>(Singleton<RefDataMgr>.Instance.eqwashcost.Values);
        list.Sort(RefEquipWashCost.Sort);

        if (list.Count >= 3)
        {
            normalWash.SetGroupValue(list[0]);
            advanceWash.SetGroupValue(list[1]);
            extremeWash.SetGroupValue(list[2]);
        }

        // show
        int currentWashAttrNum = 0;

        bool hasReachMax = true;

        List<EquipAttr> list_from_equip = eqInfo.GetAttrsList();

        // Working copy of the pending attributes; entries that match an existing equipment
        // attribute are removed below, and what remains is shown as new attributes in the later
        // rows.
        List<EquipAttr> list_from_wash = new List<EquipAttr>(washTmpAttrList);

        List<BuffType> list_buffType = new List<BuffType>();

        // 当前洗练属性上涨总值
        float totalwashMaxValue = 0;

        // Equipment attributes take rows from index 0; anything past the fourth is not shown.
        for (int i = 0; i < list_from_equip.Count; i++)
        {
            if (i >= lblBouns.Length)
                break;
            EquipAttr a = list_from_equip[i];
            list_buffType.Add(a.buffType);

            lblBouns[i].SetActive(true);
            lblBouns[i].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(a.buffType), a.addValue);
            lblBouns[i].color = a.washed ? Color.blue : orgiC;

            // 当前属性的洗练可加值
            int washAttrAdd = eqInfo.GetWashAttrAddValue(a.buffType);

            // 洗练结果
            EquipAttr bm = GetWashTmpAttr(a.buffType);
            if (bm != null)
            {
                lblDelta[i].SetActive(true);
                // 增加值则显示绿色提示
                if (bm.addValue == 0)
                {
                    lblDelta[i].text = bm.addValue.ToString();
                    lblDelta[i].color = Color.green;
                }
                else if (bm.addValue > 0)
                {
                    lblDelta[i].text = string.Format("+{0}", bm.addValue);
                    lblDelta[i].color = Color.green;
                }
                else
                {
                    // A negative roll shows at most the amount that can still be lost: addValue -5
                    // with washAttrAdd 3 gives "-3" in red, and washAttrAdd 0 gives a green "0".
                    int showValue = Mathf.Min(Mathf.Abs(bm.addValue), washAttrAdd);
                    if (washAttrAdd == 0)
                    {
                        lblDelta[i].text = washAttrAdd.ToString();
                        lblDelta[i].color = Color.green;
                    }
                    else
                    {
                        lblDelta[i].text = string.Format("-{0}", showValue);
                        lblDelta[i].color = Color.red;
                    }

                }
            }

            //属性洗炼上限
            RefEquipWashUpLimit refUpLimit = RefEquipWashUpLimit.GetEquipWashUpLimit(a.buffType, eqInfo.enhanceLevel);
            if (refUpLimit != null)
            {
                lblWashLimit[i].SetActive(true);
                // 洗练可加值上限
                int currentUpValue = Mathf.Min(washAttrAdd, refUpLimit.Uplimit);

                // 是否达到属性洗练上限
                string upLimit = currentUpValue == refUpLimit.Uplimit ? string.Format("[FF0000]{0}[-]", currentUpValue) : currentUpValue.ToString();
                lblWashLimit[i].text = string.Format("({0}/{1})", upLimit, refUpLimit.Uplimit);
                // 一旦判断某个属性没达到洗练上限过后不进行后续的判断
                hasReachMax &= currentUpValue == refUpLimit.Uplimit;
            }

            if (bm != null && refUpLimit != null)
                totalwashMaxValue += (float)bm.addValue / (float)refUpLimit.Uplimit;

            for (int j = 0; j < list_from_wash.Count; j++)
            {
                if (list_from_wash[j].buffType == a.buffType)
                {
                    list_from_wash.RemoveAt(j);
                }
            }
        }

        if (totalwashMaxValue > 0)
            hasUp = true;
        else
            hasUp = false;

        currentWashAttrNum += list_from_equip.Count;

        int max = list_from_equip.Count;
        // Rows after the equipment attributes show attributes that the wash added; these count
        // toward the total but not toward hasUp.
        for (int i = max; i < lblBouns.Length; i++)
        {
            if (i - max < list_from_wash.Count)
            {
                EquipAttr a = list_from_wash[i - max];

                lblBouns[i].SetActive(true);
                lblBouns[i].text = GeneralDefine.GetPropName(a.buffType);
                lblBouns[i].color = Color.blue;

                lblDelta[i].SetActive(true);
                if (a.addValue == 0)
                {
                    lblDelta[i].text = a.addValue.ToString();
                }
                else if (a.addValue > 0)
                {
                    lblDelta[i].text = string.Format("+{0}", a.addValue);
                }
                else
                {
                    // A negative roll on an attribute the equipment does not have yet is shown as
                    // 0.
                    lblDelta[i].text = "0";
                }
                lblDelta[i].color = Color.green;

                // 当前属性的洗练可加值
                int washAttrAdd = eqInfo.GetWashAttrAddValue(a.buffType);
                //属性洗炼上限
                RefEquipWashUpLimit refUpLimit =
                    RefEquipWashUpLimit.GetEquipWashUpLimit(a.buffType, eqInfo.enhanceLevel);
                if (refUpLimit != null)
                {
                    lblWashLimit[i].SetActive(true);
                    // 洗练可加值上限
                    int tempAddValue = washAttrAdd >= 0 ? washAttrAdd : 0;
                    int currentUpValue = Mathf.Min(tempAddValue, refUpLimit.Uplimit);

                    // 是否达到属性洗练上限
                    string upLimit = currentUpValue == refUpLimit.Uplimit
                        ? string.Format("[FF0000]{0}[-]", currentUpValue)
                        : currentUpValue.ToString();
                    lblWashLimit[i].text = string.Format("({0}/{1})", upLimit, refUpLimit.Uplimit);
                }
            }
        }

        currentWashAttrNum += list_from_wash.Count;

        // 检查是否达到所有属性均达到最大可洗练
        hasReachMax &= currentWashAttrNum >= eqInfo.refEquip.WashTypes.Count;

        // 达到最大洗练按钮状态均为不可用
        btnWash_Once.isEnabled = !hasReachMax;
        // RefreshWnd also re-enables these buttons after a wash reply, because the send path
        // disables them.
        btnWash_Multi.isEnabled = !hasReachMax;
        btnContinue.isEnabled = !hasReachMax;

        washItemNum.text = ItemMgr.GetEquipWashNum().ToString();
    }

    public EquipAttr GetWashTmpAttr(BuffType _buffType)
    {
        // Returns the first pending attribute of the given type, or null if the last wash did not
        // roll that type.
        foreach (EquipAttr v in washTmpAttrList)
        {
            if (v.buffType == _buffType)
            {
                return v;
            }
        }
        return null;
    }

    #region --wash request--
    /// <summary>
    /// One wash-type toggle: its button picks the type, and its labels show the currency cost and
    /// the count of wash items held.
    /// </summary>
    public class WashToggleCost : UIGroup
    {
        public UIToggle toggle;
        public UISprite moneyType;
        public UILabelEx cost;
        public UIButtonEx btn;
        public EquipWashType washType;

        public UILabelEx lblCostItem;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            toggle = _parent.GetComponent<UIToggle>();
            btn = _parent.GetComponent<UIButtonEx>();
            moneyType = _parent.GetChildControl<UISprite>("Spt_Icon");
            cost = _parent.GetChildControl<UILabelEx>("Lbl_Cost");
            lblCostItem = _parent.GetChildControl<UILabelEx>("Lbl_Cost2");
        }

        public void SetGroupValue(RefEquipWashCost _cost)
        {
            // Made visible first; only the extreme type can hide it again, when its VIP condition
            // is missing or not met.
            parent.SetActive(true);
            PrizeType p = PrizeType.None;
            int v = 0;
            switch (_cost.WashType)
            {
                case EquipWashType.WashTypeNormal:
                    p = PrizeType.Gold;
                    v = _cost.Gold;
                    break;
                case EquipWashType.WashTypeAdvance:
                    p = PrizeType.Crystal;
                    v = _cost.Crystal;
                    break;
                case EquipWashType.WashTypeExtreme:
                    p = PrizeType.Crystal;
                    v = _cost.Crystal;
                    RefEquipWashConditions condition = RefEquipWashConditions.GetEquipWashConditions(_cost.WashType);
                    parent.SetActive(condition != null && Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(condition.VipLevel, false));
                    break;
            }
            RefIcon.SetSprite(moneyType, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(p));
            cost.text = v.ToString();

            if (lblCostItem != null)
            {
                int itemNum = _cost.GetCostItemNum();
                //洗练道具数量为0时字体为红色
                lblCostItem.text = (itemNum == 0 ? Singleton<GeneralDefine>.Instance.RedColor : "[F8EF95]") + itemNum.ToString();
            }
        }
    }
    #endregion

    #region -- event handler --
    void OnHandlerClose()
    {
        // Closing with an unsaved result first shows a prompt: one choice does nothing and the
        // other closes the window without saving.
        if (status == WashStatus.Washing)
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("SaveWashResultTip"), GameMessage.GetLang("Cancel"),
                GameMessage.GetLang("OK"), UnityEngineExtends.DoNothing, DoClose);
        else
            DoClose();
    }

    void OnHandlerWash_Once()
    {
        DoWash(1);
    }

    void OnHandlerWashMulti()
    {
        DoWash(Multi_Wash_Times);
    }

    public enum WashStatus
    {
        None,
        Initial,
        Washing,
    }

    void OnGiveUp()
    {
        if (status != WashStatus.Washing)
            return;
        // Dropping the result needs confirmation; on confirm the setter returns to Initial, which
        // clears the pending attributes and times_last.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("SaveWashResultTip_IfCancel"), GameMessage.GetLang("Cancel"),
            GameMessage.GetLang("OK"), UnityEngineExtends.DoNothing, () => { Status = WashStatus.Initial; });
    }

    void OnContinueWash()
    {
        if (status == WashStatus.Initial)
            return;
        if (times_last == 0)
            return;
        // Repeats the last request with the same count, for example ten more washes after a
        // ten-wash.
        DoWash(times_last);
    }

    void OnSave()
    {
        // Saving only sends the request; the screen changes when S1111_WashEquipAccept reports
        // success.
        Singleton<ItemMgr>.Instance.Send_C1111_WashEquipAccept((int)eqInfo.sId);
    }

    void DoWash(int _times)
    {
        RefEquipWashCost refWashCost = RefEquipWashCost.GetEquipWashCost(washType);
        if (refWashCost == null)
            return;
        RefEquipWashConditions refWashCond = RefEquipWashConditions.GetEquipWashConditions(washType);
        if (refWashCond == null)
            return;
        // Missing cost or condition data, or a failed eligibility check, ends the attempt without
        // sending anything.
        if (!eqInfo.CheckCanWash(refWashCond, true))
            return;

        // 选中装备属性中存在洗练属性值上涨时弹出提示
        if (hasUp)
        {
            // When the pending result is a net gain, the prompt offers saving it through OnSave,
            // or washing anyway, which discards it.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("EquipWashUpTip"), OnSave, () => { WashNoCheck(refWashCost, _times
            ); });
        }
        else
        {
            WashNoCheck(refWashCost, _times);
        }
    }

    /// <summary>
    /// 不进行属性属性为正数的检测
    /// </summary>
    void WashNoCheck(RefEquipWashCost refWashCost, int _times)
    {
        switch (washType)
        {
            case EquipWashType.WashTypeNormal:
                // A normal wash costs gold for every time, so 10 washes need 10 times the per-wash
                // gold.
                if (ItemMgr.CheckItemCount(PrizeType.Gold, refWashCost.Gold * _times, 0, true))
                {
                    // Stores the count and locks the buttons until a reply arrives and RefreshWnd
                    // runs again.
                    times_last = _times;
                    Singleton<ItemMgr>.Instance.Send_C1110_WashEquip((int)eqInfo.sId, washType, _times);
                    //disable washing button
                    btnWash_Multi.isEnabled = false;
                    btnWash_Once.isEnabled = false;
                    btnContinue.isEnabled = false;
                }
                break;
            case EquipWashType.WashTypeAdvance:
                int costItemNum = refWashCost.GetCostItemNum();
                int itemNumInBag = ItemMgr.GetEquipWashNum();
                // Wash items are used first and crystals pay for the rest: 10 washes with 7 items
                // held and 2 items per wash cover 3 washes, so 7 are paid in crystal; the result
                // is never below zero.
                int needCrystal = Mathf.Max((_times - (itemNumInBag / costItemNum)) * refWashCost.Crystal, 0);
                CheckCrystalWash(needCrystal, _times);
                break;
            case EquipWashType.WashTypeExtreme:
                // An extreme wash always costs crystal for every time; wash items are not counted.
                int _needCrystal = refWashCost.Crystal * _times;
                CheckCrystalWash(_needCrystal, _times);
                break;
        }
    }

    /// <summary>
    /// Sends the wash only if the player has enough crystal, records the count for Continue, and
    /// locks the buttons until the reply.
    /// </summary>
    private void CheckCrystalWash(int needCrystal, int _times)
    {
        if (ItemMgr.CheckItemCount(PrizeType.Crystal, needCrystal, 0, true))
        {
            Singleton<ItemMgr>.Instance.Send_C1110_WashEquip((int)eqInfo.sId, washType, _times);
            times_last = _times;
            //disable washing button
            btnWash_Multi.isEnabled = false;
            btnWash_Once.isEnabled = false;
            btnContinue.isEnabled = false;
        }
    }
    #endregion

    #region -- 网络消息 --
    void S1110_WashEquip(RenreVio.NetworkPacket _msg)
    {

        var data = _msg.GetPacketData<c2g.S_WashEquip.data>();
        // A failed result changes nothing, so the buttons stay disabled until the next refresh.
        if (data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS) return;

        // Guards against a reply that belongs to different equipment from the one currently shown.
        if (eqInfo.sId != data.sid)
        {
            Debug.LogError("服务器返回的装备sid和当前洗练的装备sid不一致！");
            return;
        }
        var effect = UINormalEffect.BeginEffect(this, wash_effect_name, effectPlaceGo, 0f, 1f, true);
        // The result is applied only after the refining effect finishes, so the new values appear
        // when the animation ends.
        EventDelegate.Add(effect.OnFinished, () =>
        {
            // only when wash success
            washTmpAttrList.Clear();

            for (int i = 0; i < data.attrs.Count; i++)
            {
                EquipAttr v = new EquipAttr();
                v.SetValue(data.attrs[i]);
                washTmpAttrList.Add(v);
            }
            // washing status
            status = WashStatus.Washing;
            RefreshWnd();
        });
    }

    void S1111_WashEquipAccept(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_WashEquipAccept.data>();
        if (data.succ)
        {
            // The setter clears the pending attributes and the continue count, then redraws with
            // the saved values from eqInfo.
            Status = WashStatus.Initial;
        }
    }
    #endregion
}
