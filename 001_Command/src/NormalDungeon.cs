/*
 * Runs a normal PvE level: the attacking team comes from the saved normal team plus any guide
 * reserve cards, and monsters spawn in waves read from MobRefreshMgr. Start runs these steps in
 * order: base start, team setup, and wave statistics that queue the first wave. It then counts
 * creations, spawns the players and then the first mob batch, sets up the camera, arrow and
 * reward, and finally registers messages and sets started. Each Process call spawns queued mobs by
 * their own delay and the live-mob cap, then queues a further wave once refreshWaveDelay has
 * passed. CheckDie counts kills and queues a wave when the field is empty; killing the boss wins,
 * and losing every attacker player fails. Both results commit through CombatMgr with a star value
 * of 3 minus deaths, never below 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NormalDungeon : BaseDungeon
{
    public NormalDungeon()
    {
        dungeonType = DungeonType.Normal;

        // The debug flag is read once and reset at once, so it affects only this dungeon.
        isTestEnter = DebugScene.isTestEnter;
        DebugScene.isTestEnter = false;
    }

    public bool isTestEnter;

    /// <summary>
    /// Guards UpdateProtectTime so the protect-time prompt appears at most once per dungeon.
    /// </summary>
    protected bool isShowRemind = false;

    protected int bossId;
    protected GameObject cameraOffsetGo;

    /// <summary>
    /// The leader's fight object. ChangeLeader replaces it, and UpdateCameraOffset, the victory
    /// formation and the attack-state camera switch all read it.
    /// </summary>
    public BaseFightObj playerFightObj;

    #region 奖励星星

    /// <summary>
    /// Set to Mathf.Max(1, 3 - deadCount): 0 deaths give 3, 1 gives 2, and 2 or more give 1.
    /// </summary>
    private int starValue;

    #endregion

    #region 金币

    /// <summary>
    /// Integer gold per unit of monster factor, so the remainder is dropped: for example, 1000 gold
    /// over a total factor of 30 gives 33.
    /// </summary>
    public int OneFactorGold = 0;

    private int totalMonsterFactor = 0;
    private int totalGold = 0;

    #endregion

    #region 刷怪内容

    /// <summary>
    /// Seconds after lastWaveTime before Process may queue another wave; at its default of 0,
    /// Process tries RefreshNextMob on every call.
    /// </summary>
    protected float refreshWaveDelay;

    private float lastWaveTime = 0;
    private float lastMobTime = 0;

    /// <summary>
    /// curWave is the next wave number to query, and totalWave is the largest CreatWave found,
    /// never below 1.
    /// </summary>
    private int totalWave = 0;
    private int curWave = 0;

    protected int totalMobNum = 0;
    protected int curMobNum = 0;

    /// <summary>
    /// 0 means there is no cap on live mobs in RefreshWaitMob and RefreshCurMob.
    /// </summary>
    protected int limitMobNum = 0;

    protected int killMobNum = 0;

    protected int totalAttackerNum = 0;

    /// <summary>
    /// Keyed by RefRefreshMob.ID: waitRefreshList holds queued mobs still waiting for their delay,
    /// and creatList holds the initial batch that CreatFirstMob spawns.
    /// </summary>
    protected Dictionary<int, RefRefreshMob> waitRefreshList = new Dictionary<int, RefRefreshMob>();
    private Dictionary<int, RefRefreshMob> creatList = new Dictionary<int, RefRefreshMob>();

    #endregion

    #region 创建队伍内容

    protected List<CardInfo> battleTeam = new List<CardInfo>();
    protected List<CardInfo> attackLineup = new List<CardInfo>();

    /// <summary>
    /// Passed unchanged to both result commits.
    /// </summary>
    public List<int> hireBattleTeam = new List<int>();

    #endregion

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());

        isShowRemind = false;
        BaseWindowWrapper<CombatWindow>.instance.InitCombatWindow();
        InitBattleTeam();
        // RefreshWaitMob must run before StatTotalCreat, since it fills the creatList that the
        // count includes.
        RefreshWaitMob();
        StatTotalCreat();
        yield return CoDelegator.Coroutine(CreatPlayer());
        yield return CoDelegator.Coroutine(CreatMob());
        // InitOther runs after players exist because it resolves playerFightObj from FocusActor's
        // target, and after RefreshWaitMob has summed totalMonsterFactor for InitReward.
        InitOther();
        InitMsg();
        CardTeamMgr.Instance.normalTeam.ResetSaveTeam();
        // Process does nothing until this is set.
        started = true;
    }

    protected virtual void StatTotalCreat()
    {
        // Adds up team members, the first mob batch and extraNum; each player and mob created
        // afterwards calls AddCreatProgress.
        totalCreatNum = battleTeam.Count + creatList.Count + extraNum;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        // ClearMsg also unregisters CreatGuidePlayer, which InitBattleTeam registers only on the
        // first guide.
        ClearMsg();
    }

    protected virtual IEnumerator CreatPlayer()
    {
        InitLineUp();
        StatAttackerNum();
        yield return CoDelegator.Coroutine(CreatBattleTeam(battleTeam, FightGroupType.Attacker));
    }

    protected virtual IEnumerator CreatMob()
    {
        GetBossId();
        yield return CoDelegator.Coroutine(CreatFirstMob());
    }

    private void InitOther()
    {
        // An empty object placed between the leader and its target; the camera traces it during
        // attacks and it is moved to the formation centre on victory.
        cameraOffsetGo = new GameObject();
        cameraOffsetGo.name = "cameraOffsetGo";

        if (FocusActor.Instance.Target != null)
        {
            playerFightObj = ObjectControlMgr.Instance.GetObject(FocusActor.Instance.Target.sid);
        }
        else
        {
            Debug.LogError("无队长队伍");
        }
        
        ShowArrow(true);

        InitReward();
    }

    protected virtual void InitMsg()
    {
        Send.RegisterMsg(SendType.MoveStateChange, OnMoveStateChange);
        Send.RegisterMsg(SendType.AttackStateChange, OnAttackStateChange);
    }

    protected virtual void ClearMsg()
    {
        Send.UnregisterMsg(SendType.MoveStateChange, OnMoveStateChange);
        Send.UnregisterMsg(SendType.AttackStateChange, OnAttackStateChange);
        Send.UnregisterMsg(SendType.CreatGuidePlayer, OnCreatGuidePlayer);
    }

    protected virtual void InitBattleTeam()
    {
        battleTeam = new List<CardInfo>(CardTeamMgr.Instance.normalTeam.recordBattle);
        battleTeam.RemoveAll(Predicate);

        // Other dungeon types stop after copying the saved team and skip the guide reserve cards.
        if (dungeonType != DungeonType.Normal)
        {
            return;
        }

        // On the first guide, reserve cards join later, when the CreatGuidePlayer message arrives;
        // otherwise they are added to the team at once.
        if (GameGuideMgr.Instance.isFirstGuide)
        {
            Send.RegisterMsg(SendType.CreatGuidePlayer, OnCreatGuidePlayer);
        }
        else
        {
            List<int> reserveCards = GameGuideMgr.Instance.ReserveCard;
            foreach (int cardId in reserveCards)
            {
                CardInfo cardInfo = new CardInfo();
                cardInfo.SetRefData(cardId, 11);
                battleTeam.Add(cardInfo);
            }
        }
    }

    protected virtual void InitLineUp()
    {
        // The bench starts empty, so totalAttackerNum equals the battle team size.
        attackLineup = new List<CardInfo>();
        attackLineup.RemoveAll(Predicate);
    }

    private void StatAttackerNum()
    {
        totalAttackerNum = battleTeam.Count + attackLineup.Count;
    }

    // 最近怪物指向
    public void ShowArrow(bool _isShow)
    {
        if (dungeonType != DungeonType.Normal)
        {
            return;
        }
        if (_isShow)
        {
            // The arrow runs from the focused actor to the next enemy's view object; it is not
            // shown if either one is missing.
            BaseFightObj nextEnemy = SkillUtility.GetNextEnemy();
            if (nextEnemy == null)
            {
                return;
            }
            BaseObject mobObj = ObjectViewMgr.Instance.GetObject(nextEnemy.sid);
            if (FocusActor.Instance.Target == null || mobObj == null)
            {
                return;
            }
            ActorProjectorMgr.SetArrow(FocusActor.Instance.Target.gameObject, mobObj.gameObject);
        }
        else
        {
            ActorProjectorMgr.HideArrow();
        }
    }

    // 初始化金币
    private void InitReward()
    {
        if (dungeonType != DungeonType.Normal)
        {
            return;
        }
        // Gold is split only for normal levels that have a level row with a non-zero reward;
        // otherwise OneFactorGold keeps its last value.
        RefLevel refLevel = RefLevel.GetRefLevel(dungeonId);
        if (refLevel == null)
        {
            return;
        }
        if (refLevel.Reward == 0)
        {
            return;
        }
        totalGold = RefReward.GetValue(refLevel.Reward, PrizeType.Gold);
        // Guards against dividing by zero when no monster data was counted.
        if (totalMonsterFactor == 0)
        {
            OneFactorGold = 0;
        }
        else
        {
            OneFactorGold = totalGold / totalMonsterFactor;
        }
    }

    // 获得Boss的ID
    protected virtual void GetBossId()
    {
        RefLevel refLevel = RefLevel.GetRefLevel(dungeonId);
        bossId = refLevel.BossID;
    }

    public override void Process()
    {
        base.Process();
        // Before the start sequence finishes or after the fight ends, only base processing runs.
        if (!started || ended)
        {
            return;
        }
        UpdateCameraOffset();

        RefreshCurMob();

        // Queued mobs keep spawning every call; only queuing a new wave waits for
        // refreshWaveDelay.
        if (Time.time - lastWaveTime < refreshWaveDelay)
        {
            return;
        }
        RefreshNextMob();
    }

    // 刷待生成怪物
    private void RefreshWaitMob()
    {
        // Resets both queues, gathers totals, then queues the first non-empty wave into
        // waitRefreshList.
        waitRefreshList.Clear();
        creatList.Clear();
        StatMobInfo();
        RefreshNextMob();
        if (waitRefreshList.Count == 0)
        {
            return;
        }
        Dictionary<int, RefRefreshMob> creatDic = new Dictionary<int, RefRefreshMob>(waitRefreshList);
        foreach (KeyValuePair<int, RefRefreshMob> pair in creatDic)
        {
            // RefreshNextMob has just set lastMobTime to now, so timeGap is 0 and only mobs with
            // no CreatDelay go into the first batch.
            float timeGap = Time.time - lastMobTime;
            if (timeGap >= pair.Value.CreatDelay / 1000f)
            {
                if (curMobNum < limitMobNum || limitMobNum == 0)
                {
                    waitRefreshList.Remove(pair.Key);
                    creatList.Add(pair.Key, pair.Value);
                    curMobNum++;
                    lastMobTime = Time.time;
                    continue;
                }
            }
            // The first mob that is not ready, or that hits the cap, stops the scan, so later
            // entries wait even if their delay is 0.
            break;
        }
    }

    // 刷下波怪物
    protected void RefreshNextMob()
    {
        if (totalWave < curWave)
        {
            return;
        }
        // The loop works on curWave, not i; incrementing curWave keeps the two in step, so empty
        // waves are skipped. For example, with totalWave 3 and wave 0 empty, wave 1 is queued,
        // ChangeBattleWave(1, 3) is sent and curWave becomes 2.
        for (int i = curWave; i <= totalWave; i++)
        {
            Dictionary<int, RefRefreshMob> temp = MobRefreshMgr.Instance.GetDungeonMobWithWave(dungeonId, curWave);
            if (temp.Count == 0)
            {
                curWave++;
                continue;
            }
            lastWaveTime = Time.time;
            lastMobTime = Time.time;
            // Wave 0 is treated as the opening wave and sends no wave-change message.
            if (curWave > 0)
            {
                Send.SendMsg(SendType.ChangeBattleWave, curWave, totalWave);
            }
            foreach (RefRefreshMob mobInfo in temp.Values)
            {
                // Dictionary.Add throws if a refresh ID is already queued.
                waitRefreshList.Add(mobInfo.ID, mobInfo);
            }
            curWave++;
            break;
        }
    }

    // 创建第一波怪物
    private IEnumerator CreatFirstMob()
    {
        if (creatList.Count != 0)
        {
            // creatList is copied and cleared before the spawn coroutine yields, so it is empty
            // afterwards.
            Dictionary<int, RefRefreshMob> list = new Dictionary<int, RefRefreshMob>(creatList);
            creatList.Clear();
            yield return CoDelegator.Coroutine(CreatMobWithList(list));
        }
    }

    // 刷待生成怪物
    protected virtual void RefreshCurMob()
    {
        if (waitRefreshList.Count == 0)
        {
            return;
        }
        Dictionary<int, RefRefreshMob> creatDic = new Dictionary<int, RefRefreshMob>(waitRefreshList);
        Dictionary<int, RefRefreshMob> creatMon = new Dictionary<int, RefRefreshMob>();
        foreach (KeyValuePair<int, RefRefreshMob> pair in creatDic)
        {
            // Each spawn resets lastMobTime, so delays count from the previous spawn. For example,
            // with delays 0, 500 and 0, the first mob spawns, the second then needs 0.5 seconds,
            // and the third waits behind it.
            float timeGap = Time.time - lastMobTime;
            if (timeGap >= pair.Value.CreatDelay / 1000f)
            {
                if (curMobNum < limitMobNum || limitMobNum == 0)
                {
                    waitRefreshList.Remove(pair.Key);
                    creatMon.Add(pair.Key, pair.Value);
                    curMobNum++;
                    lastMobTime = Time.time;
                    continue;
                }
            }
            break;
        }
        if (creatMon.Count != 0)
        {
            // The spawn coroutine is started without waiting, so Process carries on in the same
            // frame.
            CoDelegator.Coroutine(CreatMobWithList(creatMon));
        }
    }
    protected override void UpdateBattleTime()
    {
        base.UpdateBattleTime();
        UpdateProtectTime();
    }

    // 通知玩家离开此关卡
    private void UpdateProtectTime()
    {
        // The prompt shows only for normal levels without guide reserve cards, after battleTime
        // reaches DungeonProtectTime, and once.
        if (GameGuideMgr.Instance.ReserveCard.Count > 0 || 
            dungeonType != DungeonType.Normal ||
            battleTime < GeneralDefine.Instance.DungeonProtectTime ||
            isShowRemind)
        {
            return;
        }
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            GameMessage.GetLang("CombatProtect"),
            delegate()
            {
                // Confirming returns to the city and passes a callback that opens the recorded
                // windows and closes the combat window; cancelling does nothing.
                Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
            },
            delegate()
            {
                UnityEngineExtends.DoNothing();
            });
        isShowRemind = true;
    }

    // 更新摄像机焦点位置为主打目标与施法者中线
    private void UpdateCameraOffset()
    {
        if (playerFightObj == null || playerFightObj.ai.attackTarget == null)
        {
            return;
        }
        if (playerFightObj.ai.attackTarget.IsDeath())
        {
            return;
        }
        // Equals p + (t - p) * CameraOffsetRate per axis: with the player at x 0, the target at x
        // 10 and a rate of 0.5, the result is x 5. The height stays at the player's y.
        float centerX = playerFightObj.position.x - (playerFightObj.position.x - playerFightObj.ai.attackTarget.position.x) * DungeonDefine.Instance.CameraOffsetRate;
        float centerZ = playerFightObj.position.z - (playerFightObj.position.z - playerFightObj.ai.attackTarget.position.z) * DungeonDefine.Instance.CameraOffsetRate;
        cameraOffsetGo.transform.position = new Vector3(centerX, playerFightObj.position.y, centerZ);
    }

    protected virtual IEnumerator CreatBattleTeam(List<CardInfo> players, FightGroupType _groupType)
    {
        int LENGTH = players.Count;
        // standId is the card's position in the order given by SortByStandId, while teamIndex
        // follows the original list order.
        List<CardInfo> sortList = new List<CardInfo>(players.ToArray());
        sortList.Sort(SortByStandId);
        Vector3 centerPos = MobRefreshMgr.Instance.GetPosByID(dungeonId, birthPos);
        for (int teamIndex = 0; teamIndex < LENGTH; teamIndex++)
        {
            CardInfo cardInfo = players[teamIndex];
            if (cardInfo == null)
            {
                continue;
            }
            int standId = sortList.IndexOf(cardInfo);
            // The first card's LeaderSkillID becomes the team skill, but only when that card is
            // not null.
            if (teamIndex == 0)
            {
                int getTeamSkillId = cardInfo.cardData.LeaderSkillID;                
                ObjectControlMgr.Instance.SetTeamSkillId(_groupType, getTeamSkillId);
            }
            int teamSkillId = ObjectControlMgr.Instance.GetTeamSkillId(_groupType);
            PlayerFightObj fightObj = new PlayerFightObj();
            fightObj.Init(SidCreatMgr.Instance.GetSid(), cardInfo, teamIndex, standId, teamSkillId);
            Vector3 euler = MobRefreshMgr.Instance.GetEularByID(dungeonId, birthPos);
            Quaternion rotation = Quaternion.Euler(euler);
            Vector3 creatPos = ObjectControlMgr.Instance.GetStandPos(centerPos, rotation, standId, GeneralDefine.Instance.StandRadius);
            if (fightObj.IsLeader)
            {
                // 队长不被技能指向
                fightObj.ai.helpAttackTarget = false;
            }
            ObjectControlMgr.Instance.AddObj(fightObj, _groupType, true);            
            Send.SendMsg(SendType.RefreshPlayerView, fightObj.sid, fightObj.teamIndex, cardInfo, _groupType);
            Send.SendMsg(SendType.CreatPlayer, fightObj.sid, fightObj.cardId, fightObj.teamIndex, creatPos, _groupType, euler);
            PlayerExtraHandle(fightObj);
            AddCreatProgress();
            // Yielding once per member spreads the creation over frames.
            yield return null;
        }
    }

    private void CreatGuidePlayer()
    {
        List<CardInfo> players = new List<CardInfo>();
        List<int> reserveCards = GameGuideMgr.Instance.ReserveCard;
        foreach (int cardId in reserveCards)
        {
            CardInfo cardInfo = new CardInfo();
            cardInfo.SetRefData(cardId, 11);
            players.Add(cardInfo);
        }
        // Stand slots continue after the current attackers: with 3 attackers, the reserve cards
        // take slots 3, 4 and so on. These creations do not call AddCreatProgress.
        int startInx = ObjectControlMgr.Instance.attackObjList.Count;
        int LENGTH = players.Count;
        Vector3 centerPos = MobRefreshMgr.Instance.GetPosByID(dungeonId, birthPos);
        for (int teamIndex = 0; teamIndex < LENGTH; teamIndex++)
        {
            int standIndex = teamIndex + startInx;
            CardInfo cardInfo = players[teamIndex];
            if (cardInfo == null)
            {
                continue;
            }

            int teamSkillId = ObjectControlMgr.Instance.GetTeamSkillId(FightGroupType.Attacker);
            PlayerFightObj fightObj = new PlayerFightObj();
            fightObj.Init(SidCreatMgr.Instance.GetSid(), cardInfo, standIndex, standIndex, teamSkillId);
            Vector3 euler = MobRefreshMgr.Instance.GetEularByID(dungeonId, birthPos);
            Quaternion rotation = Quaternion.Euler(euler);
            Vector3 creatPos = ObjectControlMgr.Instance.GetStandPos(centerPos, rotation, standIndex, GeneralDefine.Instance.StandRadius);
            if (fightObj.IsLeader)
            {
                // 队长不被技能指向
                fightObj.ai.helpAttackTarget = false;
            }
            ObjectControlMgr.Instance.AddObj(fightObj, FightGroupType.Attacker, true);
            Send.SendMsg(SendType.RefreshPlayerView, fightObj.sid, fightObj.teamIndex, cardInfo, FightGroupType.Attacker);
            Send.SendMsg(SendType.CreatPlayer, fightObj.sid, fightObj.cardId, fightObj.teamIndex, creatPos, FightGroupType.Attacker, euler);
            PlayerExtraHandle(fightObj);
        }
    }

    // 统计怪物信息
    private void StatMobInfo()
    {
        totalMonsterFactor = 0;
        curWave = 0;
        totalWave = 0;
        Dictionary<int, RefRefreshMob> refreshMonsterDic = MobRefreshMgr.Instance.GetDungeonMob(dungeonId);
        foreach (RefRefreshMob refMob in refreshMonsterDic.Values)
        {
            // Only the first MobID entry decides the monster factor; refresh rows without card
            // data are skipped entirely.
            RefCard refCard = RefCard.GetCardData(refMob.MobID[0]);
            if (refCard == null)
            {
                continue;
            }
            totalMonsterFactor += GetMonsterFactor(refCard.MonsterType);
            totalMobNum++;
            totalWave = Mathf.Max(Mathf.Max(refMob.CreatWave, totalWave), 1);
        }
    }


    // 创建一波怪物
    protected virtual IEnumerator CreatMobWithList(Dictionary<int, RefRefreshMob> mobList)
    {
        foreach (RefRefreshMob temp in mobList.Values)
        {
            CreatOneMob(temp);
            AddCreatProgress();
            yield return null;
        }
    }

    // 创建怪物
    protected virtual void CreatOneMob(RefRefreshMob temp)
    {
        MobFightObj fightObj = new MobFightObj();
        // The mob and its spawn point are each picked at random from the row's lists, so the boss
        // appears only if bossId is the id drawn.
        int mobId = temp.MobID[Random.Range(0, temp.MobID.Count)];
        string birthPos = temp.Pos[Random.Range(0, temp.Pos.Count)];
        bool isBoss = bossId == mobId;
        fightObj.Init(SidCreatMgr.Instance.GetSid(), mobId);
        fightObj.group = temp.Group;
        fightObj.isBoss = isBoss;
        fightObj.RefreshId = temp.ID;
        Vector3 creatPos = MobRefreshMgr.Instance.GetPosByID(temp.DungeonID, birthPos);
        Vector3 euler = MobRefreshMgr.Instance.GetEularByID(temp.DungeonID, birthPos);
        ObjectControlMgr.Instance.AddObj(fightObj, FightGroupType.Defender, true);
        Send.SendMsg(SendType.CreatMob, fightObj.sid, fightObj.cardId, creatPos, bossId == fightObj.cardId, euler);
        ((MobAI)fightObj.ai).SetBirthPos(creatPos);
        MobExtraHandle(fightObj);

        // These values are overwritten on every spawn, so they hold the most recently created
        // mob's id and max HP when committed.
        checkBossId = mobId;
        checkBossHp = (int)fightObj.MaxHP;
    }

    protected virtual void PlayerExtraHandle(PlayerFightObj obj) { }
    protected virtual void MobExtraHandle(MobFightObj mobObj) { }

    public override void CheckDie(BaseFightObj obj)
    {
        base.CheckDie(obj);
        if (obj.roleType != FightRoleType.Player)
        {
            return;
        }
        if (obj.fightGroupType == FightGroupType.Defender)
        {
            // Killing the last live mob queues the next wave at once, without waiting for
            // refreshWaveDelay.
            curMobNum--;
            killMobNum++;
            Send.SendMsg(SendType.ChangeKillNum, killMobNum);
            if (curMobNum == 0 && !ended)
            {
                RefreshNextMob();
            }
            CheckDefenderDie(obj);
        }
        else if (obj.fightGroupType == FightGroupType.Attacker)
        {
            CheckAttackerDie(obj);
        }
    }

    protected virtual void CheckAttackerDie(BaseFightObj obj)
    {
        ++deadCount;

        // Counts attackers with the Player role; the fight is lost when none remain.
        int alives = 0;
        foreach (BaseFightObj item in ObjectControlMgr.Instance.attackObjList.Values)
        {
            if (item.roleType == FightRoleType.Player)
                ++alives;
        }
        if (alives <= 0 && !ended)
        {
            FailHandle();
            return;
        }
        if ((obj as PlayerFightObj).IsLeader && !ended)
        {
            ChangeLeader();
        }
    }

    /// <summary>
    /// 怪物阵亡
    /// </summary>
    protected virtual void CheckDefenderDie(BaseFightObj obj)
    {
        // The boss death alone wins the level, even if other mobs are still alive.
        if (bossId == obj.cardId && !ended)
        {
            Send.SendMsg(SendType.CmdShowKillBoss, obj.sid);
            VictoryHandle();
        }
    }

    protected override void VictoryHandle()
    {
        DelSummon();
        Quaternion rotation = new Quaternion(0, 1, 0, 0);
        // 相机前方
        rotation.eulerAngles = new Vector3(0, OrbitFollowCameraCtrl.inst.destCameraRotSide - 180, 0);
        Vector3 centerPos = ObjectControlMgr.Instance.GetStandCenterPos(playerFightObj.position, rotation, (playerFightObj as PlayerFightObj).standIndex);
        extraObjList = new Dictionary<int, BaseFightObj>(ObjectControlMgr.Instance.attackObjList);
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            obj.skillInfoMng.castSkillId = 0;
            Vector3 standPos = ObjectControlMgr.Instance.GetStandPos(centerPos, rotation, (obj as PlayerFightObj).standIndex, GeneralDefine.Instance.StandRadius);
            obj.commandMng.Push(new Command.Stop(0.5f));
            obj.commandMng.Push(new Command.Move(standPos, 0, 0, false, false));
            obj.commandMng.Push(new Command.Victory(rotation));
        }
        cameraOffsetGo.transform.position = centerPos;
        cameraOffsetGo.transform.rotation = rotation;
        Launch.Coroutine(ExtraHandle());
        // A copied list is walked, so changes FocusDeadHandle makes to defendObjList do not break
        // the enumeration.
        List<BaseFightObj> list = new List<BaseFightObj>(ObjectControlMgr.Instance.defendObjList.Values);
        foreach (BaseFightObj obj in list)
        {
            obj.FocusDeadHandle();
        }
        base.VictoryHandle();
        starValue = Mathf.Max(1, 3 - deadCount);
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(SendWinMsg, true));
    }

    protected virtual void SendWinMsg()
    {
        // A first argument of 0 marks a win and 1 a loss, as in SendLostMsg; checks are read from
        // DungeonMgr's current dungeon.
        CombatMgr.Instance.Send_CommitLevelFight(
            0,
            starValue,
            (int)battleTime,
            DungeonMgr.Instance.CurDungeon.checks,
            hireBattleTeam,
            checkBossId,
            checkBossHp,
            null
            );
    }

    protected override void FailHandle()
    {
        base.FailHandle();
        starValue = Mathf.Max(1, 3 - deadCount);
        Launch.Coroutine(DelayHandle(SendLostMsg, false));
    }

    protected void ChangeLeader()
    {
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            // Entries without the Player role are skipped. Updating playerFightObj moves the
            // camera offset and the victory formation to the new leader.
            if (obj.roleType != FightRoleType.Player)
            {
                continue;
            }
            (obj as PlayerFightObj).SetLeader();
            playerFightObj = obj;
            break;
        }
    }

    protected virtual void SendLostMsg()
    {
        CombatMgr.Instance.Send_CommitLevelFight(
            1,
            starValue,
            (int)battleTime,
            DungeonMgr.Instance.CurDungeon.checks,
            hireBattleTeam,
            checkBossId,
            checkBossHp,
            null
            );
    }

    private void OnMoveStateChange(object[] _objs)
    {
        int sid = (int)_objs[0];
        bool isMove = (bool)_objs[1];
        // Only the focused actor counts: when it moves, the camera traces it directly, and
        // OnAttackStateChange switches the camera back to cameraOffsetGo while it attacks.
        if (sid != FocusActor.Instance.Target.sid)
        {
            return;
        }
        if (isMove)
        {
            OrbitFollowCameraCtrl.inst.SetTraceTarget(FocusActor.Instance.Target.transform, true);
        }
    }

    protected virtual void OnAttackStateChange(object[] _objs)
    {
        int sid = (int)_objs[0];
        bool isAttack = (bool)_objs[1];
        if (sid != FocusActor.Instance.Target.sid)
        {
            return;
        }
        if (isAttack)
        {
            if (playerFightObj.ai.attackTarget != null)
            {
                OrbitFollowCameraCtrl.inst.SetTraceTarget(cameraOffsetGo.transform, false);
            }
        }
    }

    private void OnCreatGuidePlayer(object[] _objs)
    {
        CreatGuidePlayer();
        GameGuideMgr.Instance.isFirstGuide = false;
    }

    public int GetMonsterFactor(MonsterType _type)
    {
        switch (_type)
        {
            case MonsterType.None:
                return GeneralDefine.Instance.NormalMonsterFactor;
            case MonsterType.Hard:
                return GeneralDefine.Instance.HardMonsterFactor;
            case MonsterType.Elite:
                return GeneralDefine.Instance.EliteMonsterFactor;
            case MonsterType.Boss:
                return GeneralDefine.Instance.BossMonsterFactor;
        }
        // Unknown types are logged and fall back to the normal monster factor.
        Debug.LogError("无法识别的类型:" + _type);
        return GeneralDefine.Instance.NormalMonsterFactor;
    }

    public GameObject GetCameraOffsetGo()
    {
        // Returns null until InitOther has run.
        return cameraOffsetGo;
    }
}
