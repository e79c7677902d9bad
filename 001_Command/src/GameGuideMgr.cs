/*
 * Runs a step-by-step tutorial made of guide steps grouped by BaseID. Init builds those groups
 * from the reference table and subscribes to UI, combat and protocol messages. SetGuideData then
 * applies the server-loaded state (current group, triggered groups, finished groups) and hooks
 * GuideListener to the window manager's update. Group conditions queue group IDs through
 * RecordTriggleGuide, and ChangeGuide makes one step current. The begin callbacks call BeginGuide
 * when that step's condition matches, and the end callbacks call EndCurrentGuide, which moves to
 * NextID and marks the group finished once the chain leaves it.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using RenreVio;
public class GameGuideMgr : Singleton<GameGuideMgr>
{
    // 引导数据：  Key  引导组 ： Value 引导信息
    private Dictionary<int,GuideGroup> guideList = new Dictionary<int, GuideGroup>();
    // NPC对话引导数据  Key ： NPC对话引导组ID， Value ： NPC对话数据
    private Dictionary<int,NpcGuideData> npcguideList = new Dictionary<int, NpcGuideData>();

    /// <summary>
    /// Becomes true only after OnLoadGuideData has applied the server data.
    /// </summary>
    public bool isRevGuideData = false; //标记是否有引导数据
    /// <summary>
    /// Step ID of the current step, with 0 meaning idle. RecordTriggleGuide and FinishGuideGroup
    /// only pick a new step from the queue while it is 0.
    /// </summary>
    private int curGuide = 0; //当前应该引导的ID
    /// <summary>
    /// BaseID of the current step, or 0. ReserveCard, NPC dialogue matching and the save request
    /// all read it.
    /// </summary>
    public int curGroup = 0; //当前的引导分组
    public bool inGuideGroup = false; //是否在引导组中
    /// <summary>
    /// While true, BeginGuide refuses to start another step; EndCurrentGuide clears it.
    /// </summary>
    public bool inGuideID = false; //是否在某个引导ID中
    public bool isFirstGuide = false; //是否是第一个引导
    /// <summary>
    /// Queue of triggered group IDs; whenever the manager is idle, the group at index 0 is the next
    /// one made current.
    /// </summary>
    public List<int> triggerList = new List<int>(); // 触发的引导集合
    /// <summary>
    /// Finished group IDs; AlreadyGuide checks this list, so a finished group is never queued or
    /// made current again.
    /// </summary>
    public List<int> finishList = new List<int>(); // 完成的引导分组

    /// <summary>
    /// Snapshot of curGroup and copies of both lists from the last save. GuideListener compares the
    /// group ID and the two list counts against them to decide whether to save again.
    /// </summary>
    private int listenGroup = 0;
    private List<int> listenTrigger = null;
    private List<int> listenFinish = null;
    /// <summary>
    /// NPC dialogue IDs already shown. readyList collects the IDs opened since the last update, and
    /// GuideListener moves them in, so a dialogue whose PreID was opened in the same frame only
    /// becomes eligible on the next update.
    /// </summary>
    private List<int> alreadyList = new List<int>();
    private List<int> readyList=new List<int>();
    /// <summary>
    /// Looked up afresh on every read, so it always follows curGuide.
    /// </summary>
    public RefGuide CurGuide
    {
        get
        {
            RefGuide guide = RefGuide.GetGuide(curGuide);
            return guide;
        }
    }
    public List<int> ReserveCard
    {
        get
        {
            GuideGroup group = null;
            guideList.TryGetValue(curGroup, out group);
            // Falls back to a new empty list when curGroup has no group (for example, when it is
            // 0), so callers never receive null.
            return group != null ? group.reserveCard : new List<int>();
        }
    }


    // 引导数据
    public class GuideData
    {
        public RefGuide guide;
        /// <summary>
        /// Holds the trigger payload (a window, GameObject, stage ID or protocol name); for Widget
        /// steps, BeginGuide replaces it with the resolved widget's GameObject.
        /// </summary>
        public System.Object guideObj;
        public GuideData(RefGuide _guide, System.Object _obj)
        {
            guide = _guide;
            guideObj = _obj;
        }
    }

    // 引导分组数据
    public class GuideGroup
    {
        public List<RefGuide> guideList = new List<RefGuide>();  // 分组包含的引导
        public WinMsgType groupCondition = WinMsgType.None;         // 触发引导分组的条件
        public List<int> reserveCard = new List<int>();             // 引导保留的卡牌
        public int conditionValue = 0;                              // 条件参数  
        public bool dontAgain = false;                              // 只引导一次

        /// <summary>
        /// Receives the group's base row, the step whose ID equals BaseID; with null it keeps its
        /// defaults and subscribes to nothing.
        /// </summary>
        public GuideGroup(RefGuide _base)
        {
            if (_base == null)
            {
                return;
            }
            groupCondition = _base.GroupCondition;
            reserveCard = _base.ReserveCard;
            // A value that does not parse as an int leaves conditionValue at 0.
            int.TryParse(_base.GroupConditionValue, out conditionValue);

            // Conditions not listed register no handler, so such a group starts only when its ID
            // is recorded directly by SetGuideData, FinishGuideGroup or the force methods.
            switch (groupCondition)
            {
                case WinMsgType.ReachLevel:
                    WinMsg.RegisterMsg(groupCondition, OnLevelChanged);
                    break;
                case WinMsgType.GuideGroupEnd:
                    WinMsg.RegisterMsg(groupCondition, OnConditionValue);
                    break;
                case WinMsgType.FirstIntoGame:
                case WinMsgType.BossLevelFailed:
                case WinMsgType.BossLevelWin:
                case WinMsgType.GetEvolveStone:
                case WinMsgType.OpenFriendsWindow:
				case WinMsgType.LevelFailed:
				case WinMsgType.UpgradeSkill:
				case WinMsgType.EnterArena:
				case WinMsgType.EnterBossAppear:
				case WinMsgType.GuideBossLevel:
				case WinMsgType.EnterActivity:
                    WinMsg.RegisterMsg(groupCondition, OnTriggerGuide);
                    break;
            }
        }

        /// <summary>
        /// Fires only when the level crosses the threshold. With conditionValue 5, going from 4 to
        /// 6 triggers, but going from 5 to 6 does not. guideList[0] is the lowest-ID step, and its
        /// BaseID is what gets recorded.
        /// </summary>
        void OnLevelChanged(object[] _objs)
        {
            int oldLevel = (int)_objs[0];
            int newLevel = (int)_objs[1];
            if(oldLevel < conditionValue && newLevel >= conditionValue)
            {
                GameGuideMgr.Instance.RecordTriggleGuide(guideList[0]);
            }
        }
        /// <summary>
        /// Chains groups: FinishGuideGroup broadcasts the finished group ID, and this group is
        /// recorded when that ID equals conditionValue.
        /// </summary>
        void OnConditionValue(object[] _objs)
        {
            int value = (int)_objs[0];
            if(value == conditionValue)
            {
                GameGuideMgr.Instance.RecordTriggleGuide(guideList[0]);
            }
        }

        /// <summary>
        /// The message alone is the trigger; its payload is ignored.
        /// </summary>
        void OnTriggerGuide(object[] _objs)
        {
            GameGuideMgr.Instance.RecordTriggleGuide(guideList[0]);
        }
    }

    //NPC框引导
    public class NpcGuideData
    {
        private RefNpcGuide npcGuide;
        /// <summary>
        /// GuideSelectMob and GuideMobDie subscribe on the Send channel with their own message
        /// types rather than on WinMsg.
        /// </summary>
        public NpcGuideData(RefNpcGuide _npcGuide)
        {
            npcGuide = _npcGuide;
            switch (_npcGuide.BeginCondition)
            {
                //对话开始引导
                case WinMsgType.GuideBegin:
                    WinMsg.RegisterMsg(_npcGuide.BeginCondition, OnGuideBegin);
                    break;
                //关联引导界面
                case WinMsgType.GuideAutoBattle:
                case WinMsgType.GuideEnergyFull:
                case WinMsgType.GuideBloodBall:
                case WinMsgType.GuideEneryBall:
                case WinMsgType.BossSkill:
                    WinMsg.RegisterMsg(_npcGuide.BeginCondition, OnGuideObject);
                    break;
                case WinMsgType.GuideSelectMob:
                    Send.RegisterMsg(SendType.AttackStateChange, OnGuideSelectMob);
                    break;
                case WinMsgType.GuideMobDie:
                    Send.RegisterMsg(SendType.CmdDie,OnGuideMob);
                    break;
                case WinMsgType.MobSkill:
                    WinMsg.RegisterMsg(WinMsgType.MobSkill, OnGuideMob);
                    break;
                default:
                    break;
            }
        }

        void OnGuideBegin(object[] _objs)
        {
            // The payload is the step ID that BeginGuide broadcasts. BeginConditionValue must
            // parse as an int, or int.Parse throws.
            int groupID = (int)_objs[0];
            if (int.Parse(npcGuide.BeginConditionValue) == groupID)
            {
                BeginNpcGuide();
            }
        }
        void OnGuideObject(object[] _objs)
        {
            BeginNpcGuide();
        }
        void OnGuideSelectMob(params object[] _objs)
        {
            // The card ID sits at index 2 of the AttackStateChange payload.
            int cardId = (int)_objs[2];
            if (int.Parse(npcGuide.BeginConditionValue) == cardId)
            {
                BeginNpcGuide();
            }
        }
        void OnGuideMob(params object[] _objs)
        {
            // Payloads shorter than two elements are ignored before index 1 is read as the card
            // ID.
            if(_objs.Length<2)
            {
                return;
            }
            int cardId = (int)_objs[1];
            if (int.Parse(npcGuide.BeginConditionValue) == cardId)
            {
                BeginNpcGuide();
            }
        }

        void BeginNpcGuide()
        {
            // Opens the dialogue only if its group is the current group or is 0 (any group), it
            // has not been shown yet, and its PreID is 0 or already shown.
            if (GameGuideMgr.Instance.curGroup == npcGuide.GuideGroupID || npcGuide.GuideGroupID == 0)
            {
                if (!GameGuideMgr.Instance.alreadyList.Contains(npcGuide.ID))
                {
                    if (npcGuide.PreID == 0 || GameGuideMgr.Instance.alreadyList.Contains(npcGuide.PreID))
                    {
                        GameGuideMgr.Instance.readyList.Add(npcGuide.ID);
                        BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide(npcGuide.Dialogue);
                    }
                }
            }
        }
    }


    public void Init()
    {
        // When DebugGuide.IgnoreGuide is set, nothing is subscribed and no groups are built.
        if (DebugGuide.IgnoreGuide) return;
        // 消息监听
        WinMsg.RegisterMsg(WinMsgType.WindowOpen, OnWindowOpen);
        WinMsg.RegisterMsg(WinMsgType.BeginCombat, OnCombatBegin);
        WinMsg.RegisterMsg(WinMsgType.MeetBoss, OnMeetBoss);

        WinMsg.RegisterMsg(WinMsgType.FocusCard, OnFocusCard);
        WinMsg.RegisterMsg(WinMsgType.FocusGroup, OnFocusGroup);
        WinMsg.RegisterMsg(WinMsgType.FocusButton, OnFocusButton);
        WinMsg.RegisterMsg(WinMsgType.FocusTask, OnFocusTask);	
        WinMsg.RegisterMsg(WinMsgType.FocusAchieve, OnFocusArchive);
        WinMsg.RegisterMsg(WinMsgType.FocusDaily, OnFocusDaily);
		
        WinMsg.RegisterMsg(WinMsgType.SendProto, OnSendProto);
        WinMsg.RegisterMsg(WinMsgType.FocusSkill, OnGuideSkill);
        WinMsg.RegisterMsg(WinMsgType.GuideEnd, OnGuideEnd);
        WinMsg.RegisterMsg(WinMsgType.ReceiveProto, OnReceiveProto);

        //解锁特效播放完毕
        WinMsg.RegisterMsg(WinMsgType.UnlockEffectEnd, OnUnlockEffectEnd);

        // 网络事件监听
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 25, OnLoadGuideData, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 26, OnSaveGuideData, true);

        //整理引导数据
        foreach (RefGuide guide in Singleton<RefDataMgr>.Instance.guide.Values)
        {
            GuideGroup group;
            // The first step seen for a BaseID creates its group. For example, steps 1001 and 1002
            // with BaseID 1001 yield one group keyed 1001, built from row 1001.
            if (!guideList.TryGetValue(guide.BaseID, out group))
            {
                RefGuide baseData = null;
                Singleton<RefDataMgr>.Instance.guide.TryGetValue(guide.BaseID, out baseData);
                group = new GuideGroup(baseData);
                guideList.Add(guide.BaseID, group);
            }
            group.guideList.Add(guide);
        }
        foreach (GuideGroup group in guideList.Values)
        {
            // Sorting makes guideList[0] the lowest-ID step, which the trigger handlers rely on.
            group.guideList.Sort(SortGuideID);
        }

        foreach (RefNpcGuide npcguide in Singleton<RefDataMgr>.Instance.npcGuide.Values)
        {
            NpcGuideData data = new NpcGuideData(npcguide);
            // A duplicate NPC guide ID makes Dictionary.Add throw.
            npcguideList.Add(npcguide.ID, data);
        }
    }

    public void Clear()
    {
        WinMsg.UnregisterMsg(WinMsgType.WindowOpen, OnWindowOpen);
        WinMsg.UnregisterMsg(WinMsgType.BeginCombat, OnCombatBegin);
        WinMsg.UnregisterMsg(WinMsgType.MeetBoss, OnMeetBoss);

        WinMsg.UnregisterMsg(WinMsgType.FocusCard, OnFocusCard);
        WinMsg.UnregisterMsg(WinMsgType.FocusGroup, OnFocusGroup);
        WinMsg.UnregisterMsg(WinMsgType.FocusButton, OnFocusButton);
        WinMsg.UnregisterMsg(WinMsgType.FocusTask, OnFocusTask);
        WinMsg.UnregisterMsg(WinMsgType.FocusAchieve, OnFocusArchive);
        WinMsg.UnregisterMsg(WinMsgType.FocusDaily, OnFocusDaily);
		
        WinMsg.UnregisterMsg(WinMsgType.SendProto, OnSendProto);
        WinMsg.UnregisterMsg(WinMsgType.FocusSkill, OnGuideSkill);
        WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideEnd);
        WinMsg.UnregisterMsg(WinMsgType.ReceiveProto, OnReceiveProto);

        //解锁特效播放完毕
        WinMsg.UnregisterMsg(WinMsgType.UnlockEffectEnd, OnUnlockEffectEnd);

        // 网络事件监听
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 25, OnLoadGuideData);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 26, OnSaveGuideData);

        guideList.Clear();
    }

    public void SetGuideData(int _guideGroup, string _triggerList, string _finishList)
    {
        inGuideGroup = false;
        inGuideID = false;
        alreadyList.Clear();
        triggerList.Clear();
        // The lists are semicolon-separated IDs; "1001;2001;" gives [1001, 2001] because empty
        // segments are skipped. Any non-numeric segment makes int.Parse throw.
        string[] strTrigger = _triggerList.Split(';');
        for (int i=0; i<strTrigger.Length; ++i)
        {
            if (!string.IsNullOrEmpty(strTrigger[i]))
            {
                triggerList.Add(int.Parse(strTrigger[i]));
            }
        }
        finishList.Clear();
        strTrigger = _finishList.Split(';');
        for (int i=0; i<strTrigger.Length; ++i)
        {
            if (!string.IsNullOrEmpty(strTrigger[i]))
            {
                finishList.Add(int.Parse(strTrigger[i]));
            }
        }
        // Only the finish list has its 0 entries stripped.
        finishList.RemoveAll(RemoveEmpty);

        // 从保存的引导组开始
        RefGuide newGuide = RefGuide.GetGuide(_guideGroup);
        if (newGuide != null)
        {
            ChangeGuide(newGuide);
        }

        // At team level 1 the first-guide flag is set, and FirstIntoGame lets groups with that
        // condition record themselves.
        if (Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel == 1)
        {
            isFirstGuide = true;
            WinMsg.SendMsg(WinMsgType.FirstIntoGame, new System.Object[] {0});
        }
        // The snapshot is taken after loading, so state applied here is not saved straight back.
        listenGroup = curGroup;
        listenTrigger = new List<int>(triggerList);
        listenFinish = new List<int>(finishList);
        readyList = new List<int>();
        EventDelegate.Add(WindowManager.Instance.onUpdate, GuideListener);
    }

    /// <summary>
    /// 定时帧数断定是否引导完成保存
    /// </summary>
    void GuideListener()
    {
        //检查引导是否完成保存
        if (listenGroup != curGroup || listenTrigger.Count != triggerList.Count || listenFinish.Count != finishList.Count)
        {
            // Sends a save when curGroup or either list count differs from the snapshot, then
            // refreshes the snapshot so the same change is not sent twice.
            Send_SaveGuideData();
            listenGroup = curGroup;
            listenTrigger = new List<int>(triggerList);
            listenFinish = new List<int>(finishList);
        }
        // 引导结束
        for (int i = 0; i < readyList.Count; i++)
        {
            // Moving the IDs here marks those NPC dialogues as shown from the next frame on.
            alreadyList.Add(readyList[i]);
        }
        readyList.Clear();
    }
    #region MsgObjectAdder
    /// <summary>
    /// 移除记录中为 0 的数据
    /// </summary>
    public static bool RemoveEmpty(int _obj)
    {
        return _obj == 0;
    }
    /// <summary>
    /// 引导表排序规则
    /// </summary>
    public static int SortGuideID(RefGuide g1, RefGuide g2)
    {
        // Orders steps by ascending ID.
        return g1.ID.CompareTo(g2.ID);
    }
    #endregion
    #region 开发者工具
    /// <summary>
    /// 从某个分组开始引导
    /// </summary>
    public void ForceBeginGuide(int _guide)
    {
        Debug.LogWarning("强制开始某个引导 ： " + _guide);
        // Clears the current step first; FinishGuideGroup with false then unfinishes the group and
        // records it, and because curGuide is now 0 the group becomes current.
        ChangeGuide(null);
        FinishGuideGroup(_guide, false);
        RefGuide guide = RefGuide.GetGuide(_guide);
        RecordTriggleGuide(guide);
    }
    
    /// <summary>
    /// 完成某个引导
    /// </summary>
    public void ForceFinishGuide(int _guide)
    {
        Debug.LogWarning("强制完成某个引导 ： " + _guide);
        // The group is marked finished first, and the running step is ended only when it belongs
        // to that group.
        FinishGuideGroup(_guide, true);
        if (curGroup == _guide)
        {
            EndCurrentGuide();
        }
    }
    public void ForceAddGuide(string[] _guides)
    {
        for (int i = 0; i < _guides.Length; i++)
        {
            // Each entry must parse as an int. Every entry is unfinished and queued, but only the
            // first becomes current, and only if the manager was idle.
            int guideGroup = int.Parse(_guides[i]);
            RefGuide guide = RefGuide.GetGuide(guideGroup);

            FinishGuideGroup(guideGroup, false);
            RecordTriggleGuide(guide);
        }
    }
    /// <summary>
    /// 强制结束当前引导
    /// </summary>
    public void ForceEndGuide()
    {
        // Marks the group finished before ending, so EndCurrentGuide finds it already finished
        // whichever step it moves to.
        FinishGuideGroup(curGroup, true);
        EndCurrentGuide();
    }

    /// <summary>
    /// 完成所有引导
    /// </summary>
    public void FinishAllGuide()
    {
        // Marks every known group finished and empties the queue, so nothing can be recorded
        // again.
        foreach (int key in guideList.Keys)
        {
            if (!finishList.Contains(key))
            {
                finishList.Add(key);
            }
        }
        triggerList.Clear();
        // Sent while curGuide still holds the step, so listeners receive its ID before it is
        // cleared.
        WinMsg.SendMsg(WinMsgType.GuideEnd, new object[] { curGuide });
        ChangeGuide(null);
        inGuideGroup = false;
        inGuideID = false;
        isFirstGuide = false;
        BaseWindowWrapper<DialogueGuideWindow>.Close();

		if (DownloadMgr.Instance.delayDownLoadList.Count > 0)
        {
			BaseWindowWrapper<DownLoadWindow>.instance.OpenWindow();
		}
    }
    #endregion
    #region 触发器回调
    private void OnWindowOpen(params System.Object[] _objs)
    {
        RefGuide guide = CurGuide;
        // Each begin callback follows the same pattern: there must be a current step, its
        // BeginContidion must be this message, and its value must match the payload; BeginGuide
        // then receives the payload.
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.WindowOpen)return;
        BaseWindow window = (BaseWindow)_objs[0];
        // The window name must equal BeginConditionValue exactly.
        if (!guide.BeginConditionValue.Equals(window.windowName)) return;
        GuideData data = new GuideData(guide, _objs[0]);
        BeginGuide(data);
    }
    private void OnCombatBegin(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.BeginCombat) return;
        int stageId = (int)_objs[0];
        // An empty BeginConditionValue accepts any stage ID.
        if (!string.IsNullOrEmpty(guide.BeginConditionValue) && stageId != int.Parse(guide.BeginConditionValue))
        {
            return;
        }
        GuideData data = new GuideData(guide, _objs[0]);
        BeginGuide(data);
    }
    void OnMeetBoss(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.MeetBoss) return;
        GuideData data = new GuideData(guide, _objs[0]);
        BeginGuide(data);
    }
    void OnFocusCard(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.FocusCard) return;
        GuideData data = new GuideData(guide, (GameObject)_objs[0]);
        BeginGuide(data);
    }
    void OnFocusGroup(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.FocusGroup) return;
        GuideData data = new GuideData(guide, (GameObject)_objs[0]);
        BeginGuide(data);
    }
    void OnFocusButton(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.FocusButton) return;
        GuideData data = new GuideData(guide, (GameObject)_objs[0]);
        BeginGuide(data);
    }
    void OnFocusTask(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.FocusTask) return;
        int taskID = (int)_objs[0];
        // A task-focus step needs a numeric BeginConditionValue; index 1 carries the GameObject to
        // highlight.
        if(taskID != int.Parse(guide.BeginConditionValue))
        {
            return;
        }
        GameObject gameObject = (GameObject)_objs[1];
        GuideData data = new GuideData(guide, gameObject);
        BeginGuide(data);
    }
     void OnFocusArchive(params object[] _objs)
	{
		RefGuide guide = CurGuide;
		if (guide == null) return;
		if (guide.BeginContidion != WinMsgType.FocusAchieve) return;
		int taskID = (int)_objs[0];
		if(taskID != int.Parse(guide.BeginConditionValue))
		{
			return;
		}
		GameObject gameObject = (GameObject)_objs[1];
		GuideData data = new GuideData(guide, gameObject);
		BeginGuide(data);
	}
	
    void OnFocusDaily(params object[] _objs)
	{
		RefGuide guide = CurGuide;
		if (guide == null) return;
		if (guide.BeginContidion != WinMsgType.FocusDaily) return;
		int taskID = (int)_objs[0];
		if(taskID != int.Parse(guide.BeginConditionValue))
		{
			return;
		}
		GameObject gameObject = (GameObject)_objs[1];
		GuideData data = new GuideData(guide, gameObject);
		BeginGuide(data);
	}
    void OnSendProto(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.SendProto) return;
        // 监听的协议
        string name = (string)_objs[0];
        // Protocol names are compared ignoring case.
        if (!guide.BeginConditionValue.Equals(name, System.StringComparison.CurrentCultureIgnoreCase)) return;
        GuideData data = new GuideData(guide, name);
        BeginGuide(data);
    }
    void OnGuideSkill(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.BeginContidion != WinMsgType.FocusSkill) return;
        GuideData data = new GuideData(guide, _objs[0]);
        BeginGuide(data);
    }
    void OnGuideEnd(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        // End callbacks check EndContidion instead and finish the step through EndCurrentGuide.
        // This one needs EndContidionValue to equal the ended step ID.
        if (guide.EndContidion != WinMsgType.GuideEnd) return;
        int finishGuide = (int)_objs[0];
        if (int.Parse(guide.EndContidionValue) != finishGuide)
        {
            return;
        }
        EndCurrentGuide();
    }
    void OnReceiveProto(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.EndContidion != WinMsgType.ReceiveProto) return;
        // 监听的协议
        string name = (string)_objs[0];
        // The received protocol name must match EndContidionValue, ignoring case.
        if (!guide.EndContidionValue.Equals(name, System.StringComparison.CurrentCultureIgnoreCase)) return;
        EndCurrentGuide();
    }

    void OnUnlockEffectEnd(params object[] _objs)
    {
        RefGuide guide = CurGuide;
        if (guide == null) return;
        if (guide.EndContidion != WinMsgType.UnlockEffectEnd) return;
        string name = (string)_objs[0];
        // The unlock effect name is compared with EndContidionValue, ignoring case.
        if (!guide.EndContidionValue.Equals(name, System.StringComparison.CurrentCultureIgnoreCase)) return;
        EndCurrentGuide();
    }

    #endregion
    #region 引导管理
    public void FinishGuideGroup(int _groupID, bool _finish)
    {
        // Group 0 is ignored.
        if (_groupID == 0)
        {
            return;
        }
        Debug.LogWarning("引导组结束 : " + _groupID);
        // Finishing adds the group to the finished list, drops it from the queue and broadcasts
        // GuideGroupEnd, which can queue chained groups through OnConditionValue. Unfinishing
        // removes it from the finished list and records it again.
        if (_finish)
        {
            isFirstGuide = false;
            if (!finishList.Contains(_groupID))
            {
                finishList.Add(_groupID);
            }
            triggerList.Remove(_groupID);
            WinMsg.SendMsg(WinMsgType.GuideGroupEnd, new object[] { _groupID });
        }
        else
        {
            finishList.Remove(_groupID);
            RecordTriggleGuide(RefGuide.GetGuide(_groupID));
        }
        // If idle, the head of the queue becomes current. For example, finishing 1001 with queue
        // [2001] and curGuide 0 switches to 2001.
        if (curGuide == 0 && triggerList.Count > 0)
        {
            ChangeGuide(RefGuide.GetGuide(triggerList[0]));
        }
    }

    private void RecordTriggleGuide(RefGuide _guide)
    {
        // A group that is already finished is ignored. Any step of a group records the group's
        // BaseID, and it is never queued twice.
        if (_guide == null || AlreadyGuide(_guide.BaseID))
        {
            return;
        }
        Debug.LogWarning("记录引导组 : " + _guide.BaseID);
        if (!triggerList.Contains(_guide.BaseID))
        {
            triggerList.Add(_guide.BaseID);
        }
        // The group becomes current only when idle; otherwise it waits in triggerList.
        if (curGuide == 0)
        {
            ChangeGuide(_guide);
        }
    }

    public bool AlreadyGuide(int _groupID)
    {
        if (_groupID == 0)
        {
            return false;
        }
        if (finishList.Contains(_groupID))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 切换引导
    /// </summary>
    private void ChangeGuide(RefGuide _guide)
    {
        // Null clears the current step and group.
        if (_guide == null)
        {
            curGuide = 0;
            curGroup = 0;
            Debug.LogError("清空引导");
            return;
        }

        // A finished group is dropped from the queue, and the new head is tried recursively until
        // a runnable group is found or the queue is empty.
        if (AlreadyGuide(_guide.BaseID))
        {
            curGuide = 0;
            curGroup = 0;
            Debug.LogError("这个ID已经引导过了：" + _guide.BaseID);
            triggerList.Remove(_guide.BaseID);
            
            // 尝试引导列表中的下个引导
            if (triggerList.Count > 0)
            {
                ChangeGuide(RefGuide.GetGuide(triggerList[0]));
            }
            return;
        }

        // A nonzero RestrictLevel must equal the team level exactly. For example, RestrictLevel 3
        // with team level 4 marks the group finished and skips it.
        if (_guide.RestrictLevel != 0 && _guide.RestrictLevel != Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel)
        {
            Debug.LogError("引导和当前等级不符合：" + _guide.BaseID);

            FinishGuideGroup(_guide.BaseID, true);
            if (curGroup != 0)
            {
                // curGroup still holds the previous group here, so the switch goes to that group's
                // base step.
                ChangeGuide(RefGuide.GetGuide(curGroup));
            }
            return;
        }
        
        curGuide = _guide.ID;
        curGroup = _guide.BaseID;
        Debug.LogWarning("切换引导 : " + _guide.ID);

        // 检测当前界面的引导
        if (_guide.BeginContidion == WinMsgType.WindowOpen)
        {
            BaseWindow window = WindowManager.Instance.GetWindow(_guide.BeginConditionValue);
            if (window != null && window.hasOpen)
            {
                GuideData data = new GuideData(_guide, window);
                BeginGuide(data);
            }
        }        
    }
    #endregion

    #region 引导实现
    void BeginGuide(GuideData _data)
    {
        // Only one step runs at a time; later begin triggers are dropped until EndCurrentGuide
        // clears inGuideID.
        if (inGuideID)
        {
            return;
        }
        inGuideGroup = true;
        inGuideID = true;
        RefGuide guide = _data.guide;
        Debug.LogWarning("引导开始: " + guide.ID);
        // Steps without a GuideType only set the flags and broadcast GuideBegin; no guide window
        // opens.
        if (guide.GuideType != null && guide.GuideType.Count > 0)
        {
            if (guide.GuideType.Contains(GuideType.Widget))
            {
                BaseWindow window = WindowManager.Instance.GetWindow(guide.ClickWindow);
                Transform child = window != null ? window.uiWindow.gameObject.GetChildControl<Transform>(guide.ClickWidget) : null;
                // The widget is found by ClickWindow and the ClickWidget path. If it cannot be
                // found, the step's own end condition and value are broadcast so the matching end
                // callback ends the step.
                if (child == null || string.IsNullOrEmpty(guide.ClickWindow))
                {
                    Debug.LogError("肯定是你控件绝对路径配错了,无法开始这个引导");
                    // 配置错误 强制结束这个引导
                    WinMsg.SendMsg(CurGuide.EndContidion, new object[] { CurGuide.EndContidionValue });
                    return;
                }
                _data.guideObj = child.gameObject;
            }
            BaseWindowWrapper<DialogueGuideWindow>.instance.BeginGuide(_data);
        }
        
        // GuideBegin carries the step ID, which NPC dialogues keyed to it compare in OnGuideBegin.
        WinMsg.SendMsg(WinMsgType.GuideBegin, new object[] { guide.ID });
    }

    public void EndCurrentGuide()
    {
        RefGuide guide = CurGuide;
        if (guide == null)
        {
            return;
        }

        // The flag is cleared before switching, so the next step can begin within ChangeGuide.
        inGuideID = false;
        Debug.LogWarning("结束引导 : " + guide.ID);
        RefGuide nextGuide = RefGuide.GetGuide(guide.NextID);
        
        // 第一步引导完成 立刻开始创建主角
        if (isFirstGuide)
        {
            Send.SendMsg(SendType.CreatGuidePlayer, new object[] { 0 });
        }

        // The next step is made current before the group is finished, so FinishGuideGroup sees a
        // nonzero curGuide and keeps it rather than taking the queue head.
        ChangeGuide(nextGuide);
        // The group ends when there is no next step or the next step belongs to another group. For
        // example, step 1002 with NextID 2001 finishes group 1001.
        if (nextGuide == null || nextGuide.BaseID != guide.BaseID)
        {
            inGuideGroup = false;
            //引导组结束 加入完成列表
            FinishGuideGroup(guide.BaseID, true);
        }
    }
    #endregion

    #region 网络事件回调

    void OnLoadGuideData(NetworkPacket _msg)
    {
        c2g.S_LoadClientGuide.data subMsg = _msg.GetPacketData<c2g.S_LoadClientGuide.data>();
        SetGuideData(subMsg.groupId, subMsg.triggerList, subMsg.finishList);
        // Set after SetGuideData so readers see the flag only once the state is applied.
        isRevGuideData = true;
    }

    void OnSaveGuideData(NetworkPacket _msg)
    {
    }
    #endregion

    #region 请求引导协议

    public void Send_RequireGuideData()
    {
        Launch.session.Send(make_C0219_LoadClientGuide.Make());
    }

    public void Send_SaveGuideData()
    {
        List<string> finishIDs = new List<string>();
        for (int i = 0; i < finishList.Count; i++)
        {
            finishIDs.Add(finishList[i].ToString());
        }
        List<string> triggerIDs = new List<string>();
        for (int i = 0; i < triggerList.Count; i++)
        {
            triggerIDs.Add(triggerList[i].ToString());
        }
        // The request carries curGroup, then the finished list, then the triggered list, each
        // joined with semicolons as SetGuideData parses them.
        Launch.session.Send(make_C021a_SaveClientGuide.Make(curGroup, string.Join(";", finishIDs.ToArray()), string.Join(";", triggerIDs.ToArray())));
    }
    #endregion

}
