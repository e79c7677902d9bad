/*
 * Shows chest rewards. A public entry point stores the reward list, computes a centred grid of
 * target positions, hides the confirm button and opens the window. On open a drop effect plays;
 * when it ends, ViewChestsReward spawns one item per reward, and each item fades and slides into
 * its grid position in turn. Confirm is re-enabled after the last item lands, and the list is
 * handed to RareCardViewWindow. Closing destroys the spawned items and stops the pending confirm
 * timer.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

// 开启宝箱窗口
public class OpenChestsWindow : BaseWindowWrapper<OpenChestsWindow>
{
    UIButton buttonConfirm;
    Transform rewardGrid;
    List<RewardStruct> rewardList = new List<RewardStruct>();

    /// <summary>
    /// 最大列数
    /// </summary>
    int maxCell = 6;

    /// <summary>
    /// Spacing between grid cells in x and y.
    /// </summary>
    Vector2 itemSize = new Vector2(240f, 180f);

    /// <summary>
    /// 奖品最终显示在界面时坐标
    /// </summary>
    List<Vector3> targetPos = new List<Vector3>();

    /// <summary>
    /// 生成的奖品列表
    /// </summary>
    List<ItemGroup> itemList = new List<ItemGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonConfirm = uiPrefab.GetChildControl<UIButton>("Btn_Confirm");
        EventDelegate.Set(buttonConfirm.onClick, DoClose);

        rewardGrid = uiPrefab.GetChildControl<Transform>("Anchor");

        subUIPanels.Add(uiPanel);
    }


    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // 掉落宝箱有一个动画
        UINormalEffect effect = UINormalEffect.BeginEffect(this, "UI_DropChests", uiPrefab, 0f, 1.35f, false);

        // Rewards are spawned only after the chest drop effect finishes.
        EventDelegate.Add(effect.OnFinished, ViewChestsReward);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // These items were created by ViewChestsReward. Destroying them here means each opening
        // starts with an empty grid.
        for (int i = 0; i < itemList.Count; i++)
        {
            // 销毁道具Item游戏体
            itemList[i].parent.Destroy();
        }
        itemList.Clear();

        // Stops the confirm timer in case the window closes before the last item has finished.
        TimerCallBack.StopTimer("ActiveConfirm");
    }

    /// <summary>
    /// 打开宝箱后，展示各种奖励
    /// </summary>
    void ViewChestsReward()
    {
        float delayTime = 0;

        UITweener lastTween = null;

        for (int i = 0; i < rewardList.Count; i++)
        {
            RewardStruct reward = rewardList[i];

            var itemObj = NGUITools.AddChild(uiPrefab, Singleton<CommonControlMgr>.Instance.PrefabItem);

            ItemGroup group = new ItemGroup();
            group.InitGroup(itemObj);
            group.SetGroupValue(reward, false);

            // Items of quality 4 or higher get an extra highlight effect.
            if (group.itemData.quality >= 4)
            {
                UIWidgetEffect.BeginEffect(this, "UI_Card_TopArticle", itemObj, false);
            }

            group.UseItemTips(UIWidget.Pivot.Top);
            itemList.Add(group);

            // Each item tweens to its grid slot, offset by the Anchor's local position, while
            // fading in from zero over 0.2 s.
            var tweenPos = TweenPosition.Begin(itemObj, 0.2f, targetPos[i] + rewardGrid.localPosition);
            var tweenAlpha = TweenAlpha.Begin(itemObj, 0.2f, 1f);
            
            tweenPos.ignoreTimeScale = tweenAlpha.ignoreTimeScale = false;
            
            tweenAlpha.from = 0;
            tweenAlpha.ResetToBeginning();

            tweenPos.delay = tweenAlpha.delay = delayTime;
            // Start times step by 0.08 s. With three rewards the delays are 0, 0.08 and 0.16, so
            // the last fade ends at 0.36 s and the timer below shows confirm at that point.
            delayTime += 0.08f;

            lastTween = tweenAlpha;
        }

        // Needs at least one reward; both entry points return before opening when the list is
        // empty.
        TimerCallBack.StartTimer("ActiveConfirm", lastTween.delay + lastTween.duration, false, () =>
        {
            buttonConfirm.gameObject.SetActive(true);
        });

        BaseWindowWrapper<RareCardViewWindow>.instance.OpenRareCardView(rewardList);
    }

    /// <summary>
    /// 生成奖品最终放置坐标列表
    /// </summary>
    void GenerateTagetPos()
    {
        targetPos.Clear();

        // 计算出物品格子的行数和列数
        int line = 0, col = 0;
        // l is the column (i mod 6) and c is the row (i div 6). line and col keep the largest of
        // each.
        for (int i = 0; i < rewardList.Count; i++)
        {
            int l = i % maxCell;
            int c = i / maxCell;

            line = Mathf.Max(line, l);
            col = Mathf.Max(col, c);

            // 将物品坐标以左上为起始点 Vector3 (0, 0, 0)开始放置
            targetPos.Add( new Vector3(itemSize.x * l, -itemSize.y * c, 0));
        }

        // 计算出偏移值，使最终物品中心显示在(0, 0, 0) 
        float offsetX = line * itemSize.x / 2;
        // With 8 rewards, line is 5 and col is 1, so offsetX is 600 and offsetY is -90. Item 0
        // moves from (0, 0) to (-600, 90), and item 7 moves from (240, -180) to (-360, -90).
        // Centring uses the widest row even when the last row is only partly filled.
        float offsetY = -col * itemSize.y / 2;

        // 根据偏移值调整物品放置坐标
        for (int i = 0; i < targetPos.Count; i++)
        {
            targetPos[i] -= new Vector3(offsetX, offsetY, 0);
        }
    }

    /// <summary>
    /// 外界接口
    /// </summary>
    /// <param name="_prizeList"></param>
	public void GetChests(List<core.FightPrize.data> _prizeList, EventDelegate.Callback _closeCall = null)
    {
        // An empty list skips the window and runs the close callback at once.
        if (_prizeList.Count <= 0)
        {
            if (_closeCall != null) _closeCall();
            return;
        }
        // The callback is added one-shot to the close callbacks, so it fires once, when this
        // opening ends.
        EventDelegate.Add(OnCloseCallBack, _closeCall, true);

        // Prize data is converted to reward entries before the grid is laid out.
        rewardList = RefReward.GetRewardList(_prizeList );

        GenerateTagetPos();

        buttonConfirm.gameObject.SetActive (false);

        DoOpen();
    }

    /// <summary>
    /// Rewards already read from the reward table (the championship's reward ids).
    /// </summary>
    public void GetChests(List<RewardStruct> _rewards, EventDelegate.Callback _closeCall = null)
    {
        // Takes the same path as the treasure entry point, with type 0.
        GetTreausreReward(_rewards, _closeCall, 0);
    }

    /// <summary>
    /// The treasure hunt's rewards, shown as the chest's; _type is the hunt they came from (1 for
    /// one draw, 10 for ten).
    /// </summary>
    public void GetTreausreReward(List<RewardStruct> _rewards, EventDelegate.Callback _closeCall, int _type)
    {
        if (_rewards.Count <= 0)
        {
            if (_closeCall != null) _closeCall();
            return;
        }
        EventDelegate.Add(OnCloseCallBack, _closeCall, true);
        rewardList = _rewards;
        GenerateTagetPos();
        buttonConfirm.gameObject.SetActive(false);
        DoOpen();
    }
}
