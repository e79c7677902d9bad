/*
 * Tracks one scene's star total and the state of each star-threshold reward box. The constructor
 * builds one RewardInfo per LevelPrizeStar entry. RereshState sums evaluate from LevelMgr's
 * progress and opens the boxes whose threshold is met, and RefreshReward marks the boxes the
 * server reports as received.
 */
using System.Collections.Generic;
using core;

public class SceneRewardInfo
{
    public class RewardInfo
    {
        public int sceneID;
        public int rewardIndex;
        public int star;
        public int rewardID;
        public RewardState rewardState;

        public RewardInfo(int _sceneID, int _index, int _starNum, int _rewardID)
        {
            sceneID = _sceneID;
            rewardIndex = _index;
            star = _starNum;
            rewardID = _rewardID;
        }

        public void GetReward()
        {
            rewardState = RewardState.NotExist;
        }
    }

    /// <summary>
    /// New entries start at NotReach, the enum's zero value. NotOpen means the threshold is reached
    /// but the box is not yet received, and NotExist means the server reported it as received.
    /// </summary>
    public enum RewardState
    {
        NotReach,
        NotOpen,
        NotExist,
    }

    public List<RewardInfo> starReward;
    public int starAmount;
    public RefScene scene;

    public SceneRewardInfo(RefScene _scene)
    {
        scene = _scene;
        starReward = new List<RewardInfo>(new RewardInfo[_scene.LevelPrizeStar.Count]);
        for (int i = 0; i < starReward.Count; ++i)
        {
            // Pairs LevelPrizeStar[i] with LevelPrize[i], so LevelPrize must be at least as long.
            starReward[i] = new RewardInfo(scene.SceneID, i, scene.LevelPrizeStar[i], scene.LevelPrize[i]);
        }

    }

    public void RefreshReward(core.TripleStarAwardInfo.data _reward)
    {
        for (int i = 0; i < starReward.Count; ++i)
        {
            // Matches by star threshold, so every box with that threshold gets marked.
            if (starReward[i].star == _reward.star)
            {
                starReward[i].GetReward();
            }
        }
    }

    public void RereshState()
    {
        starAmount = 0;
        for (int i = 0; i < scene.NormalLevelList.Count; ++i)
        {
            LevelProgressInfo _levelProgress = Singleton<LevelMgr>.Instance.GetLevelProgress(scene.NormalLevelList[i]);
            // Only levels whose LevelType is not NORMAL add their evaluate, and a level with no
            // progress adds nothing.
            starAmount += (_levelProgress != null && _levelProgress.refData.LevelType != LevelType.NORMAL) ? _levelProgress.evaluate : 0;
        }

        for (int i = 0; i < scene.DifficultLevelList.Count; ++i)
        {
            LevelProgressInfo _levelProgress = Singleton<LevelMgr>.Instance.GetLevelProgress(scene.DifficultLevelList[i]);
            starAmount += (_levelProgress != null && _levelProgress.refData.LevelType != LevelType.NORMAL) ? _levelProgress.evaluate : 0;
        }

        // States only move forward: a met threshold opens the box, NotExist is never overwritten,
        // and nothing returns to NotReach. With thresholds 10 and 20 and 15 stars, only the first
        // box opens.
        for (int i = 0; i < starReward.Count; ++i)
        {
            if (starAmount >= starReward[i].star && starReward[i].rewardState != RewardState.NotExist)
            {
                starReward[i].rewardState = RewardState.NotOpen;
            }
        }
    }

    /// <summary>
    /// Returns true when any box is reached but not yet received.
    /// </summary>
    public bool IsExistNotOpenBox()
    {
        for (int i = 0; i < starReward.Count; ++i)
        {
            if (starReward[i].rewardState == RewardState.NotOpen)
            {
                return true;
            }
        }
        return false;
    }
}
