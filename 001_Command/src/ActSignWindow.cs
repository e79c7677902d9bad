/*
 * Daily sign-in window for the current month. Before opening, it registers handlers for protocol
 * messages 2/112 and 2/113, and both of them rerun RefreshWnd. It removes them before closing.
 * RefreshWnd reads the sign-in state from ActivityMgr, shows either the sign button or the signed
 * label, and sets the card preview. It then passes the month config to SignInGroup, which reuses
 * or creates one SignInItemGroup per reward day. When a day cell is tapped, it either requests the
 * VIP portion of today's sign-in or shows an item tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;

/// <summary>
/// 每日签到窗口
/// </summary>
public class ActSignWindow : BaseWindowWrapper<ActSignWindow>
{
    private GameObject cardPreviewParent;
    private ViewCardGroup viewCardGroup;

    private UIButton signBtn;
    private UILabelEx signedLbl;
    private UILabelEx alreadyGetLbl;
    private UILabelEx countSignNUMLbl;
    private UILabelEx titleNumLbl;

    private SignInGroup signInGroup = new SignInGroup();

    /// <summary>
    /// -1 until RefreshWnd reads the real month.
    /// </summary>
    private int curMonth = -1;

    protected override void OnInitCfg() {
        base.OnInitCfg();
        destroy = true;
    }

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();
        curMonth = -1;
        cardPreviewParent = uiPrefab.GetChildControl<Transform>("Prefab_CardView").gameObject;
        viewCardGroup = new ViewCardGroup();
        viewCardGroup.InitGroup(cardPreviewParent);

        var listObj = uiPrefab.GetChildControl<Transform>("UISv_SignList").gameObject;
        signInGroup.InitGroup(listObj);
        subUIPanels.Add(listObj.GetChildControl<UIPanel>("Panel"));

        signBtn = uiPrefab.GetChildControl<UIButton>("Btn_Sign");
        // The button only sends the request. The window updates when the reply reaches the handler
        // registered for 2/113.
        EventDelegate.Set(signBtn.onClick, Singleton<ActivityMgr>.Instance.Send_SignIn);

        signedLbl = uiPrefab.GetChildControl<UILabelEx>("Lbl_Signed");
        alreadyGetLbl = uiPrefab.GetChildControl<UILabelEx>("Lbl_AlreadyGet");
        countSignNUMLbl = uiPrefab.GetChildControl<UILabelEx>("Lbl_CountSignNUM");
        titleNumLbl = uiPrefab.GetChildControl<UILabelEx>("Lbl_TitleNum");
        // Placeholder. It stays until a refresh finds a config for the month.
        titleNumLbl.text = "-";
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();

        // Registered here and removed in OnPreClose with the same delegates, so replies do not
        // refresh a closed window.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 112, OnLoadSignInList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 113, OnSignIn, false);

        //修改顶部资源条状态
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.SignIn);

        // Paired with the Remove in OnPreClose, so Return closes this window only while it is
        // open.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        RefreshWnd();
    }

    protected override void OnPreClose() {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 112, OnLoadSignInList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 113, OnSignIn);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnOpen() {
        base.OnOpen();
        // Replaces any record stored under this window's name with a new stack. The stack holds
        // one list: the main window and the resource bar.
        WindowManager.Instance.recordOpenList[windowName] = new Stack<List<BaseWindow>>();
        WindowManager.Instance.recordOpenList[windowName].Push(new List<BaseWindow>
        {
            BaseWindowWrapper<MainWindow>.instance
            ,BaseWindowWrapper<PlayerResourceBarWindow>.instance
        });
    }

    protected override void OnClose() {
        base.OnClose();
        viewCardGroup.SetCardGroupValue(null, this);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshWnd() {
        curMonth = Singleton<VersionMgr>.Instance.Now.Month;
        // Exactly one of the sign button and the signed label is visible.
        signBtn.gameObject.SetActive(!Singleton<ActivityMgr>.Instance.signedToday);
        signedLbl.gameObject.SetActive(Singleton<ActivityMgr>.Instance.signedToday);
        alreadyGetLbl.gameObject.SetActive(Singleton<ActivityMgr>.Instance.hasGetSignInCard);
        countSignNUMLbl.text = GameMessage.GetLang("HaveChance", Singleton<ActivityMgr>.Instance.signInCount);

        RefSignInInfo signInInfo = RefSignInInfo.GetRef(curMonth);
        // If the month has no config, only the controls above change, and the title stays "-" on
        // the first refresh.
        if (null == signInInfo)
        {
            return;
        }
        // The language key is built from the month number, so month 3 looks up "Act_Sing_Month_3".
        titleNumLbl.text = GameMessage.GetLang(string.Format("Act_Sing_Month_{0}", curMonth));

        CardInfo cardInfo = new CardInfo();
        cardInfo.SetRefData(signInInfo.CardId, 1);
        viewCardGroup.SetCardGroupValue(cardInfo, this);

        // signInCount decides which days are drawn as already signed.
        signInGroup.RefreshList(signInInfo, Singleton<ActivityMgr>.Instance.signInCount);
    }

    private void OnLoadSignInList(NetworkPacket _msg)
    {
        RefreshWnd();
    }

    private void OnSignIn(NetworkPacket _msg)
    {
        RefreshWnd();
    }
}

/// <summary>
/// One day cell in the sign-in list. It holds the day's reward, its VIP requirement and how many
/// portions of it were claimed.
/// </summary>
public class SignInItemGroup : UIGroup
{
    public PrizeType itemType;
    public UISprite vipTipSprite;
    public UILabel vipTipLbl;
    public UILabelEx lblDay;
    public UISprite sptGetable;   //可领取背景
    public ItemGroup item;
    public UISprite getRwdBgSprite;
    public UISprite getRwdRightMarkSprite;
    public UILabel signedLabel;

    /// <summary>
    /// The one-based day number set by Init. OpenItemTip compares it with signInCount to find
    /// today's cell.
    /// </summary>
    private int index;
    /// <summary>
    /// The VIP level needed for the day's extra reward.
    /// </summary>
    public int vipLvHaveRwd;
    /// <summary>
    /// The VIP multiplier for the day. 0 means the day has no VIP reward.
    /// </summary>
    public int vipRwdTimes;
    /// <summary>
    /// Ranges from 0 to 2: one for the normal claim and one for the VIP claim.
    /// </summary>
    public int getRwdCnt;

    public void Init(GameObject _parent, int i)
    {
        InitGroup(_parent);
        index = i;

        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        vipTipSprite = _parent.GetChildControl<UISprite>("Spt_VipTip");
        vipTipLbl = _parent.GetChildControl<UILabel>("Spt_VipTip/Lbl_Content");
        lblDay = _parent.GetChildControl<UILabelEx>("Lbl_Day");
        sptGetable = _parent.GetChildControl<UISprite>("Spt_Getable");
        getRwdBgSprite = _parent.GetChildControl<UISprite>("Spt_BlackBg");
        getRwdRightMarkSprite = _parent.GetChildControl<UISprite>("Spt_SignEd");
        signedLabel = _parent.GetChildControl<UILabel>("Lbl_SignEd");

        item = new ItemGroup();
        item.InitGroup(_parent.GetChildControl<Transform>("Prefab_Item").gameObject);
    }

    public void SetGroupValue(PrizeType _type, int _id, int _count, string _vipTipText, string _vipTipID, bool _signed, bool _isVipSigned, int _dayIndex)
    {
        sid = _id;
        // An id of 0 counts as empty unless the type is a currency. Empty cells are cleared and
        // nothing else is set.
        if (_id == 0 && !Singleton<GeneralDefine>.Instance.IsCurrency(_type))
        {
            ClearGroup();
            return;
        }
        parent.SetActive(true);
        itemType = _type;
        RewardStruct reward = new RewardStruct(_type, _id, _count);
        item.SetGroupValue(reward, false);
        // Counts above 99999 get a smaller font (32 instead of 40).
        item.itemNumber.fontSize = reward.count > 99999 ? 32 : 40;
        bool isChip = ItemMgr.IsChip(_type, _id);
        if (null != getRwdBgSprite) {
            getRwdBgSprite.type = isChip ? UIBasicSprite.Type.Advanced : UIBasicSprite.Type.Sliced;
        }
        // The VIP tip appears only when there is text and the VIP view is enabled. The icon
        // changes only when an id is given.
        if (!string.IsNullOrEmpty(_vipTipText) && Singleton<VersionMgr>.Instance.openVipView) {
            vipTipSprite.gameObject.SetActive(true);
            vipTipLbl.text = _vipTipText;
            if (!string.IsNullOrEmpty(_vipTipID)) {
                RefIcon.SetSprite(vipTipSprite, _vipTipID);
            }
        }
        else{
            vipTipSprite.gameObject.SetActive(false);
        }

        if (null != lblDay) {
            // _dayIndex is zero-based, so index 0 is shown as day 1.
            lblDay.text = string.Format(GameMessage.GetLang("Act_DailySign_Day"), _dayIndex + 1);
        }

        getRwdCnt = 0;
        if (_signed) {
            getRwdCnt ++;
        }

        if (_isVipSigned) {
            getRwdCnt ++;
        }

        // Any claimed portion shows the cell as signed.
        SetSigned(getRwdCnt > 0);

        if (null != getRwdRightMarkSprite) {
            getRwdRightMarkSprite.type = isChip ? UIBasicSprite.Type.Advanced : UIBasicSprite.Type.Sliced;
            if (getRwdCnt > 0) {
                // This overrides the tick that SetSigned just showed. Because && binds tighter
                // than ||, a VIP day needs the VIP portion and at least vipRwdTimes claims, and a
                // non-VIP day needs any claim. With multiplier 1 and only the normal portion
                // claimed, the tick is hidden. With both portions claimed, 2 >= 1 and the tick
                // shows.
                getRwdRightMarkSprite.gameObject.SetActive((vipRwdTimes > 0 && getRwdCnt >= vipRwdTimes && _isVipSigned || getRwdCnt > 0 && vipRwdTimes == 0));
            }
            else{
                getRwdRightMarkSprite.gameObject.SetActive(false);
            }
        }
        // Set replaces the handlers, so refreshing the cell again does not stack them.
        EventDelegate.Set(groupButton.onPress, OpenItemTip);
        EventDelegate.Set(groupButton.onDragStart, Singleton<ItemToolTips>.Instance.HideToolTips);
        EventDelegate.Set(groupButton.onRelease, Singleton<ItemToolTips>.Instance.HideToolTips);
    }

    public void SetSigned(bool _signed)
    {
        if (null != getRwdBgSprite) {
            getRwdBgSprite.gameObject.SetActive(_signed);
        }

        if (null != signedLabel) {
            signedLabel.gameObject.SetActive(_signed);
        }

        if (null != lblDay) {
            lblDay.gameObject.SetActive(!_signed);
        }

        if (null != getRwdRightMarkSprite) {
            getRwdRightMarkSprite.gameObject.SetActive(_signed);
        }
       
    }

    protected override void ClearGroup() {
        base.ClearGroup();
        if (null != getRwdBgSprite) {
            getRwdBgSprite.gameObject.SetActive(false);
        }

        if (null != getRwdRightMarkSprite) {
            getRwdRightMarkSprite.gameObject.SetActive(false);
        }
    }

    public void Show(bool _show)
    {
        parent.SetActive(_show);
    }

    public void OpenItemTip()
    {
        // True only when today is signed, this is today's cell, the day has a VIP reward, fewer
        // than both portions are claimed and the VIP view is enabled. Tapping then claims the VIP
        // portion or explains the level requirement.
        if (Singleton<ActivityMgr>.Instance.signedToday 
            && index == Singleton<ActivityMgr>.Instance.signInCount 
            && vipRwdTimes > 0 
            && getRwdCnt < 2 && Singleton<VersionMgr>.Instance.openVipView)  //是否满足vip签到
        {
            if (Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel >= vipLvHaveRwd) {//可以签vip签到 发送签到
                Singleton<ActivityMgr>.Instance.Send_SignIn();
            }
            else{//不满足vip相应等级 提示设置
                // The prompt shows the required level. The second button opens the recharge
                // window, and the other does nothing.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                    string.Format(GameMessage.GetLang("Sign_Vip_DoubleTimes"),vipLvHaveRwd), 
                    GameMessage.GetLang("TakeOffAllEquipTips_No"),
                    GameMessage.GetLang("TakeOffAllEquipTips_Yes"), 
                    UnityEngineExtends.DoNothing,
                    DefaultOpen.OpenRechargeWindow);
            }
        }
        else
        {
            // The tip side depends on the day number: index 7 gives 7 % 5 = 2, so the pivot is
            // Right, and index 3 gives 3, so the pivot is Left.
            Singleton<ItemToolTips>.Instance.ShowItemTips(parent, index % 5 <= 2 ? UIWidget.Pivot.Right : UIWidget.Pivot.Left,
            ItemMgr.GetItemIconID(itemType, sid), ItemMgr.GetItemName(itemType, sid), string.Empty, ItemMgr.GetItemDescribe(itemType, sid));//修改tips方向
        }
       
    }
}

/// <summary>
/// Manages the scrolling list of day cells. It creates cells from a hidden template and reuses them
/// on later refreshes.
/// </summary>
public class SignInGroup : UIGroup
{
    private UIPanel signInsPanel;
    private UITable signInsGrid;
    private UIScrollView signInsScrollView;

    private GameObject signInUITemplate;
    public List<SignInItemGroup> signInUIList = new List<SignInItemGroup>();

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        signInUIList.Clear();
        signInUITemplate = _parent.GetChildControl<Transform>("Prefab_Day").gameObject;
        // The template stays hidden. Only the clones are activated.
        signInUITemplate.SetActive(false);
        signInsPanel = _parent.GetChildControl<UIPanel>("Panel");
        if (null != signInsPanel)
        {
            signInsGrid = signInsPanel.gameObject.GetComponentInChildrenFast<UITable>();
            signInsScrollView = signInsPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
            signInsScrollView.Press(true);
            if (null != signInsGrid)
            {
                // Cells are named with eight zero-padded digits, so alphabetic order matches day
                // order: "00000009" sorts before "00000010".
                signInsGrid.sorting = UITable.Sorting.Alphabetic;
                // The scroll view resets its position after each reposition.
                signInsGrid.onReposition = new UITable.OnReposition(signInsScrollView.ResetPosition);
            }
        }
    }

    public void RefreshList(RefSignInInfo _signInInfo, int _signInCount)
    {
        signInsScrollView.ResetPosition();
        int signedMaxLen = _signInInfo.RewardList.Count;
        int oldLen = signInUIList.Count;
        RefReward reward = null;
        SignInItemGroup group = null;
        // Existing cells are updated for days the month has, and cells beyond that are hidden.
        // With 31 cells and 30 rewards, the last cell is hidden.
        for (int i = 0; i < oldLen; i ++) {
            group = signInUIList[i];
            if (i < signedMaxLen) {
                reward = RefReward.GetReward(_signInInfo.RewardList[i]);
                RefUniformItem item = RefUniformItem.GetRef(reward.ItemList[0]);
                group.Show(true);
                SetGroupValue(group, item, reward.ItemCountList[0], _signInInfo, _signInCount, i);
            }
            else {
                group.Show(false);
            }
        }

        // Only needed when the month has more days than there are cells. A missing reward is
        // logged, and no cell is made for that day.
        for (int i = oldLen; i < signedMaxLen; i ++) {

            reward = RefReward.GetReward(_signInInfo.RewardList[i]);
            if (null == reward) {
                Debug.LogError("签到奖励配错了,月份:" + _signInInfo.Month);
                continue;
            }
            RefUniformItem item = RefUniformItem.GetRef(reward.ItemList[0]);
            GameObject obj = NGUITools.AddChild(signInsGrid.gameObject, signInUITemplate);
            obj.AddMissingComponent<UIDragScrollView>();
            obj.SetActive(true);
            obj.name = i.ToString("D8");

            group = new SignInItemGroup();
            // Init gets the one-based day, while SetGroupValue below gets the zero-based index.
            group.Init(obj, i + 1);
            group.Show(true);
            SetGroupValue(group, item, reward.ItemCountList[0], _signInInfo, _signInCount, i);

            signInUIList.Add(group);
        }
        // Asks the table to lay out the cells again, which also resets the scroll through
        // onReposition.
        signInsGrid.repositionNow = true;   //刷新ui
    }

    public void SetGroupValue(SignInItemGroup _signInUI, RefUniformItem _item, int _itemCnt, RefSignInInfo _signInInfo, int _signInCount,  int _index)
    {
        string vipTipText = string.Empty;
        int vipCnt = _signInInfo.VIPRewardCountList[_index];
        // A multiplier of 1 passes an empty number. Larger values pass the multiplier plus one, so
        // 2 is shown as 3.
        if (vipCnt == 1) {
            vipTipText = GameMessage.GetLang("SignInVipRewardDescription", _signInInfo.VIPList[_index], string.Empty);
        }
        else if (vipCnt > 1) {
            vipTipText = GameMessage.GetLang("SignInVipRewardDescription", _signInInfo.VIPList[_index], vipCnt + 1);
        }

        bool vipHasSigned = false;
        // With a signInCount of 5, indexes 0 to 3 count as VIP-claimed, index 4 takes
        // isVipRewardPickedUp, and later days do not. Days 0 to 4 are marked signed.
        if (_index == _signInCount-1) {
            vipHasSigned = Singleton<ActivityMgr>.Instance.isVipRewardPickedUp;
        }
        if (_index < _signInCount-1) {
            vipHasSigned = true;
        }

        _signInUI.vipLvHaveRwd = _signInInfo.VIPList[_index];
        _signInUI.vipRwdTimes = _signInInfo.VIPRewardCountList[_index];

        //普通奖励 vip奖励
        _signInUI.SetGroupValue(_item.ItemType, _item.ItemID, _itemCnt, vipTipText, 
                                _signInInfo.VIPRewardIconList[_index], _index <= _signInCount-1, vipHasSigned, _index);
    }

    public void RefreshListForSigned(int _signInCount)
    {
        // Marks only the latest day as signed without rebuilding the list. It does nothing for a
        // count of 0 or for more days than there are cells.
        if (_signInCount > 0 && signInUIList.Count >= _signInCount) {
            signInUIList[_signInCount - 1].SetSigned(true);
        }
        signInsScrollView.ResetPosition();
    }
}
