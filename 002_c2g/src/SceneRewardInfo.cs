/*
 * Tracks a scene's star-count reward boxes. The constructor builds one RewardInfo per
 * LevelPrizeStar entry, pairing each star threshold with the prize at the same index. RereshState
 * totals stars from the scene's level progress and opens boxes whose threshold is reached, and
 * RefreshReward marks boxes claimed from server data. A box goes from NotReach to NotOpen when
 * reachable and to NotExist once claimed, and IsExistNotOpenBox reports whether any box is
 * waiting.
 */
using System.Collections.Generic;

/// <summary>
/// 几个宝箱
/// </summary>
public class SceneRewardInfo
    {
        public RefScene scene;
        public List<RewardInfo> starReward;
        public int starAmount;

        public enum RewardState
        {
            NotReach,
            NotOpen,
            NotExist,
        }

        public class RewardInfo
        {
            public int sceneID;
            public int rewardIndex;
            public int star;
            public int rewardID;
            public RewardState rewardState = RewardState.NotReach;

            public RewardInfo(int _sceneID, int _index, int _starNum, int _rewardID)
            {
                sceneID = _sceneID;
                rewardIndex = _index;
                star = _starNum;
                this.rewardID = _rewardID;
            }

            public void GetReward()
            {
                rewardState = RewardState.NotExist;
            }
        }

        public SceneRewardInfo(RefScene _scene)
        {
            scene = _scene;
            // The list is pre-sized with nulls and filled by index, so LevelPrize must have at
            // least as many entries as LevelPrizeStar.
            starReward = new List<RewardInfo>(new RewardInfo[_scene.LevelPrizeStar.Count]);
            for (int i = 0; i < starReward.Count; i++)
            {
                starReward[i] = new RewardInfo(scene.SceneID, i, scene.LevelPrizeStar[i], scene.LevelPrize[i]);
            }
        }

        public void RefreshReward(core.TripleStarAwardInfo.data _reward)
        {
            for (int i = 0; i < starReward.Count; i++)
            {
                // Matches by star threshold, not by index, so every box sharing that threshold is
                // marked claimed.
                if (starReward[i].star == _reward.star)
                {
                    starReward[i].GetReward();
                }
            }
        }

        public void RereshState()
        {
            starAmount = 0;
            for (int i = 0; i < scene.NormalLevelList.Count; i++)
            {
                LevelProgressInfo progressInfo = Singleton<LevelMgr>.Instance.GetLevelProgress(scene.NormalLevelList[i]);
                // Only levels whose LevelType is not NORMAL count, and a level with no progress
                // adds 0. Example: counted levels with evaluate 3 and 2 give 5.
                starAmount += (progressInfo != null && progressInfo.refData.LevelType != LevelType.NORMAL) ? progressInfo.evaluate : 0;
            }
            for (int i = 0; i < scene.DifficultLevelList.Count; i++)
            {
                LevelProgressInfo progressInfo = Singleton<LevelMgr>.Instance.GetLevelProgress(scene.DifficultLevelList[i]);
                starAmount += (progressInfo != null && progressInfo.refData.LevelType != LevelType.NORMAL) ? progressInfo.evaluate : 0;
            }
            for (int i = 0; i < starReward.Count; i++)
            {
                // Claimed boxes stay NotExist, and nothing here moves a box back to NotReach, so a
                // lower star total does not close a box that was already opened.
                if (starAmount >= starReward[i].star && starReward[i].rewardState != SceneRewardInfo.RewardState.NotExist)
                {
                    starReward[i].rewardState = RewardState.NotOpen;
                }
            }
        }

        /// <summary>
        /// 从没领取的宝箱中，是否存在可以开启的
        /// </summary>
        /// <returns></returns>
        public bool IsExistNotOpenBox()
        {
            for (int i = 0; i < starReward.Count; i++)
            {
                if (starReward[i].rewardState == RewardState.NotOpen)
                {
                    return true;
                }
            }
            return false;
        }
    }
