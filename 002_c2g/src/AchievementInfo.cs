/*
 * Holds one achievement's server record (data) and its reference row (refData), and turns them
 * into display state: the current tier index, any pending prize record, a progress string, a
 * formatted description and a title. Callers set data and refData, then call Refresh. Refresh
 * chooses the tier and state from the prize table in AchivementMgr, then runs RefreshProcess,
 * RefreshDescription and RefreshTitle, which all read index and prizeSid. CheckShowCondition and
 * CheckHasPrize read the index and indexState left by the last Refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementInfo
{
	public core.AchieveInfo.data data;
	public RefAchievement refData;
	public int index = 0;                           //主键是成就ID，成就目前有ID，但是阶级也有主键。客户端记录当前的阶级。
	public long prizeSid = 0;
	public int prizeId;
    public string challengeTimes;
    public TaskStateType indexState = TaskStateType.UnReach;  //任务达成状态显示
    public string processInfo = string.Empty;
	public string description = string.Empty;
	public string title = string.Empty;

	/// <summary>
	/// Builds up to three format arguments from the current tier's entries in the three argument
	/// lists. Quality achievements turn the second argument into a quality name, and level-type
	/// achievements turn it into a level name and the third into a scene section. A failed lookup
	/// logs an error and keeps the raw number.
	/// </summary>
	void RefreshDescription ()
	{
		description = string.Empty;
		List<string> args = new List<string> ();
		// An argument is added only when its list has an entry at index. If the first list is
		// short but the second is not, the second value becomes {0} in the template.
		if (index < refData.FirstArgsList.Count) {

            args.Add (refData.FirstArgsList[index] .ToString());

		}
		if (index < refData.SecondArgsList.Count) {
            int value = refData.SecondArgsList[index];
            string strValue = value.ToString();
            if (refData.AchieveName == Achievement.QualityUpHero)
            {
                strValue = GeneralDefine.GetQualityString( value );
            }
            else if (refData.AchieveName == Achievement.CompleteEliteLevel ||
                    refData.AchieveName == Achievement.CompleteNormalLevel ||
                     refData.AchieveName == Achievement.CompleteRune ||
                     refData.AchieveName == Achievement.CompleteHero)
            {
                RefLevel level = RefLevel.GetRefLevel(value);
                if (level == null)
                {
                    Debug.LogError("RefreshDescription not exist level:" + value);
                }
                else
                {
                    strValue = level.GetName();
                }
            }
            args.Add(strValue);
		}
		if (index < refData.ThreeArgsList.Count) {
            int value = refData.ThreeArgsList[index];
            string strValue = value.ToString();
            if (refData.AchieveName == Achievement.CompleteEliteLevel ||
                     refData.AchieveName == Achievement.CompleteNormalLevel ||
                     refData.AchieveName == Achievement.CompleteRune ||
                     refData.AchieveName == Achievement.CompleteHero)
            {
                RefScene level = RefScene.GetScene(value);
                if (level == null)
                {
                    Debug.LogError("RefreshDescription not exist level:" + value);
                }
                else
                {
                    strValue = level.GetSection();
                }
            }

            args.Add(strValue);
		}
        // string.Format throws when the template refers to more arguments than were collected. The
        // catch logs the template and leaves description empty.
        try
        {
             description = string.Format(refData.GetDescription(), args.ToArray());
        }
        catch
        {
            Debug.LogError("description : " + refData.GetDescription());
        }
	}

	void RefreshTitle ()
	{
		title = refData.GetTitle ();
	}

	/// <summary>
	/// Has two paths. When a pending prize record exists, the prize id comes from that record and
	/// the count is capped at the tier target. Otherwise the prize id comes from PrizeIDList and
	/// the count from data.completeCount. Example: target 10 and completeCount 13 gives "10/10".
	/// </summary>
	void RefreshProcess ()
	{
		prizeId = 0;
		processInfo = string.Empty;
		int processnum = 0;
		// If prizeSid is set but missing from the table, execution falls through to the
		// reference-data path below.
		if (prizeSid != 0) {
			core.AchievementPrize.data prize = null;
			if (PluginSingleton<AchivementMgr>.Instance.achievePrizes.TryGetValue (prizeSid, out prize)) {
				if (index < refData.Process.Count) {
                    processnum = Mathf.Min(refData.Process[index], prize.completeCount);
				} else {
                    processnum = prize.completeCount;
					Debug.LogError ("RefreshProcess process.count < index, achieveid:" + refData.ID);
				}
				prizeId = prize.prizeID;
				// With no Process entry for this tier, the completed count is shown as the target.
				processInfo = string.Format ("{0}/{1}", processnum, index < refData.Process.Count ? refData.Process[index] : processnum);
				return;
			}
		}
		if (index < refData.PrizeIDList.Count) {
			prizeId = refData.PrizeIDList [index];
		} else {
			prizeId = 0;
            Debug.LogError(string.Format("achieveID [{0}] RefreshProcess not find Prize , index:{1}" ,refData.ID,index));
		}

		// The target defaults to 1 when there is no Process entry for this tier, so such a tier
		// shows "0/1" or "1/1".
		int process = 1;
		if (index < refData.Process.Count) {
			process = refData.Process [index];
		}
        processnum = Mathf.Min(process, data.completeCount);

        // StrongestKing shows a localized rate text instead of a count. challengeTimes is assigned
        // only on this branch and otherwise keeps its earlier value.
        if (refData != null && refData.AchieveName == Achievement.StrongestKing)
        {
            processInfo = GameMessage.GetLang("TodayArenaRate" , data.completeCount);
            if (refData.FirstArgsList.Count >= 2)
            {
                challengeTimes=GameMessage.GetLang("ChallengeTimes", data.extendArgument3, refData.SecondArgsList[index]);
            }
        }
        else
        {
            processInfo = string.Format("{0}/{1}", processnum, process);
        }
	}

	/// <summary>
	/// Reset first so that an achievement type matching neither branch ends at tier 0, UnReach,
	/// with no prize.
	/// </summary>
	public void Refresh ()
	{
		index = 0;
		prizeSid = 0;
        indexState = TaskStateType.UnReach;
        
		if (refData.AchieveType == AchieveType.Single) {
			// The loop does not break, so if several prizes match this achievement, the last one
			// iterated supplies prizeSid.
			foreach (core.AchievementPrize.data item in PluginSingleton<AchivementMgr>.Instance.achievePrizes.Values) {
				if (item.achieveId != data.achieveId) {
					continue;
				} else {
					prizeSid = item.sId;
				}
			}
            if (prizeSid != 0)
            {
                indexState = TaskStateType.Reach;
            }
            else if (data.isCompleted == 1)
            {
                indexState = TaskStateType.Recieved;
            }
		} else if (refData.AchieveType == 0) {
			int achievecount = -1;
			foreach (core.AchievementPrize.data item in PluginSingleton<AchivementMgr>.Instance.achievePrizes.Values) {
				if (item.achieveId != data.achieveId) {
					continue;
				} else if (achievecount == -1 || item.achieveCount < achievecount) {
					prizeSid = item.sId;
					achievecount = item.achieveCount;
					index = achievecount - 1;
                    indexState = TaskStateType.Reach;
				}
			}
			if (prizeSid == 0) {
				if (data.isCompleted == 0)
                {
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

		// RefreshProcess must run after index and prizeSid are final, because it reads both.
		RefreshProcess ();
		RefreshDescription ();
		RefreshTitle ();
	}

	/// <summary>
	/// Passes when the current tier's pre-level has a progress record and the team level meets the
	/// level requirement. ConditionList must have at least one entry.
	/// </summary>
	public bool CheckShowCondition ()
	{
		bool preLevelClear = true;
		int precount = refData.ConditionPreLevelId.Count;
		// A tier with no pre-level entry skips that check.
		if (precount > 0 && index < precount) {
			int preLevelId = refData.ConditionPreLevelId [index];
			preLevelClear = (Singleton<LevelMgr>.Instance.GetLevelProgress (preLevelId) != null);
		}

		bool haslevel = false;
		// Two or more entries are read per tier. A single entry applies to every tier.
		if (refData.ConditionList.Count >= 2) {
			haslevel = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.ConditionList [index];
		} else {
			haslevel = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.ConditionList [0];
		}

		return preLevelClear && haslevel;
	}

	/// <summary>
	/// Non-activity tasks rely on indexState from Refresh. Activity tasks scan the prize table for
	/// any record with this achievement id.
	/// </summary>
	public bool CheckHasPrize ()
	{
		bool retvalue = false;
		if (refData.TaskType != TaskType.ActivityTask) {
			retvalue = indexState == TaskStateType.Reach;
		} else {
			foreach (var item in PluginSingleton<AchivementMgr>.Instance.achievePrizes) {
				if (item.Value.achieveId == data.achieveId) {
					retvalue = true;
					break;
				}
			}
		}
		return retvalue;
	}

}
