/*
 * Plays storyline dialogues tied to a level's combat events and remembers the highest story id
 * shown. Init indexes the reference storyline entries by level id and trigger type, and it
 * subscribes to the begin-combat, meet-boss and end-combat messages. Each message looks up its
 * level's entry for that trigger, and only shows it if its id is above lastStoryID, so a story
 * plays once and older ones are skipped. SetStoryData seeds lastStoryID and starts an update
 * listener, and that listener saves a new value to client settings once no dungeon is running.
 */
using core;

public class StorylineMgr : Singleton<StorylineMgr>
{
    public int lastStoryID; //最后完成的故事
    /// <summary>
    /// Last value saved or loaded; GuideListener compares it with lastStoryID to decide whether to
    /// save.
    /// </summary>
    private int listenLastStory;

    public class StoryData
    {
        public System.Collections.Generic.Dictionary<WinMsgType, RefStorylineData> levelStory
            = new System.Collections.Generic.Dictionary<WinMsgType, RefStorylineData>();

        public StoryData()
        {

        }

        public void AddStoryData(WinMsgType _type, RefStorylineData _data)
        {
            // One entry per trigger type; a later entry for the same level and trigger replaces
            // the earlier one.
            levelStory[_type] = _data;
        }
    }

    private System.Collections.Generic.Dictionary<int, StoryData> levelStoryList =
        new System.Collections.Generic.Dictionary<int, StoryData>(); //关卡对应的故事列表
    
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        WinMsg.RegisterMsg(WinMsgType.BeginCombat, OnBeginCombat);
        WinMsg.RegisterMsg(WinMsgType.MeetBoss, OnMeetBoss);
        WinMsg.RegisterMsg(WinMsgType.EndCombat, OnEndCombat);

        //加载数据.
        levelStoryList.Clear();
        foreach (RefStorylineData data in Singleton<RefDataMgr>.Instance.storyline.Values)
        {
            StoryData list = null;
            if (levelStoryList.TryGetValue(data.LevelID, out list) == false)
            {
                list = new StoryData();
                levelStoryList.Add(data.LevelID, list);
            }

            list.AddStoryData(data.TriggerCondition, data);
        }
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void Clear()
    {
        WinMsg.UnregisterMsg(WinMsgType.BeginCombat, OnBeginCombat);
        WinMsg.UnregisterMsg(WinMsgType.MeetBoss, OnMeetBoss);
        WinMsg.UnregisterMsg(WinMsgType.EndCombat, OnEndCombat);
    }

    void GuideListener()
    {
        // Saving waits while a dungeon is still running, so progress is sent only once the dungeon
        // ends or none is open.
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
            return;
        
        if(listenLastStory != lastStoryID)
        {
            SaveStoryData();
            listenLastStory = lastStoryID;
        }
    }

    public void SetStoryData(int _id)
    {
        lastStoryID = _id;
        // Setting both values equal keeps the value just loaded from being sent back as a change.
        listenLastStory = lastStoryID;

        // GuideListener then runs on every window-manager update.
        EventDelegate.Add(WindowManager.Instance.onUpdate, GuideListener);
    }

    void SaveStoryData()
    {
        Singleton<GameSettingMgr>.Instance.SendUpdateClientData(GameSettingMgr.eGameSetting.eGS_storyData, lastStoryID.ToString());
    }

    /// <summary>
    /// 战斗开始
    /// </summary>
    void OnBeginCombat(object[] _objs)
    {
        // The first message argument must be an int level id, or the cast throws.
        int levelId = (int)_objs[0];
        StoryData levelData = null;
        levelStoryList.TryGetValue(levelId, out levelData);
        if (levelData != null && levelData.levelStory.ContainsKey(WinMsgType.BeginCombat))
        {  
            BeginStroylineDialogue(levelData.levelStory[WinMsgType.BeginCombat], null);
        }
    }

    /// <summary>
    /// 遇到关卡boss
    /// </summary>
    void OnMeetBoss(object[] _objs)
    {
        int levelId = (int)_objs[0];
        StoryData levelData = null;
        levelStoryList.TryGetValue(levelId, out levelData);
        if (levelData != null && levelData.levelStory.ContainsKey(WinMsgType.MeetBoss))
        {
            BeginStroylineDialogue(levelData.levelStory[WinMsgType.MeetBoss], null);
        }
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    void OnEndCombat(object[] _objs)
    {
        int levelId = (int)_objs[0];
        // The second argument may be null, and is checked before it is invoked.
        EventDelegate.Callback callback = (EventDelegate.Callback)_objs[1];
        StoryData levelData = null;
        levelStoryList.TryGetValue(levelId, out levelData);
        if (levelData != null && levelData.levelStory.ContainsKey(WinMsgType.EndCombat))
        {
            BeginStroylineDialogue(levelData.levelStory[WinMsgType.EndCombat], callback);
        }
        else
        {
            // With no end-of-combat story, the callback runs at once so the combat end flow still
            // continues.
            if (callback != null)
                callback.Invoke();
        }
    }
    //弹剧情
    private void BeginStroylineDialogue(RefStorylineData _data, EventDelegate.Callback _call)
    {
        // For example, with lastStoryID 12, story 10 is skipped and the callback runs at once,
        // while story 15 sets lastStoryID to 15 and opens the dialogue with the callback.
        if (lastStoryID >= _data.ID)
        {
            if (_call != null)
                _call.Invoke();
            return;
        }

        // Set before the dialogue opens, so the same story triggered again meanwhile is skipped.
        lastStoryID = _data.ID;

        UnityEngine.Debug.LogWarning(string.Format("完成关卡{0}剧情对话{1}.", _data.LevelID, _data.ID));

        BaseWindowWrapper<DialogueGuideWindow>.instance.BeginStroylineDialogue(_data, _call);
    }
}
