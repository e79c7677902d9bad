/*
 * Wraps one server achievement record together with its reference definition and derives the
 * display state, the tier index, the claimable prize, and the progress, description and title
 * texts for that tier. Refresh is the entry point: it resets index, prizeSid and indexState,
 * chooses them from the pending prize records held by AchivementMgr and from the server record,
 * then runs RefreshProcess, RefreshDescription and RefreshTitle, which all read the chosen index.
 * refData and data must both be set before Refresh runs. CheckShowCondition and CheckHasPrize read
 * that state afterwards to filter entries and count claimable ones.
 */
using core;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成就 数据， 封装 core.AchieveInfo.data
/// </summary>
public class AchievementInfo
{
    /// <summary>
    /// 显示单元的状态， 优先级 Reach > Recieved > UnReach
    /// </summary>
    public TaskStateType indexState = TaskStateType.UnReach;

    /// <summary>
    /// 从服务器同步的数据
    /// </summary>
    public core.AchieveInfo.data data;

    /// <summary>
    /// Static definition whose per-tier lists (argument lists, Process, PrizeIDList,
    /// ConditionPreLevelId, ConditionList) are all indexed by index.
    /// </summary>
    public RefAchievement refData;

    /// <summary>
    /// 当前达成的序号， 如 日返利， 有7个档次， index = 1表示 第档状态
    /// </summary>
    public int index;

    /// <summary>
    /// Server id of a pending prize record in AchivementMgr.achievePrizes that this entry can
    /// claim; 0 means none was found.
    /// </summary>
    public long prizeSid;
    /// <summary>
    /// Prize definition id for the current tier: taken from the pending record when prizeSid
    /// resolves to one, otherwise from refData.PrizeIDList[index], or 0 when that list has no entry
    /// for index.
    /// </summary>
    public int prizeId;

    /// <summary>
    /// 当前index的完成度字符描述
    /// </summary>
    public string processInfo = string.Empty;

    /// <summary>
    /// 当前index的 描述文本， 包含具体的数据内容
    /// </summary>
    public string description = string.Empty;

    public string title = string.Empty;

    //free等级竞技场成就页面中的挑战次数描述
    public string challengeTimes;

    /// <summary>
    /// 刷新当前index的Description描述内容
    /// </summary>
    private void RefreshDescription()
    {
        // Each argument list adds a format argument only when it has an entry for index, so
        // positions shift when an earlier list is short: with FirstArgsList empty and
        // SecondArgsList filled, the second-list value becomes {0}.
        description = string.Empty;
        List<string> args = new List<string>();
        if (index < refData.FirstArgsList.Count)
        {
            int value = refData.FirstArgsList[index];
            string info = value.ToString();
            args.Add(info);
        }
        if (index < refData.SecondArgsList.Count)
        {
            int value = refData.SecondArgsList[index];
            string info = value.ToString();
            // Hero quality achievements render the second argument as quality text rather than the
            // raw number.
            if (refData.AchieveName == Achievement.QualityUpHero)
            {
                info = GeneralDefine.GetQualityString(value);            
            }

            // For the level-completion achievements the second argument is a level id and is
            // replaced by the level name; if the level is not found, the error is logged and the
            // numeric text is kept.
            if (refData.AchieveName == Achievement.CompleteNormalLevel
                || refData.AchieveName == Achievement.CompleteEliteLevel
                || refData.AchieveName == Achievement.CompleteRune
                || refData.AchieveName == Achievement.CompleteHero)
            {
                var level = RefLevel.GetRefLevel(value);
                if (level == null)
                {
                    Debug.LogError("RefreshDescription not exist level:" + value);
                }
                else
                {
                    info = level.GetName();
                }
            }
            args.Add(info);
        }

        if (index < refData.ThreeArgsList.Count)
        {
            int value = refData.ThreeArgsList[index];
            string info = value.ToString();

            // For the same achievements the third argument is a scene id, replaced by that scene's
            // section text.
            if (refData.AchieveName == Achievement.CompleteNormalLevel
                || refData.AchieveName == Achievement.CompleteEliteLevel
                || refData.AchieveName == Achievement.CompleteRune
                || refData.AchieveName == Achievement.CompleteHero)
            {
                var level = RefScene.GetScene(value);
                if (level == null)
                {
                    Debug.LogError("RefreshDescription not exist level:" + value);
                }
                else
                {
                    info = level.GetSection();
                }
            }
            args.Add(info);
        }

        try
        {
            // string.Format throws when the template refers to more arguments than were collected
            // or is malformed; the catch logs the template and leaves description as the empty
            // string set above.
            description = string.Format(refData.GetDescription(), args.ToArray());
        }
        catch
        {
            Debug.LogError("description : " + refData.GetDescription());
        }
         
    }

    /// <summary>
    /// 刷新当前index的Title描述内容
    /// </summary>
    private void RefreshTitle()
    {
        title = refData.GetTitle();
    }   

    /// <summary>
    /// 刷新当前index的完成度描述内容和奖励ID
    /// </summary>
    private void RefreshProcess()
    {
        // Both fields are reset before one of the two paths below fills them.
        prizeId = 0;
        processInfo = string.Empty;
        
        int completeCount = 0;

        // prizeSid ！= 0 表示有奖励， 此时 完成度为refData.process[index]
        if (this.prizeSid != 0)
        {
            core.AchievementPrize.data prizeData = null;
            // With a pending prize, the shown count is the smaller of the tier target and the
            // record's completeCount: target 10 and record count 12 gives "10/10". With no target
            // entry, both sides use the record count. The early return skips the reference prize
            // list.
            if (Singleton<AchivementMgr>.Instance.achievePrizes.TryGetValue(this.prizeSid, out prizeData))
            {
                if (index < refData.Process.Count)
                {
                    completeCount = Mathf.Min(refData.Process[index], prizeData.completeCount);
                }
                else
                {
                    // 数据有误， 防止客户端挂
                    completeCount = prizeData.completeCount;
                    Debug.LogError("RefreshProcess process.count < index, achieveid:" + refData.ID);
                }
                this.prizeId = prizeData.prizeID;
                processInfo = string.Format("{0}/{1}", completeCount, index < refData.Process.Count ? refData.Process[index] : completeCount);
                return;
            }
        }

        // Reached when prizeSid is 0 or no longer resolves to a record in achievePrizes.
        if (index < refData.PrizeIDList.Count)
        {
            this.prizeId = refData.PrizeIDList[index];
        }
        else
        {
            this.prizeId = 0;
            Debug.LogError(string.Format("achieveID [{0}] RefreshProcess not find Prize , index:{1}", refData.ID, index));
        }
        
        // A default target of 1 applies when Process has no entry for this tier, so progress reads
        // "0/1" or "1/1".
        int totalCount = 1;
        if (index < refData.Process.Count)
        {
            totalCount = refData.Process[index];
        }
        
        // Clamping keeps the count at or below the target: target 5 and server count 7 shows
        // "5/5".
        completeCount = Mathf.Min(totalCount, data.completeCount);
        // StrongestKing shows a localized rate line instead of a count/target fraction;
        // challengeTimes is set only on this path, and only when FirstArgsList has at least two
        // entries.
        if (refData != null && refData.AchieveName == Achievement.StrongestKing)
        {
            processInfo = GameMessage.GetLang("TodayArenaRate", data.completeCount);
            if (refData.FirstArgsList.Count >= 2)
            {
                challengeTimes = GameMessage.GetLang("ChallengeTimes", data.extendArgument3,refData.SecondArgsList[index]);
            }

        }
        else
        {
            processInfo = string.Format("{0}/{1}", completeCount, totalCount);
        }    
    }

    /// <summary>
    /// 设置成就索引
    /// </summary>
    public void  Refresh()
    {
        // The reset keeps values from an earlier call from leaking; Single achievements always
        // stay at index 0.
        index = 0;
        prizeSid = 0;
        indexState = TaskStateType.UnReach;


        // 解析 index
        if (refData.AchieveType == AchieveType.Single)
        {
            // 尝试获取可以领取
            foreach (var item in Singleton<AchivementMgr>.Instance.achievePrizes.Values)
            {
                // Any pending prize record for this achievement marks it Reach; when several
                // match, the last one enumerated is kept.
                if (item.achieveId != this.data.achieveId)
                {
                    // 忽略
                    continue;
                }
                prizeSid = item.sId;
            }

            if (prizeSid != 0)
            {
                indexState = TaskStateType.Reach;
            }
            else
            {
                // With no pending prize, isCompleted == 1 means already received; otherwise the
                // state stays UnReach.
                if (data.isCompleted == 1)
                {
                    indexState = TaskStateType.Recieved;
                }
            }
        }
        else if (refData.AchieveType == AchieveType.Repeat)
        {
            // 设置 Reach 状态
            int minIndex = -1;
            foreach (var item in Singleton<AchivementMgr>.Instance.achievePrizes.Values)
            {
                if (item.achieveId != this.data.achieveId)
                {
                    // 忽略
                    continue;
                }

                // minIndex == -1 marks "nothing found yet", so the smallest achieveCount wins and
                // the lowest pending tier is offered first. With pending records of achieveCount 3
                // and 2, the record with count 2 is chosen and index becomes 1.
                if (minIndex == -1 || item.achieveCount < minIndex)
                {
                    prizeSid = item.sId;
                    minIndex = item.achieveCount;

                    index = minIndex - 1;
                    indexState = TaskStateType.Reach;
                }
            }

            // 没有可以领取的奖励
            if (prizeSid == 0)
            {
                // 设置 canReceived状态
                if (data.isCompleted == 0)
                {
                    // Still in progress: index = achieveCount points at the tier after those
                    // counted. Finished: index = achieveCount - 1 points at the last one. With
                    // achieveCount 3, that gives index 3 or 2.
                    indexState = TaskStateType.UnReach;
                    index = data.achieveCount;
                }
                else
                {
                    indexState = TaskStateType.Recieved;
                    index = data.achieveCount - 1;
                }
            }
        }

        // All three refreshes depend on the index and prizeSid chosen above, so they must run
        // last.
        RefreshProcess();
        RefreshDescription();
        RefreshTitle();
    }

    /// <summary>
    /// 是否满足显示条件
    /// </summary>
    public bool CheckShowCondition()
    {
        bool preMatched = true;
        int preLevelCount = refData.ConditionPreLevelId.Count;
        // The pre-level requirement applies only when the list has an entry for this tier; it is
        // met once LevelMgr returns progress for that level.
        if (preLevelCount > 0 && index < preLevelCount)
        {
            int preLevel = refData.ConditionPreLevelId[index];
            preMatched = Singleton<LevelMgr>.Instance.GetLevelProgress(preLevel) != null;
        }

        bool match = false;
        // With two or more entries, the team-level threshold is chosen per tier; with fewer, the
        // first entry applies to every tier.
        if (refData.ConditionList.Count >= 2)
        {
            match = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.ConditionList[index];
        }
        else
        {
            match = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.ConditionList[0];
        }

        return preMatched && match;
    }

    /// <summary>
    /// 是否满足奖励领取条件
    /// </summary>
    /// <returns></returns>
    public bool CheckHasPrize()
    {
        bool match = false;
        // Non-activity entries rely on the state computed by Refresh. Activity entries count as
        // claimable when any pending prize record carries this achievement id, whatever its tier.
        if (refData.TaskType != TaskType.ActivityTask)
        {
            match = indexState == TaskStateType.Reach;
        }
        else
        {
            // 七日活动暂时没有 可达成数量
            // 根据奖励记录判断是否可以领取奖励
            foreach (var item in Singleton<AchivementMgr>.Instance.achievePrizes.Values)
            {
                if (item.achieveId == this.data.achieveId)
                {
                    match = true;
                    break;
                }
            }
        }
        return match;
    }
}
