/*
 * Drives an activity panel where the player trades owned items and currencies for reward items,
 * organised into category groups. Opening the window registers network handlers and asks the
 * server for panel data, and each server reply or inventory change calls Refresh. Refresh rebuilds
 * the category toggles on the left from ActivityMgr's exchange table and shows the selected
 * category's rewards on the right through pooled ExchangeGroup widgets. The selection index ties
 * the two lists together, and the static condition checks are shared by the rows, the category red
 * tags and the activity red dot. Closing the window unregisters everything that opening
 * registered.
 */
using System.Collections.Generic;
using c2g;
using RenreVio;
using UnityEngine;

public class ActivityExchangeGift : ActivitySubWindow
{
    /// <summary>
    /// Templates are static, so every instance of this window shares them, and each
    /// OnInitUIControlLogic call reassigns them from that instance's prefab.
    /// </summary>
    private static GameObject exchangeGroupTmp;
    private static GameObject categoryGroupTmp;
    private UILabelEx time;
    private UILabelEx refreshCountDown;
    private UILabelEx remain;
    private UILabelEx price;
    private UIButtonEx btnRefresh;

    private UIPanel categoryPanel;
    private UITable categoryTable;

    /// <summary>
    /// Widget pools: entries are created when a list first grows past their count, then hidden or
    /// reused, and never destroyed here.
    /// </summary>
    private List<ExchangeGroup> exChangeGroupList = new List<ExchangeGroup>(); 
    private List<CategoryGroup> categoryGroupList = new List<CategoryGroup>(); 
    
    
    private int refreshPrice;
    /// <summary>
    /// Replaced and re-sorted on every Refresh, so a stored idx points at the sorted order, not the
    /// dictionary's order.
    /// </summary>
    private List<ExchangeInfo> exInfoList = new List<ExchangeInfo>();
    /// <summary>
    /// -1 means no category has been chosen yet; Refresh treats it as the signal to select the
    /// first entry.
    /// </summary>
    private int idx = -1;
    
   

    #region 
    /// <summary>
    /// Write-only selector: it redraws the reward list only when the value changes, so setting the
    /// same index again does nothing, and an out-of-range value is stored but only logged.
    /// </summary>
    public int Idx { set 
    {
        if (idx != value)
        {
            idx = value;
            if (idx >= 0 && idx < exInfoList.Count)
            {
                RefreshExchangeInfoDetail(exInfoList[idx]);
            }
            else
            {
                UnityEngine.Debug.LogError(string.Format("Error!! idx: {0}, exInfoList.Count:{1}", idx, exInfoList.Count));
            }
        }
    } }
    #endregion
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // Pools are emptied before controls are looked up again, so stale wrappers are not reused
        // against a new prefab.
        exChangeGroupList.Clear();
        categoryGroupList.Clear();
        time = uiPrefab.GetChildControl<UILabelEx>("Lbl_ExchangeTime");
        refreshCountDown = uiPrefab.GetChildControl<UILabelEx>("Lbl_CountTime");
        remain = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        btnRefresh = uiPrefab.GetChildControl<UIButtonEx>("Btn_Refrash");
        price = uiPrefab.GetChildControl<UILabelEx>("Btn_Refrash/Lbl_Cost");
        // Set replaces any earlier click handler, so re-initialising does not stack several
        // refresh requests on one click.
        EventDelegate.Set(btnRefresh.onClick, this.OnManualRefresh);

        string rewardPath = "UISv_Reward/Panel";
        rewardPanel = uiPrefab.GetChildControl<UIPanel>(rewardPath);
        rewardTable = uiPrefab.GetChildControl<UITable>(rewardPath + "/UIGrid");
        rewardScroll = uiPrefab.GetChildControl<UIScrollView>(rewardPath);

        // Both the reward and category panels go into subUIPanels, alongside whatever the base
        // class puts there.
        exchangeGroupTmp = uiPrefab.GetChildControl<Transform>("Prefab_Reward").gameObject;
        subUIPanels.Add(rewardPanel);

        rewardPath = "UISv_Type/Panel";
        categoryPanel = uiPrefab.GetChildControl<UIPanel>(rewardPath);
        categoryTable = uiPrefab.GetChildControl<UITable>(rewardPath + "/UIGrid");
        subUIPanels.Add(categoryPanel);

        categoryGroupTmp = uiPrefab.GetChildControl<Transform>("UISv_Type/Panel/UIGrid/Type_Hero").gameObject;

        // The price label text set here is read back by RefreshPriceColor, so the two must stay in
        // step.
        refreshPrice = RefFactor.GetRefFactor("ExchangeGiftRefreshPrice").Value;
        price.text = refreshPrice.ToString();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Handlers are registered before the panel request goes out, so the 0x80 reply that
        // triggers the first Refresh has a handler waiting.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x0c, 0x80, S0c80_ExchangePanel, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x0c, 0x81, S0c81_ExchangeAward, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x0c, 0x83, S0c83_ExchangeRefreshTime, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x0c, 0x84, S0c84_UpdateExchangeRewardInfo, false);

        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItemCout);
        WinMsg.RegisterMsg(WinMsgType.CardListCountChanged, OnCardListCountChanged);
        // RefreshTime runs on every window-manager update while the window is open, keeping the
        // end time and countdown live.
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
        WinMsg.RegisterMsg(WinMsgType.EnUpdateExchangeRedTagState, UpdateExchangeRedTagState);
      
        // 发协议
        PluginSingleton<ActivityMgr>.Instance.Send_C0c80_ExchangePanel();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        // Must mirror OnPreOpen one to one; a handler left registered would keep calling Refresh
        // on a closed window.
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x0c, 0x80, S0c80_ExchangePanel);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x0c, 0x81, S0c81_ExchangeAward);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x0c, 0x83, S0c83_ExchangeRefreshTime);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x0c, 0x84, S0c84_UpdateExchangeRewardInfo);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItemCout);
        WinMsg.UnregisterMsg(WinMsgType.CardListCountChanged, OnCardListCountChanged);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
        WinMsg.UnregisterMsg(WinMsgType.EnUpdateExchangeRedTagState, UpdateExchangeRedTagState);
        
    }

    protected override void Refresh()
    {
        base.Refresh();
        RefreshTime();
        RefreshPriceColor();
        // Takes a copy of the table's values so sorting does not touch ActivityMgr's dictionary.
        exInfoList = new List<ExchangeInfo>(PluginSingleton<ActivityMgr>.Instance.exchangeInfoTable.Values);
        exInfoList.Sort(ExchangeInfo.Sort);
        //设置左边的类型选项
        for (int i = 0; i < exInfoList.Count; i++)
        {
            // A per-iteration copy is needed because the click lambda would otherwise capture the
            // shared loop variable and every button would select the last index.
            int index = i;
            var exinfo = exInfoList[i];
            if (i >= categoryGroupList.Count)
            {
                var categoryGroup = new CategoryGroup();
                categoryGroup.InitGroup(NGUITools.AddChild(categoryTable.gameObject, categoryGroupTmp));
                categoryGroup.tge.value = false;
                // All category toggles share one NGUI toggle group, which keeps only one selected
                // at a time.
                categoryGroup.tge.group = 33;
                categoryGroupList.Add(categoryGroup);
                
               
            }
            categoryGroupList[i].parent.SetActive(true);
            categoryGroupList[i].SetGroupValue(exinfo);
            // Set rather than Add, because pooled groups are rebound on every Refresh and would
            // otherwise collect a handler per call.
            EventDelegate.Set(categoryGroupList[i].btn.onClick, () => { this.Idx = index; });
        }
        // Pool entries past the current count are hidden, e.g. 5 pooled groups and 3 categories
        // hides indices 3 and 4.
        for (int i = exInfoList.Count; i < categoryGroupList.Count; i++)
        {
            categoryGroupList[i].parent.SetActive(false);
        }

        categoryTable.repositionNow = true;
        // The first Refresh selects index 0 through the setter; later ones call
        // RefreshExchangeInfoDetail directly, because the setter ignores an unchanged index.
        if (this.idx == -1 && exInfoList.Count > 0)
        {
            this.Idx = 0;
            categoryGroupList[0].tge.value = true;
        }
        else if (idx >= 0 && idx < exInfoList.Count)
        {
            //界面刷新时，刷新的是当前界面
            RefreshExchangeInfoDetail(exInfoList[idx]);
        }
       
    }

    //刷新奖励表格
    void RefreshExchangeInfoDetail(ExchangeInfo _exInfo)
    {
        // Null input leaves the previous labels and rows as they were.
        if (_exInfo == null) { return; }
        int remainTimes = _exInfo.RemainTimes;
        // The refresh button follows the remaining count, so a category with no exchanges left
        // cannot be manually refreshed.
        remain.text = remainTimes > 0 ? GameMessage.GetLang("ExchangeAct_Remain", remainTimes) : GameMessage.GetLang("ExchangeAct_RemainZero");
        //刷新按钮是否可用
        btnRefresh.isEnabled = remainTimes > 0;
        // Rewards are copied out of the dictionary and sorted, then bound to pooled rows in that
        // order, with surplus rows hidden just as categories are.
        List<ExchangeReward> rewardInfoList = new List<ExchangeReward>(_exInfo.exchangedRewardList.Values);
        rewardInfoList.Sort(ExchangeReward.Sort);
        for (int i = 0; i < rewardInfoList.Count; i++)
        {
            var r = rewardInfoList[i];
            if (i >= exChangeGroupList.Count)
            {
                var group = new ExchangeGroup();
                group.InitGroup(NGUITools.AddChild(rewardTable.gameObject, exchangeGroupTmp));
                exChangeGroupList.Add(group);
            } 
           
            exChangeGroupList[i].parent.SetActive(true);
            exChangeGroupList[i].SetGroupValue(_exInfo, r);
        }

        for (int i = rewardInfoList.Count; i < exChangeGroupList.Count; i++)
        {
            exChangeGroupList[i].parent.SetActive(false);
        }
        rewardTable.repositionNow = true;
    }

    void RefreshTime()
    {
        // The countdown label is only rewritten while the value is positive, so at zero it keeps
        // its last text.
        time.text = TimeUtil.GetActivityTime(PluginSingleton<ActivityMgr>.Instance.exchangeActivityInfo.endTime);
        int countDown = PluginSingleton<ActivityMgr>.Instance.exchangeRefreshRemain;
        if (countDown > 0) { refreshCountDown.text = GameMessage.GetLang("AutoRefreshTime", TimeUtil.SecondsToTime_Twe(countDown)); }
    }

    void RefreshPriceColor()
    {
        int cost = 0;
        // If the label text does not parse as a number, cost stays 0.
        int.TryParse(price.text, out cost);
        bool enought = ItemMgr.CheckItemCount(PrizeType.Item, cost);

        //如果刷新价格不够，提示红色
        price.color = enought ? Color.white : Color.red;
    }

    /// <summary>
    /// Recounts exchangeable rewards over the whole table, not just the visible category, then adds
    /// or removes the activity record and broadcasts a count update.
    /// </summary>
    void UpdateExchangeRedTagState(object[] _objs)
    {
        int canExchangeNum = this.GetCanExchangeNum();
        if (canExchangeNum > 0)
        {
            PluginSingleton<ActivityMgr>.Instance.AddActivityRecord((int)eActivityType.eAT_ExchangeGift);
        }
        else
        {
            PluginSingleton<ActivityMgr>.Instance.DelActivityRecord((int)eActivityType.eAT_ExchangeGift);
        }

        WinMsg.SendMsg(WinMsgType.UpdateActivityCount);
    }

    //获得可兑换次数，用于红点显示
    int GetCanExchangeNum()
    {
        // Sums the per-category counts, e.g. categories able to exchange 2 and 0 rewards give 2,
        // which turns the record on.
        int canExchangeNum = 0;
        foreach (var item in PluginSingleton<ActivityMgr>.Instance.exchangeInfoTable.Values)
        {
            canExchangeNum += GetCanExchangeNum(item);
            
        }
        return canExchangeNum;
    }

    /// <summary>
    /// Returns 0 when the category has no remaining times; otherwise counts rewards that pass both
    /// condition checks.
    /// </summary>
    public static int GetCanExchangeNum(ExchangeInfo _exInfo)
    {
        int canExchangeNum = 0;
        if (_exInfo.RemainTimes <= 0)
        {
            return canExchangeNum;
        }
        foreach (var reward in _exInfo.exchangedRewardList.Values)
        {
            if (CheckConditionFirst(reward) && CheckConditionSecond(reward))
            {
                canExchangeNum++;
            }
        }
        return canExchangeNum;
    }
    /// <summary>
    /// Checks every condition except the last; with zero or one condition the loop does not run and
    /// the result is true. With three conditions, indices 0 and 1 are checked.
    /// </summary>
    public static bool CheckConditionFirst(ExchangeReward _er)
    {
        int conditionCount = _er.condition.Count;
        for (int i = 0; i < conditionCount - 1; i++)    //当前位置为玩家自己有的货币等，并不存在玩家可以使用绑钻，或金币当货币兑换
        {
            var condition = _er.condition[i];
            if (ItemMgr.GetConsumeCount(condition.ItemType, condition.ItemID) < condition.count)
            {
                return false;
            }
        }
        return true;
     }

    public static bool CheckConditionSecond(ExchangeReward _er)
    {
        int conditionCount = _er.condition.Count;
        // Only the last condition is checked, and only when there are at least two, so a
        // single-condition reward passes both checks whatever the player owns.
        if (conditionCount < 2)
        {
            return true;
        }
        var condition = _er.condition[conditionCount - 1];
        if (ItemMgr.GetConsumeCount(condition.ItemType, condition.ItemID) < condition.count) //当前位置为兑换用到的货币
        {
            return false;
        }
        return true;
    }

    #region 广播
    /// <summary>
    /// Any panel reply simply redraws from ActivityMgr's current data.
    /// </summary>
    void S0c80_ExchangePanel(NetworkPacket _msg)
    {
        Refresh();
    }

    void S0c81_ExchangeAward(NetworkPacket _msg)
    {
        var netData = _msg.GetPacketData<c2g.S_ExchangeAward.data>();
        // A failed exchange redraws the panel, which recomputes the button states disabled in
        // OnExchangedReward.
        if (netData.ret != core.ProtoEnum.GeneralErrorResult.CodeOk)
        {
            Refresh();
            return;
        }
        // On success the reward window opens with the granted items, and the panel redraws only
        // once that window closes.
        var exchangeReward = new ExchangeReward(netData.exchangereward);
        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(exchangeReward.itemList);
        EventDelegate.Add(BaseWindowWrapper<GetRewardWindow>.instance.OnCloseCallBack, () => { Refresh(); });
    }

    /// <summary>
    /// Reply to a manual refresh: updates the time labels and re-enables the button that
    /// OnManualRefresh disabled.
    /// </summary>
    void S0c83_ExchangeRefreshTime(NetworkPacket _msg)
    {
        RefreshTime();
        btnRefresh.isEnabled = true;
    }

    void S0c84_UpdateExchangeRewardInfo(NetworkPacket _msg)
    {
    }
    #endregion

    void OnUpdateItemCout(params object[] objs)
    {
       
        Refresh();
    }

    void OnCardListCountChanged(object[] objs)
    {
       
        Refresh();
    }

    /// <summary>
    /// Sends the refresh request for the selected category's group id only if the price check
    /// passes, then disables the button until 0x83 or a redraw sets it again.
    /// </summary>
    void OnManualRefresh()
    {
        if (idx >= 0 && idx < exInfoList.Count)
        {
            var exInfo = exInfoList[idx];
            if (ItemMgr.CheckItemCount(PrizeType.Item, this.refreshPrice, 0, true))
            {
                PluginSingleton<ActivityMgr>.Instance.Send_C0c82_ExchangeRefresh(exInfo.groupId);
                btnRefresh.isEnabled = false;
            }
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("OnManualRefresh Error!! idx: {0}, exInfoList.Count:{1}", idx, exInfoList.Count));
        }
        
            
    
    }

    /// <summary>
    /// Linear search of the reward pool by exchange id, returning null when no row carries that id.
    /// </summary>
    ExchangeGroup GetExchangeGroup(int exchangeId)
    {
        for (int i = 0; i < exChangeGroupList.Count; ++i)
        {
            if (exChangeGroupList[i].exchangeId == exchangeId)
            {
                return exChangeGroupList[i];
            }
        }
        return null;
    }
    #region 
    // category 装高级限时礼包的容器

    // {ExchangeInfo} 装高级限时礼包的具体信息
    public class CategoryGroup : UIGroup
    {
        /// <summary>
        /// Group id of the bound category; it also builds the icon lookup key.
        /// </summary>
        public int category;
        public UIToggle tge;
        public UIButtonEx btn;
        public UILabelEx left;
        public UILabelEx redTag;
        public UILabelEx name;
        public UISprite icon;

        /// <summary>
        /// The toggle and button sit on the root object itself, while the labels and icon are
        /// children looked up by path.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            tge = _parent.GetComponent<UIToggle>();
            btn = _parent.GetComponent<UIButtonEx>();
            left = _parent.GetChildControl<UILabelEx>("Lbl_Time");
            redTag = _parent.GetChildControl<UILabelEx>("Lbl_Tag");
            name = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            icon = _parent.GetChildControl<UISprite>("Spt_Icon");
        }

        public void SetGroupValue(ExchangeInfo _exInfo)
        {
            this.category = _exInfo.groupId;
            name.text = _exInfo.Name;
            // Shown as remaining/limit, e.g. 2 remaining of 5 gives "2/5".
            this.left.text = string.Format("{0}/{1}", _exInfo.RemainTimes, _exInfo.recieveLimit);
            this.redTag.gameObject.SetActive(GetCanExchangeNum(_exInfo) > 0);
            // The icon name comes from a config key built from the group id, e.g. group 3 reads
            // "ExchangeGiftTypeIcon_3".
            var key = string.Format("ExchangeGiftTypeIcon_{0}", category);
            RefIcon.SetSprite(icon, RefGeneral.GetStringValue(key));
        }
    }
    #endregion
    #region {ExchangeReward} 高限礼包礼包内容
    public class ExchangeGroup : UIGroup
    {
        /// <summary>
        /// Only three condition slots exist; a reward with more conditions shows just the first
        /// three.
        /// </summary>
        const int Max_Collect_Item_Count = 3;
        public CollectionsItem[] collections = new CollectionsItem[Max_Collect_Item_Count];
        public UIButtonEx btnExchange;
        public GameObject receiveDoneTag;
        public BagItemGroup itemGroup;

        public ExchangeInfo exInfo;
        public ExchangeReward rewardInfo;
        public int exchangeId;

        /// <summary>
        /// Each slot is found at ConditionList/Reward1 to Reward3, so the prefab must have all
        /// three children.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            for (int i = 0; i < Max_Collect_Item_Count; i++)
            {
                string controlName = string.Format("ConditionList/Reward{0}", i + 1);
                this.collections[i] = new CollectionsItem();
                this.collections[i].InitGroup(_parent.GetChildControl<Transform>(controlName).gameObject);
            }

            btnExchange = _parent.GetChildControl<UIButtonEx>("Btn_Exchange");
            EventDelegate.Set(btnExchange.onClick, this.OnExchangedReward);
            receiveDoneTag = _parent.GetChildControl<Transform>("Btn_GetDone").gameObject;
            itemGroup = new BagItemGroup();
            itemGroup.InitGroup(_parent.GetChildControl<Transform>("Reward").gameObject);
        }

        /// <summary>
        /// Rebinds a pooled row; null input leaves its previous contents in place.
        /// </summary>
        public void SetGroupValue(ExchangeInfo _info, ExchangeReward _rewardInfo)
        {
            if (_info == null || _rewardInfo == null) { return; }
            this.exInfo = _info;
            this.rewardInfo = _rewardInfo;
            this.exchangeId = _rewardInfo.exchangeId;
            int recieveCount = _info.RemainTimes;
            bool notHaveRemain = recieveCount <= 0;
            // The exchange button is enabled only when times remain and the non-last conditions
            // are met; the last condition is handled at click time.
            bool meetFirstCondition = !notHaveRemain && ActivityExchangeGift.CheckConditionFirst(_rewardInfo);

            // Names are zero-padded to ten digits after an "a" or "b" prefix, e.g. group 42 gives
            // "a0000000042" with times left and "b0000000042" without, so alphabetical order puts
            // rows with times left first.
            parent.name = notHaveRemain ? "b" + _info.groupId.ToString("D10") : "a" + _info.groupId.ToString("D10") ;
            //已领光
            receiveDoneTag.SetActive(notHaveRemain);
            btnExchange.gameObject.SetActive(!notHaveRemain);
            btnExchange.isEnabled = meetFirstCondition;
            // Binds min(3, condition count) slots and hides the rest.
            int recondCount = Mathf.Min(this.collections.Length, _rewardInfo.condition.Count);
            for (int i = 0; i < recondCount; i++)
            {
                collections[i].parent.SetActive(true);
                var itemData = _rewardInfo.condition[i];
                collections[i].Clear();
                collections[i].SetGroupValue(itemData);
                // Currencies and item id 87 show a tooltip; every other condition item opens the
                // item access window on click.
                if (PluginSingleton<GeneralDefine>.Instance.IsCurrency(itemData.ItemType) || itemData.ItemID == 87 )
                {
                    this.collections[i].UseItemTips(UIWidget.Pivot.Right);
                }
                else
                {
                  
                        this.collections[i].SetOnClickCall(() =>
                        {
                                BaseWindowWrapper<ItemAccessWindow>.instance.OpenWnd(itemData);
                        });
                   

                   

                }

            }
            for (int i = recondCount; i < this.collections.Length; i++)
            {
                this.collections[i].parent.SetActive(false);
            }

            // Only the first item of the reward list is displayed; an empty list is logged and
            // leaves the slot unchanged.
            if (_rewardInfo.itemList.Count > 0)
            {
                this.itemGroup.SetGroupValue(_rewardInfo.itemList[0]);
                this.itemGroup.UseItemTips(UIWidget.Pivot.Right);
            }
            else
            {
                UnityEngine.Debug.LogError("兑换奖励信息出错！！" +  _rewardInfo.itemList.Count);
            }
        }



        public void OnExchangedReward()
        {
            // When the final condition is met, the exchange is sent at once and the button is
            // disabled until a later redraw.
            if (ActivityExchangeGift.CheckConditionSecond(this.rewardInfo))
            {
                PluginSingleton<ActivityMgr>.Instance.Send_C0c81_ExchangeAward(exInfo.groupId, this.rewardInfo.exchangeId);
                this.btnExchange.isEnabled = false;
            }
            else
            {
                // 如果第二条件不满足，说明玩家是具备第一兑换条件的
             
                RewardStruct condition = this.rewardInfo.GetSecondCondition();
              
                // 玩家没有钻石
                if (condition.ItemType == PrizeType.Item)
                {
                    // For an item-type shortfall, sending depends on CheckConsumeCrystal with the
                    // condition's full count.
                    if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(condition.count, true))
                    {
                        PluginSingleton<ActivityMgr>.Instance.Send_C0c81_ExchangeAward(this.exInfo.groupId, this.rewardInfo.exchangeId);
                        this.btnExchange.isEnabled = false;
                    }
                }
                else
                {

                    // Otherwise the missing amount is priced from the "ExchangeCoin_Buy" factor,
                    // and the player confirms in a prompt before crystals are checked and the
                    // exchange is sent.
                    int pricePerPiece = RefFactor.GetRefFactor("ExchangeCoin_Buy").Value;
                    int buyCount = condition.count - ItemMgr.GetConsumeCount(condition.ItemType, condition.ItemID);
                    // Scaled by 10000 and truncated, e.g. 5 missing at a factor of 25000 gives
                    // 12.5, shown and charged as 12.
                    int cost = (int)(buyCount * pricePerPiece / 10000f );
                    RefItem itemResItem = RefItem.GetRefItem(condition.ItemID);
                    string message = GameMessage.GetLang("BuyExchangeCoinTip", cost, buyCount, itemResItem.GetName());
                    // Cancel does nothing; Accept repeats the crystal check with the computed
                    // cost.
                    BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(message, GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"),
                                                                                      UnityEngineExtends.DoNothing,
                                                                               () =>
                                                                               {
                                                                                   if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(cost, true))
                                                                                   {
                                                                                       PluginSingleton<ActivityMgr>.Instance.Send_C0c81_ExchangeAward(this.exInfo.groupId, this.rewardInfo.exchangeId);
                                                                                       this.btnExchange.isEnabled = false;
                                                                                   }
                                                                               });
                }
            }
        }
        #region {CollectionsItem}
        /// <summary>
        /// Condition slot that shows owned versus needed amounts instead of a plain count.
        /// </summary>
        public class CollectionsItem : BagItemGroup
        {
            /// <summary>
            /// Returns early when no item data or number label has been bound yet.
            /// </summary>
            public override void SetCount(string _count, bool _isShowX = false)
            {
                if (itemData == null || itemNumber == null)
                {
                    return;
                }
                int exchangeCoinOwnCount = 0;
                // Text that is not a number is shown unchanged.
                if (!int.TryParse(_count, out exchangeCoinOwnCount))
                {
                    //非数值信息
                    this.itemNumber.text = _count;
                    return;
                }

                //count为0时 不管怎样都不需要显示
                itemNumber.SetActive(exchangeCoinOwnCount != 0);

                //物品需求信息: 
                int exchangeCoinNeedCount = this.itemData.count;

                // The displayed owned amount is read live from ItemMgr; the passed count only
                // decides whether the label is visible.
                int totalOwnCount = ItemMgr.GetConsumeCount(this.itemData.ItemType, this.itemData.ItemID);
                //足够使用
                if (totalOwnCount >= exchangeCoinNeedCount)
                {
                    // Green when the need is met, red otherwise, e.g. owning 4 of 10 shows a red
                    // "4/10"; "[-]" closes the NGUI color tag.
                    itemNumber.text = string.Format("{0}{1}{2}/{3}", PluginSingleton<GeneralDefine>.Instance.GreenColor, totalOwnCount, "[-]", exchangeCoinNeedCount);
                }
                else
                {
                    itemNumber.text = string.Format("{0}{1}{2}/{3}", PluginSingleton<GeneralDefine>.Instance.RedColor, totalOwnCount, "[-]", exchangeCoinNeedCount);
                }
            }
        }
        #endregion
    }
    #endregion
}
