/*
 * Shows the rewards just granted to the player as a popup. Reward IDs or reward lists are merged
 * by UniformID, split into currencies and items, and each entry becomes a BagItemGroup under its
 * own grid. Every group created is kept in rewardList, so OnClose can destroy them and the next
 * opening starts empty. On opening, ResizeHeight sizes the container from the two grids' bounds,
 * places currencies above items, and adds an effect to entries of quality 4 or more. Item rewards
 * are also passed to RareCardViewWindow, which opens only for qualifying cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetRewardWindow : BaseWindowWrapper<GetRewardWindow>
{
    public UIButton close;
    private UIWidget parent;
    private UITable itemGrid;
    private UIPanel itemPanel;
    private UITable currencyGrid;
    private UILabelEx extraTips;
    /// <summary>
    /// Number of currency entries from the last SetCurrencyData call; ResizeHeight uses it for its
    /// final horizontal correction.
    /// </summary>
    int rewardLength;

    /// <summary>
    /// Holds every BagItemGroup created through SetData, currency and item alike; this window owns
    /// them and destroys them in OnClose.
    /// </summary>
    List<BagItemGroup> rewardList = new List<BagItemGroup>();

    protected override void OnInitUIControlLogic()
    {
        close = uiPrefab.GetChildControl<UIButton>("Btn_OK");
        parent = uiPrefab.GetChildControl<UIWidget>("AttachmentExample");
        itemGrid = uiPrefab.GetChildControl<UITable>("AttachmentExample/ItemGrid");
        itemPanel = uiPrefab.GetChildControl<UIPanel>("AttachmentExample");
        currencyGrid = uiPrefab.GetChildControl<UITable>("AttachmentExample/CurrencyGrid");
        EventDelegate.Set(close.onClick, DoClose);
        extraTips = uiPrefab.GetChildControl<UILabelEx>("AttachmentExample/Lbl_Tips");
        subUIPanels.Add(itemPanel);
        subUIPanels.Add(itemPanel);

        rewardList.Clear();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Clears tips left from an earlier opening, so tips show only when SetTips is called
        // again.
        SetTips(string.Empty);

        // The return event closes this window only while it is open; OnPreClose removes the
        // handler so it does not pile up across openings.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {

        base.OnOpen();

        SoundManager.instance.PlaySound("UI_GetRewardWindow", 0);

        // Layout is measured from whatever children the grids hold at this point.
        ResizeHeight();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Destroys every reward object built since opening and empties the list, so SetData on the
        // next opening does not add to stale rows.
        for (int i = 0; i < rewardList.Count; i++)
        {
            rewardList[i].parent.Destroy();
        }
        rewardList.Clear();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    /// <summary>
    /// 设置奖励列表
    /// </summary>
    /// <param name="rewardID">奖励ID</param>
    public void SetData(int rewardID)
    {
        SetData(RefReward.GetRewardList(rewardID));
    }

    /// <summary>
    /// 设置奖励列表
    /// </summary>
    /// <param name="rewardIDList">奖励ID列表</param>
    public void SetData(List<int> rewardIDList)
    {
        // Rewards from all IDs are merged by UniformID; for example, two IDs that each yield
        // UniformID 100, with counts 2 and 3, give one entry with count 5.
        var dic = new Dictionary<int, RewardStruct>();
        foreach (var rid in rewardIDList)
        {
            var rewards = RefReward.GetRewardList(rid);
            foreach (var reward in rewards)
            {
                if (dic.ContainsKey(reward.UniformID))
                {
                    RewardStruct rs = dic[reward.UniformID];
                    rs.count += reward.count;
                    // The entry is read, summed and written back, so the dictionary keeps the
                    // running total.
                    dic[reward.UniformID] = rs;
                }
                else
                {
                    dic.Add(reward.UniformID, reward);
                }
            }
        }
        SetData(new List<RewardStruct>(dic.Values));
    }

    /// <summary>
    /// 设置合并奖励
    /// </summary>
    /// <param name="rewardStructList">奖励列表</param>
    public void SetCombineData(List<RewardStruct> rewardStructList)
    {
        // Same merge as the reward-ID overload, applied directly to a list of rewards.
        var dic = new Dictionary<int, RewardStruct>();
        foreach (var reward in rewardStructList)
        {
            if (dic.ContainsKey(reward.UniformID))
            {
                RewardStruct rs = dic[reward.UniformID];
                rs.count += reward.count;
                dic[reward.UniformID] = rs;
            }
            else
            {
                dic.Add(reward.UniformID, reward);
            }
        }
        SetData(new List<RewardStruct>(dic.Values));
    }

    /// <summary>
    /// 设置奖励列表
    /// </summary>
    /// <param name="rewardStructList">奖励列表</param>
    public void SetData(List<RewardStruct> rewardStructList)
    {
        SetData(rewardStructList.ToArray());
    }

    /// <summary>
    /// 设置奖励列表
    /// </summary>
    /// <param name="rewardStructList">奖励列表</param>
    public void SetData(params RewardStruct[] rewardStructList)
    {
        int len = rewardStructList.Length;
        // An empty array returns before the grids are touched, so nothing is added and the
        // rare-card view is not started.
        if (len == 0)
        {
            return;
        }
        var itemList = new List<RewardStruct>();
        var currencyList = new List<RewardStruct>();
        for (int i = 0; i < len; i++)
        {
            var reward = rewardStructList[i];
            // Entries with UniformID 0 are skipped and never reach either grid.
            if (reward.UniformID == 0)
                continue;
            if (!Singleton<GeneralDefine>.Instance.IsCurrency(reward.ItemType))
            {
                itemList.Add(reward);
            }
            else
            {
                currencyList.Add(reward);
            }
        }

        // Currencies are built first, then items; building items also hands the item list to the
        // rare-card view.
        SetCurrencyData(currencyList);
        SetItemData(itemList);

    }

    void SetCurrencyData(List<RewardStruct> rewardStructList)
    {
        for (int i = 0; i < rewardStructList.Count; i++)
        {
            var reward = rewardStructList[i];
            var _group = new BagItemGroup();
            _group.InitGroup(NGUITools.AddChild(currencyGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabCurrency));
            _group.SetData(reward);
            // Team experience is shown scaled by the rate as a percentage, using integer division;
            // count 50 at rate 120 displays 60, and count 3 at rate 50 displays 1.
            if (reward.ItemType == PrizeType.TeamExp)
            {
                reward.count = reward.count * Singleton<PlayerInforMgr>.Instance.GetEnergyToExpRate() / 100;
            }
            _group.SetCount(reward.count.ToString(), false);
            rewardList.Add(_group);
        }
        // Counts only currency entries; item entries do not affect the correction in ResizeHeight.
        rewardLength = rewardStructList.Count;
        currencyGrid.Reposition();
    }

    void SetItemData(List<RewardStruct> rewardStructList)
    {
        for (int i = 0; i < rewardStructList.Count; i++)
        {
            var reward = rewardStructList[i];
            var _group = new BagItemGroup();
            _group.InitGroup(NGUITools.AddChild(itemGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem));
            _group.SetData(reward);
            // Item entries show tips anchored at the top; currency entries get no tips.
            _group.UseItemTips(UIWidget.Pivot.Top);
            rewardList.Add(_group);
        }
        // After the grid is laid out, the rewards go to RareCardViewWindow, which keeps only
        // qualifying cards and stays closed if there are none.
        itemGrid.Reposition();

        //弹审卡牌界面
        BaseWindowWrapper<RareCardViewWindow>.instance.OpenRareCardView(rewardStructList);
    }

    public void SetTips(string _text)
    {
        extraTips.text = _text;
    }

    void ResizeHeight()
    {
        var currencyBounds = NGUIMath.CalculateRelativeWidgetBounds(currencyGrid.transform);
        var itemBounds = NGUIMath.CalculateRelativeWidgetBounds(itemGrid.transform);

        // Each non-empty grid takes its bounds height plus 60, and an empty grid takes 0; with
        // currency bounds 80 high and no items, the parent becomes 140 high.
        int currencyHeight = currencyBounds.size.y > 0 ? 60 + (int)currencyBounds.size.y : 0;
        int itemHeight = itemBounds.size.y > 0 ? 60 + (int)itemBounds.size.y : 0;

        parent.height = currencyHeight + itemHeight;

        // Moves from the parent's own pivot to its top edge; for a centre-pivot parent 140 high
        // this offset is (0, 70), so grids are placed from the top down.
        var targetPivot = NGUIMath.GetPivotOffset(UIWidget.Pivot.Top);
        var srcPivot = parent.pivotOffset;
        var pivotOffset = new Vector2((targetPivot.x - srcPivot.x) * parent.width, (targetPivot.y - srcPivot.y) * parent.height);

        //货币
        currencyGrid.transform.localPosition = new Vector3(pivotOffset.x - currencyBounds.extents.x, pivotOffset.y - 30);
        // The currency grid sits 30 below the top and the item grid sits below the whole currency
        // block; subtracting extents.x centres each grid horizontally.
        itemGrid.transform.localPosition = new Vector3(pivotOffset.x - itemBounds.extents.x, pivotOffset.y - currencyHeight - 30);

        for (int i = 0; i < rewardList.Count; i++)
        {
            int Rare = rewardList[i].itemData.quality;
            // Every reward of quality 4 or above, currency or item, gets the highlight effect on
            // its own object.
            if (Rare >= 4)
            {
                UIWidgetEffect.BeginEffect(this, "UI_Card_TopArticle", rewardList[i].parent);
            }
        }



        // After repositioning, the currency grid is shifted left by padding.x for each gap between
        // currencies; for example, padding 10 with 3 currencies moves it 20 left.
        currencyGrid.Reposition();

        //轻微修正
        currencyGrid.transform.localPosition = new Vector3(
            currencyGrid.transform.localPosition.x - currencyGrid.padding.x * (rewardLength - 1),
            currencyGrid.transform.localPosition.y,
            currencyGrid.transform.localPosition.z);
    }
}
