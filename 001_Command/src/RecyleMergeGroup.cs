/*
 * Drives the melt tab of the recycle window. The player fills five material slots from a scrolling
 * list of runes or equipment of one quality, then sends them to the server, and the panel shows
 * the next quality up as the result. mergeDataList is the shared state: list clicks, quick fill
 * and slot clicks add or remove entries there, and SetSelectedItemDetail is re-run after each
 * change to redraw the slots, tips, buttons, success rate and gold cost. The quality of the first
 * material placed fixes the selection through MergeQuality, which masks list entries that don't
 * match. SetActive wires the list callbacks and network handlers when the tab is shown, and a
 * successful server reply plays an effect and then resets the panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 熔炼组件
/// </summary>
public class RecyleMergeGroup : RecyleBaseGroup
{

    #region Protected

    /// <summary>
    /// Opens the shared rule window with the Merge type, so it shows the melting rules rather than
    /// another recycle tab's rules.
    /// </summary>
    protected override void OnOpenRuleWnd()
    {
        base.OnOpenRuleWnd();

        BaseWindowWrapper<RecyleRuleWindow>.instance.OpenWindow(Recyle_Type.Merge);
    }

    #endregion 
    /// <summary>
    /// Number of material slots. Merging is enabled only when exactly this many slots are filled,
    /// and the slot loops, quality scans and tip logic all compare against it.
    /// </summary>
    const int Merge_Need_Count = 5;
    /// <summary>
    /// 材料列表
    /// </summary>
    WrapRecyleItemListViewer<MergeItemGroup> itemListView = new WrapRecyleItemListViewer<MergeItemGroup>();
    /// <summary>
    /// 记录打开双重确认的key
    /// </summary>
    public static string Merge_DoubleCheck_Key = "Recyle_Merge_DoubleCheck_";
    /// <summary>
    /// UI effect played at effectPlaceGo after a successful merge reply, before the result window
    /// opens.
    /// </summary>
    static string melt_effect_name = "UI_Article synthesis_1";

    /// <summary>
    /// Anchor for the merge effect. OnInitUI points it at the next-quality sprite's object.
    /// </summary>
    GameObject effectPlaceGo;

    /// <summary>
    /// Owning recycle window, kept so PlayerMeltEffect can create the effect on it.
    /// </summary>
    BaseWindow baseWnd;
    /// <summary>
    /// 合成
    /// </summary>
    UIButton btnMerge;
    /// <summary>
    /// 一键放入
    /// </summary>
    UIButton btnOneKeySelect;
    /// <summary>
    /// 当选择了磨石的时候需要提示去掉卷入
    /// </summary>
    UILabelEx lblTip1;
    /// <summary>
    /// Shown while one to four materials are placed.
    /// </summary>
    UILabelEx lblTip2;
    /// <summary>
    /// Replaces lblTip2 once all five slots are filled, with a different text key for the orange
    /// quality.
    /// </summary>
    UILabelEx lblTip3;
    /// <summary>
    /// 成功率
    /// </summary>
    UILabelEx lblSuccessRate;
    /// <summary>
    /// 不再提示,复选框
    /// </summary>
    UIToggle tgeNoMoreTip;
    /// <summary>
    /// 熔炼消耗
    /// </summary>
    UILabelEx lblMergeCost;
    /// <summary>
    /// Cost label colour captured at init, so RefreshGoldCostColor can restore it after showing red
    /// for insufficient gold.
    /// </summary>
    Color origColor;
    /// <summary>
    /// 没有装备时底图上的提示文字
    /// </summary>
    UISprite sptIfNoEquip;
    /// <summary>
    /// 下一级品质
    /// </summary>
    UISprite sptNextQuality;
    /// <summary>
    /// 当前合成材料的品质
    /// </summary>
    CardQuality_Type curMergeQuality;
    /// <summary>
    /// 熔炼材料列表:一共5个
    /// </summary>
    RecyleItemData[] mergeDataList = new RecyleItemData[Merge_Need_Count];
    /// <summary>
    /// 熔铸界面中的材料Ui
    /// </summary>
    StuffItemGroup[] mergeParts = new StuffItemGroup[Merge_Need_Count];
    /// <summary>
    /// 设置当前的合成品质,也就是放入的材料的品质
    /// </summary>
    public CardQuality_Type MergeQuality
    {
        // Only a real change refreshes the list masks and the detail panel. Assigning the same
        // value does nothing, so callers that need a redraw after resetting to None call the
        // refresh steps themselves.
        set
        {
            if (curMergeQuality != value)
            {
                curMergeQuality = value;
                OnRefreshListView();
                SetSelectedItemDetail();
            }
        }
    }
    /// <summary>
    /// 当前需要消耗的金币的数量
    /// </summary>
    int goldCost;


    public override void OnInitUI(RecyleWindow _window, GameObject _parent)
    {
        base.OnInitUI(_window, _parent);

        // Kept for PlayerMeltEffect, which creates the effect on this window.
        baseWnd = _window;

        //提示信息
        lblTip1 = _parent.GetChildControl<UILabelEx>("Lbl_Tips");
        lblTip2 = _parent.GetChildControl<UILabelEx>("Lbl_Tips2");
        lblTip3 = _parent.GetChildControl<UILabelEx>("Lbl_Tips3");
        lblSuccessRate = _parent.GetChildControl<UILabelEx>("Lbl_SuccessTip");
        sptIfNoEquip = _parent.GetChildControl<UISprite>("UISv_CardList/Spt_IfNoEquip");
        sptNextQuality = _parent.GetChildControl<UISprite>("Container_MergeDetail/Container_IfNo/Spt_Quality");
        // Hidden until a material fixes the quality. RefreshNextQuality shows it again.
        sptNextQuality.gameObject.SetActive(false);
        tgeNoMoreTip = _parent.GetChildControl<UIToggle>("Tge_TipNoMore");
        lblMergeCost = _parent.GetChildControl<UILabelEx>("Lbl_Cost");
        // Captured before any recolouring, so the normal colour can be restored later.
        origColor = lblMergeCost.color;
        // The checkbox state is saved under Merge_DoubleCheck_Key as 1 or 0. Refresh reads it
        // back, and OnExcuseMerge skips the confirmation prompt while it is ticked.
        EventDelegate.Set(tgeNoMoreTip.onChange, () =>
        {
            PlayerPrefs.SetInt(Merge_DoubleCheck_Key, tgeNoMoreTip.value ? 1 : 0);
        });

        // The merge effect plays on the next-quality icon.
        effectPlaceGo = sptNextQuality.gameObject;

        //道具列表
        itemListView.Init(_parent.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        _window.subUIPanels.Add(itemListView.itemListPanel);
        //一键穿戴
        btnOneKeySelect = _parent.GetChildControl<UIButton>("Btn_OneKeySelect");
        EventDelegate.Set(btnOneKeySelect.onClick, OnQuickPutOn);
        //熔铸按钮
        btnMerge = _parent.GetChildControl<UIButton>("Btn_Merge");
        EventDelegate.Set(btnMerge.onClick, OnExcuseMerge);
        //熔炼材料框
        for (int i = 0; i < Merge_Need_Count; i++)
        {
            // Slot containers are numbered from 1 in the hierarchy, so slot i maps to Spt_Bg(i+1);
            // for example, slot 0 maps to Spt_Bg1.
            string containerName = string.Format("Container_MergeDetail/Spt_Bg{0}/Prefab_Item", i + 1);
            mergeParts[i] = new StuffItemGroup();
            mergeParts[i].InitGroup(_parent.GetChildControl<Transform>(containerName).gameObject);
        }
        //根据规则说明中的描述是没有 使用次数
        UILabelEx lblCardAmount = _parent.GetChildControl<UILabelEx>("Lbl_CardAmount");
        lblCardAmount.SetActive(false);
    }

    /// <summary>
    /// Resets the panel to its empty look: only the first tip is shown, both buttons are disabled,
    /// the rate and cost are hidden and the stored gold cost is zeroed. mergeDataList is left as it
    /// is, so callers redraw the slots afterwards.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        lblTip1.SetActive(true);
        lblTip2.SetActive(false);
        lblTip3.SetActive(false);
        btnOneKeySelect.isEnabled = false;
        btnMerge.isEnabled = false;
        lblSuccessRate.SetActive(false);
        lblMergeCost.SetActive(false);

        goldCost = 0;
    }

    public override void Refresh()
    {
        // Redraws from the current slots without emptying them. Setting MergeQuality to None only
        // runs the setter's refresh when a quality was set, so the steps below redraw explicitly.
        Clear();

        MergeQuality = CardQuality_Type.None;
        RefreshNextQuality();
        RefreshMergePartsList();

        int totalCount = CalcuTotalPutonCount();
        // Merging needs exactly Merge_Need_Count filled slots.
        btnMerge.isEnabled = totalCount == Merge_Need_Count;
        btnOneKeySelect.isEnabled = CheckQuickPuton();

        // Restores the saved choice for the no-more-tip box. The default of 0 leaves it unticked.
        tgeNoMoreTip.value = PlayerPrefs.GetInt(Merge_DoubleCheck_Key, 0) == 1;
    }

    public override void SetActive(bool _active)
    {
        base.SetActive(_active);

        // The handlers for the merge reply (3, 27) and the money change (2, 3) are registered only
        // while the tab is visible, and are removed in the else branch when it is hidden.
        if (_active)
        {
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 27, S031b_CompositeItem);
            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnPlayerMoneyChange);

            // The list is set to the Equip view and refreshed before Refresh runs, because Refresh
            // reads itemListView.wrapData through CheckQuickPuton.
            itemListView.recyleType = Recyle_Type.Merge;
            itemListView.ViewType = Recyle_ViewType.Equip;
            itemListView.ItemClickEvent = OnClickItem;
            itemListView.ItemWrapEnterEvent = OnCardEnterEvent;
            itemListView.ItemWrapOutEvent = OnCardOutEvent;
            EventDelegate.Add(itemListView.RefreshCallback, OnRefreshListView);
            itemListView.RefreshListView();

            // Slots are emptied on each activation, so materials picked earlier don't carry over
            // when the tab is shown again.
            ClearMergeStuff();
            Refresh();

            // The view type event is static, so it is unsubscribed when the tab is hidden and a
            // hidden tab stops reacting to it.
            WrapRecyleItemListViewer<MergeItemGroup>.onViewTypeChanged += OnViewTypeChanged;
        }
        else
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 27, S031b_CompositeItem);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnPlayerMoneyChange);
            WrapRecyleItemListViewer<MergeItemGroup>.onViewTypeChanged -= OnViewTypeChanged;
        }
    }

    /// <summary>
    /// 当道具类型变化后重置熔炼消耗和熔铸界面
    /// </summary>
    void OnViewTypeChanged()
    {
        // The field is set directly, not through MergeQuality, so the setter's refresh doesn't run
        // before the slots are emptied. The detail panel and the list masks are then redrawn once
        // each.
        curMergeQuality = CardQuality_Type.None;

        ClearMergeStuff();
        SetSelectedItemDetail();
        OnRefreshListView();
    }

    /// <summary>
    /// 设置选中item后的Detail
    /// </summary>
    void SetSelectedItemDetail()
    {
        // Starts from the Clear state and rebuilds every control from mergeDataList and
        // curMergeQuality, so it can be called after any change to the slots.
        Clear();

        RefreshNextQuality();
        RefreshMergePartsList();

        //一键穿戴是否可用
        btnOneKeySelect.isEnabled = CheckQuickPuton();
        int totalPutonCount = CalcuTotalPutonCount();
        bool reachMergeCount = totalPutonCount == Merge_Need_Count;
        btnMerge.isEnabled = reachMergeCount;

        // Tips follow the fill level. For example, two filled slots show lblTip2 only, and five
        // show lblTip3 and the cost label.
        lblTip1.SetActive(totalPutonCount == 0);
        lblTip2.SetActive(totalPutonCount > 0 && totalPutonCount < 5);
        lblTip3.SetActive(reachMergeCount);
        lblTip3.text = curMergeQuality == CardQuality_Type.Quality_Orange ? "$Win_Recyle_MergeTip4" : "$Win_Recyle_MergeTip3";
        lblMergeCost.SetActive(reachMergeCount);

        // The success rate appears as soon as a quality is fixed, even with fewer than five slots
        // filled. The cost label needs all five.
        bool beginMerge = curMergeQuality != CardQuality_Type.None;
        lblSuccessRate.SetActive(beginMerge);

        PrizeType meltType = PrizeType.None;

        // Any view other than Rune is looked up as equipment.
        if (itemListView.ViewType == Recyle_ViewType.Rune)
        {
            meltType = PrizeType.Rune;
        }
        else
        {
            meltType = PrizeType.Equip;
        }

        if (beginMerge)
        {
            // The rate and gold cost come from the composite table row for this material type and
            // quality. If no row exists, goldCost stays at the zero set by Clear.
            RefCompositeitem refItem = RefCompositeitem.GetRef(meltType, curMergeQuality);

            if (refItem != null)
            {
                goldCost = refItem.CostMoney;

                lblSuccessRate.text = string.Format("{0}%", refItem.SuccRate);
                lblMergeCost.text = refItem.CostMoney.ToString();

                // Runs after the cost text is set, because it parses that label text.
                RefreshGoldCostColor();
            }
        }
    }

    /// <summary>
    /// 清除熔炼使用的材料
    /// </summary>
    void ClearMergeStuff()
    {
        // Clears only the data. The slot widgets and the list selection marks are redrawn by the
        // callers.
        for (int i = 0; i < mergeDataList.Length; i++)
        {
            mergeDataList[i] = null;
        }
    }

    //刷新熔炼材料列表界面
    void RefreshMergePartsList()
    {
        // Each slot widget gets its index and data. A filled slot also gets a click handler that
        // removes that material and redraws the panel.
        for (int i = 0; i < mergeDataList.Length; i++)
        {
            RecyleItemData itemData = mergeDataList[i];
            StuffItemGroup item = mergeParts[i];

            item.SetGroupValue(i, itemData);

            if (itemData != null)
            {
                // item is declared inside the loop, so each closure keeps its own slot. item.idx
                // is the index passed to SetGroupValue just above.
                item.SetOnClickCall(() =>
                {
                    DelMergeStuff(item.idx);
                    SetSelectedItemDetail();
                }, true);
            }
        }
    }

    /// <summary>
    /// Shows the icon of the quality one step above the current material quality: a quality whose
    /// value is n shows the icon for n + 1. The icon is hidden while no quality is fixed.
    /// </summary>
    void RefreshNextQuality()
    {
        sptNextQuality.gameObject.SetActive(curMergeQuality != CardQuality_Type.None);

        if (curMergeQuality != CardQuality_Type.None)
        {
            int quality = (int)(curMergeQuality + 1);
            RefIcon.SetSprite(sptNextQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon(quality));
        }
    }

    /// <summary>
    /// 获取第一个空闲位置的索引
    /// </summary>
    int GetFirstEmptyIdx()
    {
        // Returns -1 when all five slots are filled, and callers check for that before writing.
        for (int i = 0; i < mergeDataList.Length; i++)
        {
            if (mergeDataList[i] == null)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 计算材料放置的个数
    /// </summary>
    int CalcuPutonCount(RecyleItemData _itemData)
    {
        int count = 0;
        if (_itemData == null) return count;

        // Counts by reference, so a rune entry placed in three slots counts 3. A null input
        // returns 0.
        foreach (var item in mergeDataList)
        {
            if (object.ReferenceEquals(item, _itemData))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 计算总共材料数
    /// </summary>
    int CalcuTotalStuff(Recyle_ViewType _type)
    {
        int totalCount = 0;

        // Runes sum their stack counts, while equipment counts one per list entry. For example,
        // rune entries with counts 3 and 4 give 7.
        if (_type == Recyle_ViewType.Rune)
        {
            for (int i = 0; i < itemListView.wrapData.Count; i++)
            {
                totalCount += itemListView.wrapData[i].item.count;
            }
        }
        else
        {
            totalCount = itemListView.wrapData.Count;
        }

        return totalCount;
    }

    /// <summary>
    /// 计算指定品质的总计消耗材料数
    /// </summary>
    public int CalcuStuffCount(CardQuality_Type _quality)
    {
        // None means no quality is fixed, so the total of all materials is returned.
        if (_quality == CardQuality_Type.None)
        {
            return CalcuTotalStuff(itemListView.ViewType);
        }

        int ret = 0;

        // Counts the same way as CalcuTotalStuff, limited to entries whose quality equals the
        // given one. Other view types return 0.
        if (itemListView.ViewType == Recyle_ViewType.Rune)
        {
            for (int i = 0; i < itemListView.wrapData.Count; i++)
            {
                if (itemListView.wrapData[i].item.quality == (int)_quality)
                {
                    ret += itemListView.wrapData[i].item.count;
                }
            }
        }
        else if (itemListView.ViewType == Recyle_ViewType.Equip)
        {
            for (int i = 0; i < itemListView.wrapData.Count; i++)
            {
                if (itemListView.wrapData[i].item.quality == (int)_quality)
                {
                    ret += 1;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 寻找满足熔炼的一种卷的品质
    ///    一共四个等级 : 
    ///        1.单个卡片满足5个
    ///        2.单个卡片满足4个,另外的卡片满足1个
    ///        3.单个卡片满足3个,另外的卡片满足2个
    ///        4.单个卡片满足3个,另外的卡片满足一个,且另外另外的卡片也满足一个
    /// </summary>
    CardQuality_Type FindMatchCountRune()
    {
        // Walks the list in order and sums the ItemMgr rune counts of consecutive entries of the
        // same quality, restarting the sum when the quality changes. It returns the first quality
        // whose run reaches Merge_Need_Count. An empty list, or a scan that ends without reaching
        // five, gives None. Example: qualities 2, 2, 3 with counts 1, 1, 5 restart at the third
        // entry and return 3 there.
        int sameCount = 0;
        CardQuality_Type sameQua = CardQuality_Type.None;

        for (int i = 0; i < itemListView.wrapData.Count; i++)
        {
            RewardStruct item = itemListView.wrapData[i].item;
            CardQuality_Type quality = (CardQuality_Type)item.quality;

            if (sameQua == CardQuality_Type.None)
            {
                sameQua = quality;
                sameCount += Singleton<ItemMgr>.Instance.GetRuneCount(item.ItemID);
            }
            else if (sameQua == quality)
            {
                sameCount += Singleton<ItemMgr>.Instance.GetRuneCount(item.ItemID);
            }
            else
            {
                sameCount = Singleton<ItemMgr>.Instance.GetRuneCount(item.ItemID);
                sameQua = quality;
            }

            // The break comes before the last-entry check, so a run that reaches five on the final
            // entry still returns its quality.
            if (sameCount >= Merge_Need_Count)
            {
                break;
            }

            // Reaching the last entry without a full run means no quality qualifies.
            if (i == itemListView.wrapData.Count - 1)
            {
                sameQua = CardQuality_Type.None;
            }
        }

        return sameQua;
    }

    /// <summary>
    /// 装备用的一键穿戴
    /// </summary>
    CardQuality_Type FindMatchCountEquip()
    {
        // Same scan as FindMatchCountRune, but each equipment entry counts as one. Example:
        // qualities 1, 2, 2, 2, 2, 2 restart at the second entry and return 2 when the sixth entry
        // makes five.
        int sameCount = 0;
        CardQuality_Type sameQua = CardQuality_Type.None;

        for (int i = 0; i < itemListView.wrapData.Count; i++)
        {
            RewardStruct item = itemListView.wrapData[i].item;
            CardQuality_Type quality = (CardQuality_Type)item.quality;

            if (sameQua == CardQuality_Type.None)
            {
                sameQua = quality;
                sameCount += 1;
            }
            else if (sameQua == quality)
            {
                sameCount += 1;
            }
            else
            {
                sameCount = 1;
                sameQua = quality;
            }

            if (sameCount >= Merge_Need_Count)
            {
                break;
            }

            if (i == itemListView.wrapData.Count - 1)
            {
                sameQua = CardQuality_Type.None;
            }
        }

        return sameQua;
    }

    /// <summary>
    /// 计算已经放入的五个材料的个数
    /// </summary>
    int CalcuTotalPutonCount()
    {
        int totalCount = 0;
        foreach (RecyleItemData data in mergeDataList)
        {
            if (data != null)
            {
                totalCount++;
            }
        }
        return totalCount;
    }

    /// <summary>
    /// 根据当前已经放入的个数检查一键穿戴是否可用
    /// </summary>
    bool CheckQuickPuton()
    {
        // Quick fill is offered only when all of these hold: slots remain, the list is not empty,
        // some quality has a run of five, and more materials exist than are placed. Once a quality
        // is fixed, at least five of that quality must also exist, and more than are already
        // placed. Example: a fixed quality with only 4 matching items gives false, because 4 < 5.
        int totalCount = CalcuTotalPutonCount();

        //已经满了
        if (totalCount == Merge_Need_Count)
        {
            return false;
        }

        if (itemListView.wrapData.Count == 0)
        {
            return false;
        }
        if (itemListView.ViewType == Recyle_ViewType.Rune)
        {
            if (FindMatchCountRune() == CardQuality_Type.None)
            {
                return false;
            }
        }
        else
        {
            if (FindMatchCountEquip() == CardQuality_Type.None)
            {
                return false;
            }
        }

        // totalCount counts slots while CalcuTotalStuff counts units. For example, 3 slots filled
        // with 3 units owned leaves nothing to add.
        if (totalCount >= CalcuTotalStuff(itemListView.ViewType))
        {
            return false;
        }

        if (curMergeQuality != CardQuality_Type.None)
        {
            int total = CalcuStuffCount(curMergeQuality);

            if (totalCount >= total || total < Merge_Need_Count)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 按照放入顺序放入
    /// </summary>
    void AddMergeStuff_Order(RecyleItemData _itemData)
    {
        int idx = GetFirstEmptyIdx();
        mergeDataList[idx] = _itemData;
    }

    void AddMergeStuff(int _idx, RecyleItemData _itemData)
    {
        // Out-of-range indexes, including -1 from GetFirstEmptyIdx, are ignored.
        if (_idx < 0 || _idx >= mergeDataList.Length)
        {
            return;
        }

        mergeDataList[_idx] = _itemData;

        // The first material placed fixes the merge quality, and through the MergeQuality setter
        // this redraws the list masks and the detail panel. Later additions leave the quality as
        // it is.
        int putCount = CalcuTotalPutonCount();
        if (putCount == 1)
        {
            MergeQuality = (CardQuality_Type)(_itemData.item.quality);
        }
    }

    void DelMergeStuff(int _idx)
    {
        // Removes the material in one slot and resets the quality when the last slot empties. It
        // then blanks the slot widget and updates the list entry's selection mark with the number
        // of slots that entry still holds.
        if (_idx < 0 || _idx >= mergeDataList.Length)
        {
            return;
        }

        var _itemData = mergeDataList[_idx];
        mergeDataList[_idx] = null;

        int totalCount = CalcuTotalPutonCount();
        if (totalCount == 0)
        {
            MergeQuality = CardQuality_Type.None;
        }

        mergeParts[_idx].SetGroupValue(_idx, null);

        // There is nothing more to update when the slot was already empty or the list has no group
        // for the entry.
        if (_itemData == null) return;

        MergeItemGroup group = itemListView.GetItemGroup(_itemData);
        if (group == null) return;

        // For example, a rune held in three slots drops to 2 and stays selected, while an entry
        // with 0 left is unmarked.
        int usePutCount = CalcuPutonCount(_itemData);
        group.SetSelectedStatus(usePutCount > 0, usePutCount);
    }

    void DelMergeStuff(RecyleItemData _itemdata)
    {
        // Removes one occurrence of the given object (the first slot holding it), resets the
        // quality if nothing is left, and redraws the detail panel. Used by the reduce buttons and
        // by equipment toggling.
        if (_itemdata == null)
        {
            return;
        }

        for (int i = 0; i < mergeDataList.Length; i++)
        {
            if (object.ReferenceEquals(mergeDataList[i], _itemdata))
            {
                mergeDataList[i] = null;
                break;
            }
        }

        int totalCount = CalcuTotalPutonCount();
        if (totalCount == 0)
        {
            MergeQuality = CardQuality_Type.None;
        }

        SetSelectedItemDetail();
    }

    void QuickPutonRune()
    {
        CardQuality_Type quality = CardQuality_Type.None;

        // Uses the fixed quality, or else the one FindMatchCountRune finds. Free slots are then
        // filled in list order with as many units of each matching rune as are still unplaced.
        if (curMergeQuality == CardQuality_Type.None)
        {
            quality = FindMatchCountRune();
        }
        else
        {
            quality = curMergeQuality;
        }

        for (int i = 0; i < itemListView.wrapData.Count; i++)
        {
            int emptyIdx = GetFirstEmptyIdx();
            if (emptyIdx == -1)
            {
                break;
            }

            // SetSelectedItemDetail below recomputes this button through CheckQuickPuton after
            // each placement. The loop therefore stops once quick fill is no longer offered, for
            // example when the slots are full.
            if (!btnOneKeySelect.isEnabled)
            {
                break;
            }

            RecyleItemData data = itemListView.wrapData[i];

            if (quality != CardQuality_Type.None &&
                quality != (CardQuality_Type)data.item.quality)
            {
                continue;
            }

            int putOnCount = CalcuPutonCount(itemListView.wrapData[i]);
            int totalCount = Singleton<ItemMgr>.Instance.GetRuneCount(data.item.ItemID);

            if (putOnCount >= totalCount)
            {
                continue;
            }

            // Units still available are the owned count from ItemMgr minus the slots already
            // holding this entry. For example, 4 owned and 1 placed gives 3.
            int leaveCount = totalCount - putOnCount;

            for (int j = 0; j < leaveCount; j++)
            {
                int tempIdx = GetFirstEmptyIdx();
                if (tempIdx == -1)
                {
                    break;
                }
                AddMergeStuff(tempIdx, data);

                int totalPutOn = CalcuPutonCount(data);
                MergeItemGroup group = itemListView.GetItemGroup(data);
                if (group != null)
                {
                    group.SetSelectedStatus(true, totalPutOn);
                    // The reduce button removes one unit per press and lowers the shown count from
                    // curUseCount, which SetSelectedStatus stored.
                    EventDelegate.Set(group.btnReduce.onClick, () =>
                    {
                        DelMergeStuff(data);

                        group.SetSelectedStatus(group.curUseCount - 1 > 0, group.curUseCount - 1);
                    });
                }
                SetSelectedItemDetail();
            }
        }
    }

    void QuickPutonEquip()
    {
        CardQuality_Type quality = CardQuality_Type.None;

        // Equipment variant: each matching entry that is not already placed takes the first free
        // slot, one slot per entry, until the slots fill or quick fill is no longer offered.
        if (curMergeQuality == CardQuality_Type.None)
        {
            quality = FindMatchCountEquip();
        }
        else
        {
            quality = curMergeQuality;
        }

        for (int i = 0; i < itemListView.wrapData.Count; i++)
        {
            int emptyIdx = GetFirstEmptyIdx();

            if (emptyIdx == -1)
            {
                break;
            }

            if (!btnOneKeySelect.isEnabled)
            {
                break;
            }

            RecyleItemData data = itemListView.wrapData[i];

            if (quality != CardQuality_Type.None && quality != (CardQuality_Type)data.item.quality)
            {
                continue;
            }

            if (CalcuPutonCount(data) > 0)
            {
                continue;
            }

            AddMergeStuff(emptyIdx, data);

            MergeItemGroup group = itemListView.GetItemGroup(data);
            if (group != null)
            {
                // Equipment shows only a selected flag, so the use count passed is 0.
                group.SetSelectedStatus(true, 0);
            }
            SetSelectedItemDetail();
        }
    }
    /// <summary>
    /// 玩家合成
    /// </summary>
    void PlayerMeltEffect(c2g.S_CompositeItem.data _res)
    {
        // Plays the merge effect. Only when it finishes are the slots and quality reset, the list
        // reloaded and the result window opened with the server data. The finish callback is added
        // as one-shot.
        UINormalEffect mergeEffect = UINormalEffect.BeginEffect(baseWnd, melt_effect_name, effectPlaceGo, 0f, 1f, true);

        EventDelegate.Add(mergeEffect.OnFinished, () =>
        {
            OnViewTypeChanged();
            itemListView.RefreshListView();
            BaseWindowWrapper<RecyleSuccessWindow>.instance.OpenMergeResultWindow(_res);
        }, true);
    }

    /// <summary>
    /// 发送熔炼协议
    /// </summary>
    void SendCompositeItemMsg()
    {
        // Runes are sent by item ID once per slot, so a rune filling three slots appears three
        // times. Equipment is sent by its sid. Only the list matching the current view type gets
        // entries.
        List<int> runeIdLst = new List<int>();
        List<int> equipSidLst = new List<int>();

        for (int i = 0; i < mergeDataList.Length; i++)
        {
            RecyleItemData itemData = mergeDataList[i];

            if (itemData == null)
            {
                continue;
            }

            if (itemListView.ViewType == Recyle_ViewType.Rune)
            {
                runeIdLst.Add(itemData.item.ItemID);
            }
            else
            {
                equipSidLst.Add((int)itemData.sid);
            }
        }

        Singleton<RecyleMgr>.Instance.Send_C031b_CompositeItem(runeIdLst, equipSidLst);
    }

    void RefreshGoldCostColor()
    {
        // Reads the cost back from the label text, so it does nothing while the label is hidden or
        // empty. A parse failure is logged and the colour is left unchanged.
        if (!lblMergeCost.gameObject.activeSelf)
        {
            return;
        }

        if (string.IsNullOrEmpty(lblMergeCost.text))
        {
            return;
        }

        int value = 0;
        try
        {
            value = int.Parse(lblMergeCost.text);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            return;
        }

        // Red means ItemMgr.CheckItemCount reports too little gold for the shown amount. Otherwise
        // the colour captured at init is restored.
        bool ret = ItemMgr.CheckItemCount(PrizeType.Gold, value, 0, false);
        if (!ret)
        {
            lblMergeCost.color = Color.red;
        }
        else
        {
            lblMergeCost.color = origColor;
        }
    }

    #region Event

    void OnQuickPutOn()
    {
        // Any view other than Rune uses the equipment quick fill.
        if (itemListView.ViewType == Recyle_ViewType.Rune)
        {
            QuickPutonRune();
        }
        else
        {
            QuickPutonEquip();
        }
    }

    void OnExcuseMerge()
    {
        int totalCount = CalcuTotalPutonCount();
        // The button is enabled only at five filled slots, so this guard logs and stops if the
        // handler is reached with any other count.
        if (totalCount != Merge_Need_Count)
        {
            UnityEngine.Debug.LogError("回收系统,合成按钮点击出错了,放入的材料小于5个.....");
            return;
        }

        // goldCost is the value SetSelectedItemDetail took from the composite table, and nothing
        // is sent unless the player has that much gold.
        if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, goldCost, true))
        {
            // With the no-more-tip box ticked, the request is sent at once. Otherwise a
            // confirmation naming the material type comes first, and Cancel does nothing.
            if (tgeNoMoreTip.value)
            {
                SendCompositeItemMsg();
                // Disabled after sending so the same materials can't be submitted again. The view
                // is rebuilt after a successful reply.
                btnMerge.isEnabled = false;
            }
            else
            {
                string str = string.Empty;
                if (itemListView.ViewType == Recyle_ViewType.Rune)
                {
                    str = GameMessage.GetLang("ItemType_Rune");
                }
                else
                {
                    str = GameMessage.GetLang("ItemType_Equip");
                }

                string tips = string.Format(GameMessage.GetLang("Recyle_MergeTip_Merge"), str);
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(tips, GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK")
                    , () =>
                    { }
                    , () =>
                    {
                        SendCompositeItemMsg();
                        btnMerge.isEnabled = false;
                    });
            }
        }
    }
    void OnClickItem(MergeItemGroup _group, RecyleItemData _recyleItem, int _index)
    {
        // Runes add one unit per click up to the stack count, and their reduce button removes
        // units. Equipment toggles in or out of a slot. The detail panel is redrawn at the end.
        int emptyIdx = GetFirstEmptyIdx();
        int hasPutOnCount = CalcuPutonCount(_recyleItem);

        switch (_recyleItem.itemType)
        {
            case Recyle_ItemType.Rune:
                {
                    CardQuality_Type quanlity = (CardQuality_Type)_recyleItem.item.quality;

                    // Clicks on a different quality are ignored once a quality is fixed.
                    // ShowBlackMask marks those entries.
                    if (curMergeQuality != CardQuality_Type.None && curMergeQuality != quanlity)
                    {
                        return;
                    }

                    if (emptyIdx == -1)
                    {
                        BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("Recyle_MergeTip_AlreadyHas5Item"));
                        return;
                    }
                    // Uses item.count from the list data as the limit. For example, count 2 with 2
                    // already placed shows the used-up tip.
                    if (hasPutOnCount >= _recyleItem.item.count)
                    {
                        BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("Recyle_MergeTip_UseUp"));
                        return;
                    }
                    AddMergeStuff(emptyIdx, _recyleItem);

                    int userCount = hasPutOnCount + 1;
                    _group.SetSelectedStatus(userCount > 0, userCount);

                    // Set, not added, so each click replaces the previous reduce handler instead
                    // of stacking another one.
                    EventDelegate.Set(_group.btnReduce.onClick, () =>
                    {
                        DelMergeStuff(_recyleItem);
                        _group.SetSelectedStatus(_group.curUseCount - 1 > 0, _group.curUseCount - 1);
                    });
                    break;
                }
            case Recyle_ItemType.Equip:
                {
                    CardQuality_Type quanlity = (CardQuality_Type)_recyleItem.item.quality;

                    if (curMergeQuality != CardQuality_Type.None && curMergeQuality != quanlity)
                    {
                        return;
                    }

                    // A full set of slots only blocks adding. Equipment that is already placed can
                    // still be clicked to remove it.
                    if (hasPutOnCount == 0 && emptyIdx == -1)
                    {
                        BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("Recyle_MergeTip_AlreadyHas5Item"));
                        return;
                    }

                    // The flag is set to the state after the toggle: selected when the entry was
                    // not placed before.
                    _group.SetSelectedStatus(hasPutOnCount == 0, 0);

                    if (hasPutOnCount > 0)
                    {
                        DelMergeStuff(_recyleItem);
                    }
                    else
                    {
                        AddMergeStuff(emptyIdx, _recyleItem);
                    }
                    break;
                }
        }
        SetSelectedItemDetail();
    }

    void OnCardEnterEvent(MergeItemGroup _group, RecyleItemData _itemData, int _index)
    {
        // The wrap list reuses groups as rows scroll in, so the selection state and quality mask
        // are reapplied from mergeDataList each time a row is bound.
        int hasPutOnCount = CalcuPutonCount(_itemData);

        switch (_itemData.itemType)
        {
            case Recyle_ItemType.Rune:
                {
                    _group.SetSelectedStatus(hasPutOnCount > 0, hasPutOnCount);
                    break;
                }
            case Recyle_ItemType.Equip:
                {
                    _group.SetSelectedStatus(hasPutOnCount > 0, 0);
                    break;
                }
        }
        _group.ShowBlackMask(curMergeQuality);
    }
    void OnCardOutEvent(MergeItemGroup _group, RecyleItemData _itemData, int _index)
    {
    }

    void OnRefreshListView()
    {
        // Shows the empty-list hint and reapplies the quality mask to each entry that has a group.
        // Called after list reloads and when MergeQuality changes.
        sptIfNoEquip.gameObject.SetActive(itemListView.wrapData.Count == 0);

        foreach (RecyleItemData recData in itemListView.wrapData)
        {
            MergeItemGroup group = itemListView.GetItemGroup(recData);
            if (group != null)
            {
                group.ShowBlackMask(curMergeQuality);
            }
        }
    }

    void S031b_CompositeItem(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CompositeItem.data data = _msg.GetPacketData<c2g.S_CompositeItem.data>();
        // Only a success result continues to the effect and the reset.
        if (data.result == core.ProtoEnum.ItemCompositeResult.ITEM_COMPOSITE_SUCCESS)
        {
            PlayerMeltEffect(data);
        }
    }

    void OnPlayerMoneyChange(RenreVio.NetworkPacket _packet)
    {
        // Any money update re-checks whether the shown cost is affordable and recolours the label.
        RefreshGoldCostColor();
    }

    #endregion
}

/// <summary>
/// 合成界面装备材料的框
/// </summary>
public class StuffItemGroup : UIGroup
{
    public UISprite itemSprite;
    public UISprite itemBg;
    public UISprite itemQuality;
    public RecyleItemData recyleItem;
    /// <summary>
    /// Slot index set by SetGroupValue. The slot's click handler in RecyleMergeGroup reads it to
    /// know which slot to empty.
    /// </summary>
    public int idx;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        // Adds a UIEventTrigger if the object lacks one, and uses it as the group's click source.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        itemSprite = _parent.GetChildControl<UISprite>("Spt_Item");
        itemBg = _parent.GetChildControl<UISprite>("Spt_Bg");
        itemQuality = _parent.GetChildControl<UISprite>("Spt_Quality");

        Clear();
    }

    public void Clear()
    {
        // Empty slot look: no item icon and the frame for quality value 1.
        ClearGroup();

        RefIcon.SetSprite(itemSprite, string.Empty);
        RefIcon.SetSprite(itemQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon(1));
    }

    public void SetGroupValue(int _idx, RecyleItemData _itemData)
    {
        // null clears the look and returns before idx and recyleItem are updated.
        if (_itemData == null)
        {
            Clear();
            return;
        }

        idx = _idx;
        recyleItem = _itemData;

        RefIcon.SetSprite(itemSprite, ItemMgr.GetItemIconID(recyleItem.item.ItemType, recyleItem.item.ItemID));
        RefIcon.SetSprite(itemQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon(recyleItem.item.quality));
    }
}

/// <summary>
/// 合成界面列表中的item
/// </summary>
public class MergeItemGroup : RecyleItemBase
{
    /// <summary>
    /// 减少使用数量的按钮(只有磨石这样可以一次性使用多个);
    /// </summary>
    public UIButtonEx btnReduce;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabelEx lblItemNum;
    /// <summary>
    /// 当不满足选中条件的时候显示黑色禁选蒙板
    /// </summary>
    public UISprite sptBlackMask;
    /// <summary>
    /// Units of this entry currently placed. The reduce button handlers compute the new count from
    /// it.
    /// </summary>
    public int curUseCount;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        btnReduce = _parent.GetChildControl<UIButtonEx>("Btn_Less");
        lblItemNum = _parent.GetChildControl<UILabelEx>("Lbl_Num");
        sptBlackMask = _parent.GetChildControl<UISprite>("Spt_BlackMask");
    }

    public override void Clear()
    {
        base.Clear();
        btnReduce.gameObject.SetActive(false);
        lblItemNum.SetActive(false);
        sptBlackMask.gameObject.SetActive(false);
    }

    public override void SetGroupValue(RecyleItemData _recyleItem)
    {
        base.SetGroupValue(_recyleItem);

        if (_recyleItem == null)
        {
            return;
        }

        // Only runes show a stack count label.
        switch (_recyleItem.itemType)
        {
            //磨石则显示数量
            case Recyle_ItemType.Rune:
                {
                    lblItemNum.SetActive(true);
                    lblItemNum.text = Singleton<ItemMgr>.Instance.GetRuneCount(_recyleItem.item.ItemID).ToString();
                    break;
                }
        }
    }

    public void SetSelectedStatus(bool _selected, int _useCount = 0)
    {
        // Does nothing before an item is bound. Runes show a used/owned progress label and the
        // reduce button while selected, and the owned count otherwise; for example, 2 placed of 5
        // owned shows 2/5. Equipment only toggles the selected flag.
        if (recyleItem == null)
        {
            return;
        }

        curUseCount = _useCount;
        switch (recyleItem.itemType)
        {
            case Recyle_ItemType.Rune:
                {
                    btnReduce.gameObject.SetActive(_selected);
                    lblProgress.SetActive(_selected);
                    lblItemNum.SetActive(!_selected);

                    if (_selected)
                    {
                        //0/0
                        lblProgress.text = string.Format("{0}/{1}", _useCount, Singleton<ItemMgr>.Instance.GetRuneCount(recyleItem.item.ItemID));
                    }
                    else
                    {
                        //0
                        lblItemNum.text = Singleton<ItemMgr>.Instance.GetRuneCount(recyleItem.item.ItemID).ToString();
                    }

                    break;
                }
            case Recyle_ItemType.Equip:
                {
                    SetSelectedFlag(_selected);
                    break;
                }
        }

    }

    public void ShowBlackMask(CardQuality_Type _quality)
    {
        // The mask is hidden first, so a reused row never keeps an old mask. Entries are masked
        // only when a quality is fixed and theirs differs from it.
        sptBlackMask.gameObject.SetActive(false);

        if (_quality == CardQuality_Type.None || recyleItem == null)
        {
            return;
        }

        bool ret = _quality != (CardQuality_Type)recyleItem.item.quality;

        sptBlackMask.gameObject.SetActive(ret);
    }
}
