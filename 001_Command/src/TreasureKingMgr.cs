/*
 * Keeps the client-side state of the treasure activity. The panel reply replaces the score, the
 * shown and selected cards and the reward tiers, and the red-dot flag is recomputed from them.
 * Select, reshuffle and claim requests each go out through a Send method. Their replies only
 * report failure, except a successful claim, which opens the reward window. SendTreasureSelectCard
 * records the score, slot and group at the moment of the pick. GetCurReward relies on rewardList
 * being sorted by score, which the panel handler does.
 */
using UnityEngine;
using RenreVio;
using System.Collections.Generic;
using c2g;
using core;
using System;

public class TreasureKingMgr : Singleton<TreasureKingMgr>
{
    //当前可挑选次数
    public int curSelectTime = 0;
    //宝藏王---当前宝箱进度积分
    public int curScore = 0;
    //当前宝箱进度积分上限
    public int maxScore = 100;
    //当前进度对应的宝藏卡组Id
    public int curGroup = 0;
    //展示的卡片列表
    public List<core.TreasureCardInfo.data> showCardList = new List<core.TreasureCardInfo.data>();
    //已选卡片列表
    public List<int> selectCardList = new List<int>();
    //奖励宝箱列表
    public List<core.UniformItem.data> rewardList = new List<core.UniformItem.data>();
    //抽卡前进度，位置，组
    public int lastSelectScore = 0;
    public int lastSelectIndex = 0;
    public int lastSelectGroup = 0;
    //是否需要刷新选择的卡片
    public bool needRefreshSelectCard = false;
    public string titleName = "ActName_eAT_TreasureActivity";
    /// <summary>
    /// Init and Clear register and remove the same four handler pairs and must stay in step.
    /// </summary>
    public void Init()
    {
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 133, OnTreasureActivityPanel, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 134, OnTreasureSelectCard, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 135, OnTreasureRefreshCard, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 136, OnTreasureGetReward, true);
    }

    public void Clear()
    {
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 133, OnTreasureActivityPanel);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 134, OnTreasureSelectCard);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 135, OnTreasureRefreshCard);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 136, OnTreasureGetReward);
    }

    //发送宝藏活动面板消息
    public void SendTreasureActivityPanel()
    {
        Launch.session.Send(make_C0c85_TreasureActivityPanel.Make());
    }

    //接收宝藏活动面板消息
    private void OnTreasureActivityPanel(NetworkPacket _msg)
    {
        c2g.S_TreasureActivityPanel.data data = _msg.GetPacketData<c2g.S_TreasureActivityPanel.data>();
        curScore = data.progressValue;

        // The panel reply replaces these lists outright rather than merging them.
        showCardList = data.goadCards;
        selectCardList = data.selectCards;
        rewardList = data.award;
        // Sorting by ascending score makes the last tier the top one, so tiers at 20, 50 and 100
        // give maxScore 100. An empty list falls back to 100.
        rewardList.Sort(SortReward);
        maxScore = rewardList.Count == 0 ? 100 : Singleton<TreasureKingMgr>.Instance.rewardList[rewardList.Count - 1].score;
        curGroup = data.currGroup;
        //刷新红点
        RefreshRedFlag();
    }

    public void RefreshRedFlag()
    {
        if (ShowRedFlag())
        {
           PluginSingleton<ActivityMgr>.Instance.AddActivityRecord((int)eActivityType.eAT_TreasureKing);
        }
        else
        {
           PluginSingleton<ActivityMgr>.Instance.DelActivityRecord((int)eActivityType.eAT_TreasureKing);
        }
    }

    //宝箱奖励排序
    private int SortReward(core.UniformItem.data itemA, core.UniformItem.data itemB)
    {
        return itemA.score.CompareTo(itemB.score);
    }

    //发送选择卡片消息
    public void SendTreasureSelectCard(int _cardId, int _selectIndex)
    {
        // The score, slot index and group are saved before the request goes out, so they reflect
        // the state before the pick. needRefreshSelectCard is set here and also by the reshuffle
        // request.
        lastSelectScore = curScore;
        lastSelectIndex = _selectIndex;
        lastSelectGroup = curGroup;
        needRefreshSelectCard = true;
        Launch.session.Send(make_C0c86_TreasureSelectCard.Make(_cardId));
    }

    //接收选择卡片消息
    private void OnTreasureSelectCard(NetworkPacket _msg)
    {
        c2g.S_TreasureSelectCard.data data = _msg.GetPacketData<c2g.S_TreasureSelectCard.data>();
        if (data.success == false)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingSelectFail"), null, null);
        }
    }

    //发送重新洗牌消息
    public void SendTreasureRefreshCard()
    {
        needRefreshSelectCard = true;
        Launch.session.Send(make_C0c87_TreasureRefreshCard.Make());
    }

    //接收重新洗牌消息
    private void OnTreasureRefreshCard(NetworkPacket _msg)
    {
        c2g.S_TreasureRefreshCard.data data = _msg.GetPacketData<c2g.S_TreasureRefreshCard.data>();
        if (data.success == false)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingRefreshFail"), null, null);
        }
    }

    //发送领取宝箱消息
    public void SendTreasureGetReward()
    {
        Launch.session.Send(make_C0c88_TreasureGetReward.Make());
    }

    //接收领取宝箱消息
    private void OnTreasureGetReward(NetworkPacket _msg)
    {
        c2g.S_TreasureGetReward.data data = _msg.GetPacketData<c2g.S_TreasureGetReward.data>();
        if (data.success == false)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TreasureKingGetRewardFail"), null, null);
        }
        else
        {
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(RefReward.GetRewardList(data.award));
        }
    }

    public bool ShowRedFlag()
    {
        // The red dot shows only when the feature is ready or unlocked. It also needs today's pick
        // count to differ from TreasureSelectTimes, or a claimable reward. With
        // TreasureSelectTimes 3, a count of 3 and nothing claimable, it stays off.
        return (Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.TreasureSelectNum) != PluginSingleton<GeneralDefine>.Instance.TreasureSelectTimes || HasReward()) && PluginSingleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.TreasureKing, false);
    }

    public bool HasReward()
    {
        return GetCurReward() != null;
    }

    public core.UniformItem.data GetCurReward()
    {
        // Scanning from the highest score down returns the top tier that curScore reaches and
        // whose state is FetchStatus.Can, or null if none qualifies. Tiers 20, 50 and 100 with
        // curScore 60, both lower ones claimable, return the tier at 50.
        for (int i = rewardList.Count - 1; i >= 0; i--)
        {
            core.UniformItem.data data = rewardList[i];
            if (curScore >= data.score && data.state == (int)FetchStatus.Can)
            {
                return data;
            }
        }
        return null;
    }
}
