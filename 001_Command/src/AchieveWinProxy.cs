/*
 * Builds and maintains the scrolling achievement list, with one cached AchieveUIGroup row per
 * achievement id. Rows are cloned from a hidden template into an alphabetically sorted table, and
 * each row's name sets its order. A full refresh hides every cached row and then refreshes the
 * achievements of one task type, so rows outside that type stay hidden. Each table reposition
 * broadcasts every row's claim button for the reminder bubbles. Both refresh paths do nothing
 * while the reward window is open.
 */
using System.Collections.Generic;
using UnityEngine;
using c2g;
using RenreVio;
using core;

public class AchieveWinProxy
{
    private UIScrollViewEx sv;
    private UITable achieveTable;
    private UIButtonEx allGet;
    private GameObject achieveTemp;

    public static string faceBooktype { get; set; }
    public static string faceBookLike { get; set; }
    public bool isEnFaceBookLike = false;
    public bool isEnFaceBookBind = false;
    /// <summary>
    /// Row cache keyed by achievement id. Rows are reused across refreshes and destroyed only by
    /// ClearCache.
    /// </summary>
    public Dictionary<int, AchieveUIGroup> cacheAchieveList = new Dictionary<int, AchieveUIGroup>();

    public AchieveWinProxy(GameObject _go)
    {
        achieveTable = _go.GetChildControl<UITable>("Container_Achieve/UISv_Achieve/Panel/UIGrid");
        sv = _go.GetChildControl<UIScrollViewEx>("Container_Achieve/UISv_Achieve/Panel");
        achieveTemp = _go.GetChildControl<Transform>("Container_Achieve/Prefab_AchieveTemp").gameObject;
        allGet = _go.GetChildControl<UIButtonEx>("Container_Achieve/Btn_AllGet");
        allGet.gameObject.SetActive(false);
        achieveTemp.SetActive(false);

        // Alphabetic sorting works together with the row names that AchieveUIGroup.SetData writes.
        achieveTable.sorting = UITable.Sorting.Alphabetic;
        achieveTable.onReposition = RefreshCallBack;
        
        EventDelegate.Set(allGet.onClick, OnClickAllGet);
    }

    public void OnClickAllGet()
    {
        Singleton<AchivementMgr>.Instance.C024d_PickUpAllAchievePrize();
    }

    void Refresh_AllGet()
    {
        // The claim-all button needs at least two reachable achievements. One reachable
        // achievement hides it, two or more show it.
        if (Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement) > 1)
        {
            allGet.gameObject.SetActive(true);
        }
        else
        {
            allGet.gameObject.SetActive(false);
        }
    }

    public void Refresh(int achieveID)
    {
        if (Singleton<VersionMgr>.Instance.enFaceBook)
            if (isEnFaceBookBind)
            {
                Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_2");
                MissionAndAchieveWindow.instance.SetFaceBookBind(false);
            }


        // Nothing is rebuilt while the reward window is open. AchieveWindow sets that window's
        // close callback to run a full refresh afterwards.
        if (GetRewardWindow.instance.hasOpen)
        {
            return;
        }

        AchievementInfo data;
        if (!Singleton<AchivementMgr>.Instance.achieves.TryGetValue(achieveID,out data))
        {
            Debug.LogError("AchieveWinProxy Refresh achieveID not exist: " + achieveID);
            return;
        }

        AchieveUIGroup group;
        if (!cacheAchieveList.TryGetValue(achieveID, out group))
        {
            GameObject go = NGUITools.AddChild(achieveTable.gameObject, achieveTemp);
            group = new AchieveUIGroup();
            group.InitGroup(go);
            // Passing false to ResetTween keeps the new row from starting in its disappear-tween
            // state.
            go.ResetTween(false);
            cacheAchieveList.Add(data.refData.ID, group);
        }
        // The row is shown before SetData, because SetData may hide it again for received or
        // condition-failed achievements.
        group.SetActive(true);
        group.SetData(data);
        //必须马上刷新,以便获取正确的Grid位置
        achieveTable.repositionNow = true;

        Refresh_AllGet();
    }

    //提醒气泡
    private void RefreshCallBack()
    {
        foreach (var item in cacheAchieveList)
        {
            // Sends each cached row's id and claim button, including the buttons of hidden rows.
            WinMsg.SendMsg(WinMsgType.FocusAchieve, new object[] { item.Key, item.Value.btn_Get.gameObject });
        }
    }

    public void Refresh(TaskType _taskType)
    {
        if (GetRewardWindow.instance.hasOpen)
        {
            return;
        }

        // All rows are hidden first. Achievements missing from this task type's list are never
        // re-shown.
        foreach (var item in cacheAchieveList.Values)
        {
            item.SetActive(false);
        }

        List<AchievementInfo> data = Singleton<AchivementMgr>.Instance.GetAchievements(_taskType);
        foreach (var item in data)
        {
            Refresh(item.refData.ID);
        }
        sv.ResetPosition();
    }

    public void ClearCache()
    {
        // Destroys each row's game object as well as its cache entry, so the next refresh clones
        // new rows.
        foreach(var item in cacheAchieveList.Values)
        {
            item.parent.Destroy();
        }
        cacheAchieveList.Clear();
    }
}
