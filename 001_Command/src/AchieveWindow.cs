/*
 * Window that lists the achievements of one task type and keeps the list in step with server
 * messages. OpenWindow stores the task type before opening, and OnOpen clears the cached rows and
 * rebuilds them for that type. The four network handlers are registered when the window is about
 * to open and removed when it is about to close, so they only run while it is up. List loads
 * trigger full rebuilds, and single updates refresh one row if it belongs to the shown type. A
 * successful prize pickup opens the reward window and defers the rebuild to that window's close.
 */
using System.Collections.Generic;
using c2g;
using UnityEngine;
using RenreVio;
using core;

public class AchieveWindow : BaseWindowWrapper<AchieveWindow>
{
    private UIPanel achievePanel;
    private AchieveWinProxy achieveWinProxy;
    /// <summary>
    /// Task type shown, Competitive until OpenWindow sets another one. OnOpen and every handler
    /// read it.
    /// </summary>
    private TaskType taskType = TaskType.Competitive;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        UIButtonEx closeButton = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        EventDelegate.Add(closeButton.onClick, DoClose);
        achieveWinProxy = new AchieveWinProxy(uiPrefab);

        achievePanel = uiPrefab.GetChildControl<UIPanel>("Container_Achieve/UISv_Achieve/Panel");
        subUIPanels.Add(achievePanel);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The cache is cleared before the rebuild, so no row from an earlier task type survives a
        // reopen.
        achieveWinProxy.ClearCache();
        achieveWinProxy.Refresh(taskType);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 76, OnS024c_PickUpAchievePrize);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 76, OnS024c_PickUpAchievePrize);
    }

    public void OpenWindow(TaskType _taskType)
    {
        // Must be set before DoOpen, because OnOpen rebuilds the list from this value.
        taskType = _taskType;
        DoOpen();
    }

    void OnS0249_LoadAchieveList(NetworkPacket _msg)
    {
        achieveWinProxy.Refresh(taskType);
    }

    void OnS024a_UpdateAchieve(NetworkPacket _msg)
    {
        c2g.S_UpdateAchieve.data data = _msg.GetPacketData<c2g.S_UpdateAchieve.data>();
        AchievementInfo outAchieveInfo;
        // Updates for unknown achievements, or for achievements of another task type, are ignored.
        if(Singleton<AchivementMgr>.Instance.achieves.TryGetValue(data.achieveInfo.achieveId, out outAchieveInfo)
            && outAchieveInfo.refData.TaskType == taskType)
        {
            achieveWinProxy.Refresh(data.achieveInfo.achieveId);
        }
    }

    void OnS024b_LoadAchievePrizeList(NetworkPacket _msg)
    {
        achieveWinProxy.Refresh(taskType);
    }
        
    void OnS024c_PickUpAchievePrize(NetworkPacket _msg)
    {
        c2g.S_PickUpAchievePrize.data data = _msg.GetPacketData<c2g.S_PickUpAchievePrize.data>();
        // The pickup goes ahead only if it succeeded, the prize sid is still stored, the
        // achievement reference exists and it matches the shown task type. Each failed check
        // returns without any change.
        if (!data.success)
        {
            return;
        }

        core.AchievementPrize.data achievement;
        if (!Singleton<AchivementMgr>.Instance.achievePrizes.TryGetValue(data.prizeSId, out achievement))
        {
            return;
        }

        RefAchievement refAchieve = RefAchievement.GetRef(achievement.achieveId);
        if (refAchieve == null)
        {
            return;
        }
        if (refAchieve.TaskType != taskType)
        {
            return;
        }

        GetRewardWindow.Open();
        GetRewardWindow.instance.SetData(achievement.prizeID);
        // Set replaces any earlier close callback. Because AchieveWinProxy skips refreshes while
        // this window is open, the list is rebuilt only when it closes.
        EventDelegate.Set(GetRewardWindow.instance.OnCloseCallBack, () =>
        {
            achieveWinProxy.Refresh(taskType);
        });
        // The stored prize entry is removed after it has been handed to the reward window, so a
        // second message with the same sid stops at the lookup above.
        Singleton<AchivementMgr>.Instance.achievePrizes.Remove(data.prizeSId);
    }


}
