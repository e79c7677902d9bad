// Daily tasks: the main window's task button opens MissionAndAchieveWindow on its daily tab,
// which asks for the task list (C0246); a reached task's claim button sends C0248 with its id and
// the server's reply and update mark it taken; a task not reached shows its progress and a go
// button. Achievements: the achievement tab shows an achievement with a prize waiting (the
// prize list of the login, C024b) and its claim button sends C024c with the prize's id; with two
// waiting, the claim-all button claims both (C024d).
// Share through Facebook: the share task's go button asks the platform SDK for the share
// dialog; the SDK's report of the post shared is sent on (C1300) and the server's task update
// makes the task claimable.
using UnityEngine;
using Xunit;

public class TaskTests
{
	// Logs in with task 101 done (3 of 3), task 102 begun (1 of 2), and a prize of achievement 2001
	// waiting, and opens the tasks window.
	static void OpenTasks(int uid, params core.AchievementPrize.data[] more)
	{
		Job.Script(uid);
		c2g.S_LoadTaskList.data tasks = new c2g.S_LoadTaskList.data();
		tasks.taskList.Add(new core.TaskInfo.data { taskId = 101, completeCount = 3 });
		tasks.taskList.Add(new core.TaskInfo.data { taskId = 102, completeCount = 1 });
		c2g.S_LoadAchievePrizeList.data prizes = new c2g.S_LoadAchievePrizeList.data();
		prizes.achievePrizeList.Add(new core.AchievementPrize.data { sId = 77, achieveId = 2001, prizeID = 72001, completeCount = 5 });
		prizes.achievePrizeList.AddRange(more);
		Job.Game.On(0x02, 0x46, (0x02, 0x46, tasks)).On(0x02, 0x4b, (0x02, 0x4b, prizes));
		Social.EnterCity();
		Job.Click("MainWindow/Tge_Function/PanelVertical/Function/Btn_Task");
		Assert.True(Job.Until(() => Job.Open<MissionAndAchieveWindow>()), "the tasks window did not open");
		Social.Frames();
	}

	[Fact]
	public void ReachedTaskIsClaimed()
	{
		OpenTasks(501);
		string rows = "MissionAndAchieveWindow/Container_Daily/UISv_DailyTask/Panel/UIGrid/";
		Assert.Equal("1/2", Job.Text(rows + "1_0000000002/Prefab_Mission/Lbl_Now"));
		Assert.Equal("Clear 3 story levels", Job.Text(rows + "0_0000000001/Prefab_Mission/Lbl_Content"));
		Assert.NotNull(Job.Widget(rows + "1_0000000002/Prefab_Mission/Btn_Go"));
		Assert.Equal("1", Job.Text("MissionAndAchieveWindow/Tge_Daily/Lbl_TimeTip"));

		c2g.S_UpdateTaskInfo.data taken = new c2g.S_UpdateTaskInfo.data { success = true, taskInfo = new core.TaskInfo.data { taskId = 101, completeCount = 3, isCompleted = 1 } };
		Job.Game.On(0x02, 0x48, (0x02, 0x48, new c2g.S_PickUpTaskPrize.data { success = true, taskId = 101 }), (0x02, 0x47, taken));
		Job.Click(rows + "0_0000000001/Prefab_Mission/Btn_Get");
		Assert.True(Job.Until(() => Singleton<TaskMgr>.Instance.tasks[101].GetState() == TaskStateType.Recieved), "the claim was not answered");
		Assert.Equal(101, Job.Game.Got<c2g.C_PickUpTaskPrize.data>(0x02, 0x48).taskID);
		Assert.Equal(0, Singleton<TaskMgr>.Instance.GetReachCnt());
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the prize was not shown");
		Assert.Equal("1000", Job.Text("GetRewardWindow/AttachmentExample/CurrencyGrid/3500000/Lbl_Num"));
		Assert.Equal("Potion", Job.Text("GetRewardWindow/AttachmentExample/ItemGrid/20001901/Lbl_Name"));
		Social.CloseRewards();
	}

	[Fact]
	public void AchievementPrizeIsClaimed()
	{
		OpenTasks(511);
		Job.Click("MissionAndAchieveWindow/Tge_Achieve");
		string row = "MissionAndAchieveWindow/Container_Achieve/UISv_Achieve/Panel/UIGrid/0_0000002001/Prefab_Achieve/";
		Assert.Equal("Hero", Job.Text(row + "Lbl_Name"));
		Assert.Equal("Raise the team to level 5", Job.Text(row + "Lbl_Content"));

		c2g.S_UpdateAchieve.data done = new c2g.S_UpdateAchieve.data { achieveInfo = new core.AchieveInfo.data { achieveId = 2001, completeCount = 5, isCompleted = 1 } };
		Job.Game.On(0x02, 0x4c, (0x02, 0x4c, new c2g.S_PickUpAchievePrize.data { success = true, prizeSId = 77 }), (0x02, 0x4a, done));
		Job.Click(row + "Btn_Get");
		Assert.True(Job.Until(() => Singleton<AchivementMgr>.Instance.achieves[2001].indexState == TaskStateType.Recieved), "the claim was not answered");
		Assert.Equal(77, Job.Game.Got<c2g.C_PickUpAchievePrize.data>(0x02, 0x4c).prizeSid);
		Assert.Empty(Singleton<AchivementMgr>.Instance.achievePrizes);
		Social.CloseRewards();
	}

	// With two achievements' prizes waiting, the claim-all button claims both (C024d): the popup
	// shows their rewards, the reloaded prize list leaves none waiting.
	[Fact]
	public void EveryAchievementPrizeIsClaimedAtOnce()
	{
		OpenTasks(512, new core.AchievementPrize.data { sId = 99, achieveId = 2002, prizeID = 1903, completeCount = 3 });
		Job.Click("MissionAndAchieveWindow/Tge_Achieve");
		Assert.Equal("2", Job.Text("MissionAndAchieveWindow/Tge_Achieve/Lbl_TimeTip"));

		c2g.S_PickUpAllAchievePrize.data all = new c2g.S_PickUpAllAchievePrize.data { success = true };
		all.prizeSIds.AddRange(new long[] { 77, 99 });
		Job.Game.On(0x02, 0x4d, (0x02, 0x4d, all), (0x02, 0x4b, new c2g.S_LoadAchievePrizeList.data()));
		Job.Click("MissionAndAchieveWindow/Container_Achieve/Btn_AllGet");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the rewards were not shown");
		Assert.True(Job.Game.Asked(0x02, 0x4d));
		Assert.Equal("2100", Job.Text("GetRewardWindow/AttachmentExample/CurrencyGrid/3500000/Lbl_Num"));
		Assert.Equal("2", Job.Text("GetRewardWindow/AttachmentExample/ItemGrid/20001901/Lbl_Num"));
		Assert.True(Job.Until(() => Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement) == 0), "prizes are still waiting");
		Assert.Null(GameObject.Find("UI Root/MissionAndAchieveWindow/Tge_Achieve/Lbl_TimeTip"));
		Social.CloseRewards();
	}

	[Fact]
	public void ShareTaskSharesThroughTheSdk()
	{
		OpenTasks(491);
		string row = "MissionAndAchieveWindow/Container_Daily/UISv_DailyTask/Panel/UIGrid/";
		c2g.S_UpdateTaskInfo.data shared = new c2g.S_UpdateTaskInfo.data { success = true, taskInfo = new core.TaskInfo.data { taskId = 103, completeCount = 1 } };
		Job.Game.On(0x13, 0x00, (0x13, 0x00, null), (0x02, 0x47, shared));
		Job.Click(row + "1_0000000003/Prefab_Mission/Btn_Go");
		Assert.True(Job.Until(() => Singleton<TaskMgr>.Instance.tasks[103].GetState() == TaskStateType.Reach), "the share was not reported");
		Assert.True(Job.Game.Asked(0x13, 0x00));
		Assert.True(Job.Until(() => UnityEngine.GameObject.Find("UI Root/" + row + "0_0000000003/Prefab_Mission/Btn_Get") != null), "the share task is not claimable");
	}
}
