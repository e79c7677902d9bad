using System.Collections.Generic;
using RenreVio;

/// <summary>
/// The event tower (level tower activity): the event's times and floor rewards, the player's
/// progress up the tower, and the event ranking.
/// </summary>
public class ActivityTowerMgr : Singleton<ActivityTowerMgr>
{
    /// <summary>
    /// PlayerPrefs key of the last group of five floors whose completion has been shown.
    /// </summary>
    public const string TOWERLEVEL_DONE_KEY = "TowerLevelDone";

    public core.LTActivityInfo.data towerInfo = new core.LTActivityInfo.data();
    public List<TowerLayerReward> layerRewards = new List<TowerLayerReward>();
    public List<RankRewardInfo> towerRewards = new List<RankRewardInfo>();
    public TowerLevelInfo progressInfo = new TowerLevelInfo(new core.EndlessLevelInfo.data());
    public List<ArenaOpponentInfo> towerRankList = new List<ArenaOpponentInfo>();
    public int myRank;
    public int myScore;

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 128, OnS0580_QueryLevelTowerInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 133, OnS0585_LevelTowerActivityInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 134, OnS0586_QueryLevelTowerRankingList, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 128, OnS0580_QueryLevelTowerInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 133, OnS0585_LevelTowerActivityInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 134, OnS0586_QueryLevelTowerRankingList);
        towerRankList.Clear();
        myRank = 0;
        myScore = 0;
    }

    public void Send_QueryTowerInfo()
    {
        Launch.session.Send(make_C0580_QueryLevelTowerInfo.Make());
    }

    public void Send_QueryEndlessRankingList()
    {
        Launch.session.Send(make_C0586_QueryLevelTowerRankingList.Make());
    }

    void OnS0580_QueryLevelTowerInfo(NetworkPacket _msg)
    {
        c2g.S_QueryLevelTowerInfo.data data = _msg.GetPacketData<c2g.S_QueryLevelTowerInfo.data>();
        progressInfo = new TowerLevelInfo(data.info);
    }

    /// <summary>
    /// Rank rewards come in brackets (minRank to maxRank).
    /// </summary>
    void OnS0585_LevelTowerActivityInfo(NetworkPacket _msg)
    {
        c2g.S_LevelTowerActivityInfo.data data = _msg.GetPacketData<c2g.S_LevelTowerActivityInfo.data>();
        towerInfo = data.info;
        layerRewards.Clear();
        foreach (core.LTReward.data reward in data.rewards)
        {
            TowerLayerReward layer = new TowerLayerReward();
            layer.layer = reward.layer;
            layer.reward = RefReward.GetRewardList(reward.itemList);
            layerRewards.Add(layer);
        }
        towerRewards.Clear();
        foreach (core.FGActivityAward.data award in data.rankRewards)
        {
            RankRewardInfo info = new RankRewardInfo();
            info.SetData(award.itemList, award.minRank, award.maxRank);
            towerRewards.Add(info);
        }
        towerRewards.Sort(RankRewardInfo.SortDivinationReward);
    }

    void OnS0586_QueryLevelTowerRankingList(NetworkPacket _msg)
    {
        c2g.S_QueryLevelTowerRankingList.data data = _msg.GetPacketData<c2g.S_QueryLevelTowerRankingList.data>();
        towerRankList.Clear();
        foreach (core.PlayerRankInfo.data rank in data.ranks)
        {
            ArenaOpponentInfo info = new ArenaOpponentInfo();
            info.SetData(rank);
            towerRankList.Add(info);
        }
        myRank = data.myRank;
        myScore = data.myScore;
    }
}

/// <summary>
/// The rewards for clearing one floor of the event tower.
/// </summary>
public class TowerLayerReward
{
    public int layer;
    public List<RewardStruct> reward = new List<RewardStruct>();
}

/// <summary>
/// The player's progress in the event tower; the tower is cleared when the next floor has no
/// row in RefLevelTower.
/// </summary>
public class TowerLevelInfo
{
    public core.EndlessLevelInfo.data data;
    public List<int> buffIds = new List<int>();
    public bool IsReachLastLevel;

    public TowerLevelInfo(core.EndlessLevelInfo.data _data)
    {
        data = _data;
        buffIds.AddRange(_data.buffIds);
        IsReachLastLevel = RefLevelTower.GetRef(_data.currentLevel + 1) == null;
    }
}
