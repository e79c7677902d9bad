/*
 * Runs a tower-defence dungeon in which three player squads, each stationed at a tower, and a gate
 * hold off waves of mobs that walk a fixed path ending at the gate. Start builds the combat
 * window, the gate and the squads and queues the first wave. Play then begins at once, or after a
 * first-time camera tour ends. Each Process tick rescales the 3D UI, ticks the tower teams, spawns
 * due mobs from the queued wave and counts down to the next wave. CheckDie declares victory once
 * every counted mob has died, or failure when the gate falls or at most one attacker is left; UI
 * requests registered in InitMsg steer the camera and the squads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DefenseTDDungeon : BaseDungeon
{
    /// <summary>
    /// Seconds between the end of one wave's spawning and the loading of the next wave; read once
    /// from GeneralDefine when the dungeon object is built.
    /// </summary>
    private float waveWaitTime = Singleton<GeneralDefine>.Instance.TDWaveTime; // 每波的间隔时间

    public bool NeedTour = false;

    /// <summary>
    /// One birth-position ID per tower, split from the birth-position string in Init; entries 0, 1
    /// and 2 are paired with teamOne, teamTwo and teamThree in CreatPlayer.
    /// </summary>
    private string[] towerBirhPos;

    /// <summary>
    /// Filled in CreatPlayer in the same order as towerBirhPos, so a list index is also the tower
    /// index used by focus requests and by the TeamAllDead message.
    /// </summary>
    private List<TowerTeamAI> towerTeamList = new List<TowerTeamAI>(); // 我方战斗小队

    private Vector3 ShowAllPos = Vector3.zero;

    #region 怪物刷新相关
    /// <summary>
    /// Time.time of the last mob spawn, or of loading the current wave; each queued entry's delay
    /// is measured from it.
    /// </summary>
    private float lastMobTime;

    /// <summary>
    /// Refresh entries of the loaded wave not yet spawned, keyed by entry ID; an empty list means
    /// the wave has fully spawned and the next-wave countdown may run.
    /// </summary>
    private Dictionary<int, RefRefreshMob> waitRefreshList = new Dictionary<int, RefRefreshMob>();
    private Dictionary<int, RefRefreshMob> creatList = new Dictionary<int, RefRefreshMob>();

    private int totalWave; // 总波次
    /// <summary>
    /// Set to the CreatWave of the most recently spawned mob.
    /// </summary>
    private int curCreatWave; // 已经产出过的波次
    /// <summary>
    /// Index of the next wave RefreshNextMob will try to load; once it passes totalWave, no more
    /// waves load.
    /// </summary>
    private int curWave; // 即将产出的波次

    /// <summary>
    /// Counts refresh entries whose first mob has card data; CheckDie declares victory when
    /// killMobNum reaches exactly this value.
    /// </summary>
    private int totalMobNum = 0; // 该关卡总怪物数量
    /// <summary>
    /// Raised when a mob is taken from the wait list and lowered when a defender dies.
    /// </summary>
    private int curMobNum = 0; // 当前怪物数量
    private int killMobNum = 0; // 已击杀怪物数量
    /// <summary>
    /// Seconds accumulated toward waveWaitTime; OnQuickWave sets it to the limit to skip the wait.
    /// </summary>
    private float waveCurTime; // 波次倒计时
    #endregion

    /// <summary>
    /// Empty object the camera traces; focusing, panning and starting move this object rather than
    /// the camera itself.
    /// </summary>
    private GameObject cameraOffsetGo;

    private int gateCardId;
    private TowerGateFightObj gateFightObj;
    /// <summary>
    /// True while the first-time camera tour plays; Process calls StartHandle once the tour reports
    /// it has finished.
    /// </summary>
    private bool inTour = false;

    List<CardInfo> teamOne;
    List<CardInfo> teamTwo;
    List<CardInfo> teamThree;

    int mineId;

    /// <summary>
    /// Mob path points built in InitMovePosList and handed to every spawned mob.
    /// </summary>
    List<Vector3> movePosList = new List<Vector3>();

    /// <summary>
    /// Copies each team list so the caller's lists are left untouched, then removes entries
    /// matching Predicate from the copies. NeedTour stays true until StartTourCamera saves the
    /// per-player local flag.
    /// </summary>
    public DefenseTDDungeon(int _gateCardId, List<CardInfo> _teamOne, List<CardInfo> _teamTwo, List<CardInfo> _teamThree, int _mineId)
    {
        this.gateCardId = _gateCardId;
        this.mineId = _mineId;

        this.dungeonType = DungeonType.TDDefense;
        teamOne = new List<CardInfo>(_teamOne);
        teamOne.RemoveAll(Predicate);
        teamTwo = new List<CardInfo>(_teamTwo);
        teamTwo.RemoveAll(Predicate);
        teamThree = new List<CardInfo>(_teamThree);
        teamThree.RemoveAll(Predicate);

        // 首次进入塔防防守战需要镜头巡游
        NeedTour = !LocalSave.GetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "DefenseTDTour");
    }

    public override void Init(int _levelId, string _staticPos, string _birthPos)
    {
        base.Init(_levelId, _staticPos, _birthPos);
        // CreatPlayer creates one tower team per piece of this split, in order.
        towerBirhPos = _birthPos.Split(';');
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());

        BaseWindowWrapper<TDCombatWindow>.instance.InitCombatWindow(teamOne, teamTwo, teamThree);
        BaseWindowWrapper<TDCombatWindow>.instance.DoOpen();

        cameraOffsetGo = new GameObject();
        cameraOffsetGo.name = "cameraOffsetGo";
        // Creation progress is counted per card: CreatBattleTeam calls AddCreatProgress once for
        // each player it creates.
        this.totalCreatNum = teamOne.Count + teamTwo.Count + teamThree.Count;
        InitMsg();
        InitMovePosList();
        // Wave totals must be known before RefreshNextMob loads the first non-empty wave into
        // waitRefreshList; those mobs only spawn after started is set, because Process returns
        // early until then.
        StatMobInfo();
        RefreshNextMob();

        CreatOther();
        // Waits for every squad to be built before play can start, because StartHandle places the
        // camera on towerTeamList[0].
        yield return CoDelegator.Coroutine(CreatPlayer());

        // When a tour is pending, starting is deferred: StartTourCamera begins the tour and
        // Process calls StartHandle when it ends.
        if (!NeedTour)
        {
            StartHandle();
        }
    }

    public override void OnEnd()
    {
        base.OnEnd();

        // Removes the same five handlers InitMsg registered, so a finished dungeon stops reacting
        // to UI requests.
        ClearMsg();

        for (int i = 0; i < towerTeamList.Count; i++)
        {
            TowerTeamAI towerTeam = towerTeamList[i];
            if (towerTeam != null)
            {
                towerTeam.HideRangeGo();
            }
        }
        towerTeamList.Clear();
    }

    void InitMsg()
    {
        // Each registration here has a matching UnregisterMsg in ClearMsg; adding a request type
        // means changing both methods.
        Req.RegisterMsg(ReqType.ReqQuickWave, OnQuickWave);
        Req.RegisterMsg(ReqType.ReqFocusTower, this.OnReqFocusTower);
        Req.RegisterMsg(ReqType.ReqShowAll, OnShowAll);
        Req.RegisterMsg(ReqType.ReqTowerTeamMove, this.OnReqTowerTeamMove);
        Req.RegisterMsg(ReqType.ReqTowerCameraMove, this.OnReqTowerCameraMove);
    }

    void ClearMsg()
    {
        Req.UnregisterMsg(ReqType.ReqQuickWave, OnQuickWave);
        Req.UnregisterMsg(ReqType.ReqFocusTower, this.OnReqFocusTower);
        Req.UnregisterMsg(ReqType.ReqShowAll, OnShowAll);
        Req.UnregisterMsg(ReqType.ReqTowerTeamMove, this.OnReqTowerTeamMove);
        Req.UnregisterMsg(ReqType.ReqTowerCameraMove, this.OnReqTowerCameraMove);
    }

    /// <summary>
    /// Builds the squads one tower at a time, waiting for each team's coroutine to finish before
    /// moving to the next tower; tower i gets team i and TeamTypeList[i].
    /// </summary>
    IEnumerator CreatPlayer()
    {
        TeamType[] TeamTypeList = new TeamType[3] { TeamType.TDTower_1, TeamType.TDTower_2, TeamType.TDTower_3 };
        for (int i = 0; i < towerBirhPos.Length; i++)
        {
            string towerPos = towerBirhPos[i];
            TowerTeamAI towerTeamAI = new TowerTeamAI(towerPos, Singleton<MobRefreshMgr>.Instance.GetPosByID(this.dungeonId, towerPos));
            towerTeamList.Add(towerTeamAI);
            List<CardInfo> battleTeam = null;
            switch (i)
            {
                case 0:
                    battleTeam = teamOne;
                    break;
                case 1:
                    battleTeam = teamTwo;
                    break;
                case 2:
                    battleTeam = teamThree;
                    break;
                default:
                    break;
            }
            yield return CoDelegator.Coroutine(CreatBattleTeam(battleTeam, towerTeamAI, TeamTypeList[i]));
        }
    }

    /// <summary>
    /// Members are created in list order but placed by standId, which is their index in a copy
    /// sorted with SortByStandId. Example: if the sort moves the second card to the front, that
    /// card gets standId 0 but keeps teamIndex 1.
    /// </summary>
    IEnumerator CreatBattleTeam(List<CardInfo> players, TowerTeamAI towerTeam, TeamType teamType)
    {
        int LENGTH = players.Count;
        List<CardInfo> sortList = new List<CardInfo>(players.ToArray());
        sortList.Sort(SortByStandId);

        Vector3 centerPos = towerTeam.towerPos;
        for (int teamIndex = 0; teamIndex < LENGTH; teamIndex++)
        {
            CardInfo cardInfo = players[teamIndex];
            if (cardInfo == null)
            {
                continue;
            }
            int standId = sortList.IndexOf(cardInfo);
            // The first card's leader skill is stored as the Attacker group skill, and every
            // member reads it back; because teams are built one after another, each member gets
            // its own team's leader skill.
            if (teamIndex == 0)
            {
                int getTeamSkillId = cardInfo.cardData.LeaderSkillID;
                Singleton<ObjectControlMgr>.Instance.SetTeamSkillId(FightGroupType.Attacker, getTeamSkillId);
            }
            int teamSkillId = Singleton<ObjectControlMgr>.Instance.GetTeamSkillId(FightGroupType.Attacker);
            TowerPlayerFightObj fightObj = new TowerPlayerFightObj(teamType);
            fightObj.Init(Singleton<SidCreatMgr>.Instance.GetSid(), cardInfo, teamIndex, standId, teamSkillId);

            Vector3 euler = Singleton<MobRefreshMgr>.Instance.GetEularByID(this.dungeonId, towerTeam.pos);
            Quaternion rotation = Quaternion.Euler(euler);
            // Spawn slot standId around the tower centre, turned by the tower position's stored
            // euler and spread by StandRadius.
            Vector3 creatPos = Singleton<ObjectControlMgr>.Instance.GetStandPos(centerPos, rotation, standId, Singleton<GeneralDefine>.Instance.StandRadius);
            Singleton<ObjectControlMgr>.Instance.AddObj(fightObj, FightGroupType.Attacker, true);
            towerTeam.AddOnePlayer(fightObj);
            ((TowerPlayerAI)fightObj.ai).SetTeamAI(towerTeam);

            Send.SendMsg(SendType.CreatPlayer, new object[] { fightObj.sid, fightObj.cardId, fightObj.teamIndex, creatPos, FightGroupType.Attacker, euler });
            this.AddCreatProgress();
            // Creates one player per frame.
            yield return null;
        }
    }

    /// <summary>
    /// Example: entries with CreatWave 0, 2 and 2 give totalMobNum 3 and totalWave 2. totalWave is
    /// at least 1 even when every entry is wave 0 or skipped, and entries whose first MobID has no
    /// card data are left uncounted.
    /// </summary>
    void StatMobInfo()
    {
        curWave = 0;
        totalWave = 0;
        totalMobNum = 0;
        Dictionary<int, RefRefreshMob> allRef = Singleton<MobRefreshMgr>.Instance.GetDungeonMob(dungeonId);
        foreach (RefRefreshMob temp in allRef.Values)
        {
            RefCard refCard = RefCard.GetCardData(temp.MobID[0]);
            if (refCard == null)
            {
                continue;
            }
            totalMobNum++;
            totalWave = Mathf.Max(Mathf.Max(temp.CreatWave, totalWave), 1);
        }
    }

    private void InitMovePosList()
    {
        // Order matters: mobs walk these points in sequence, and pos_666 is also where CreatOther
        // places the gate.
        foreach (string temp in new string[] { "pos_101", "pos_201", "pos_301", "pos_666" })
        {
            Vector3 pos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, temp);
            movePosList.Add(pos);
        }
    }

    public override void Process()
    {
        base.Process();

        // 防御战首次游戏需要镜头巡游 巡游时不做逻辑
        if (inTour && !OrbitFollowCameraCtrl.inst.IsInTour())
        {
            StartHandle();
        }

        // Everything below waits for StartHandle and stops once the fight has ended; the tour
        // check above runs first because it is what sets started.
        if (started == false || ended)
            return;

        UpdateUISize();

        for (int i = 0; i < towerTeamList.Count; i++ )
        {
            TowerTeamAI towerTeam = towerTeamList[i];
            towerTeam.Process();
        }

        // Spawning runs before the wave timer, so when a wave spawns its last mob in this tick,
        // the countdown starts in the same tick.
        RefreshCurMob();
        RefreshWaveInfo();
    }

    /// <summary>
    /// Needs at least one tower team. Points the camera at the offset object on the first tower,
    /// enables camera control and battle logic, and announces wave 1 of totalWave.
    /// </summary>
    void StartHandle()
    {
        OrbitFollowCameraCtrl.inst.SetTraceTarget(this.cameraOffsetGo.transform, false);
        this.cameraOffsetGo.transform.position = towerTeamList[0].towerPos;
        inTour = false;
        OrbitFollowCameraCtrl.inst.start = true;
        started = true;

        Send.SendMsg(SendType.ChangeBattleWave, new object[] { 1, totalWave });
    }

    float lastCameraDest;
    /// <summary>
    /// Shrinks the 3D UI root linearly as the camera's target distance grows past TDUIStandardDis,
    /// clamped to the range 0 to 1. Example: standard 20 and rate 40 at distance 30 give 1 - 10/40
    /// = 0.75; a distance of 60 or more gives 0.
    /// </summary>
    void UpdateUISize()
    {
        if (lastCameraDest == OrbitFollowCameraCtrl.inst.destDistance)
            return;
        float scaleFactor = 1;
        if (OrbitFollowCameraCtrl.inst.destDistance > Singleton<GeneralDefine>.Instance.TDUIStandardDis)
        {
            scaleFactor = 1.0f - (OrbitFollowCameraCtrl.inst.destDistance - Singleton<GeneralDefine>.Instance.TDUIStandardDis) / Singleton<GeneralDefine>.Instance.TDUIChangeRate;
        }
        scaleFactor = Mathf.Min(scaleFactor, 1.0f);
        scaleFactor = Mathf.Max(scaleFactor, 0.0f);

        UI3DWidgetManager.GetRoot().transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }

    /// <summary>
    /// Does nothing unless a tour is needed; the flag is saved as the tour starts, so later entries
    /// skip it.
    /// </summary>
    public void StartTourCamera()
    {
        if (NeedTour)
        {
            inTour = true;
            OrbitFollowCameraCtrl.inst.TourCamera("TD");
            LocalSave.SetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "DefenseTDTour", true);
        }
    }

    #region 怪物批量刷新相关
    /// <summary>
    /// Walks a copy of the wait list so entries can be removed while iterating. Each entry's
    /// CreatDelay, in milliseconds, counts from the previous spawn, and the walk stops at the first
    /// entry not yet due, so delays chain. Example: delays 0, 500 and 500 spawn at load time, 0.5 s
    /// later and 1.0 s later; zero-delay entries after a due one spawn in the same tick.
    /// </summary>
    private void RefreshCurMob()
    {
        if (waitRefreshList.Count == 0)
        {
            return;
        }
        Dictionary<int, RefRefreshMob> copyList = new Dictionary<int, RefRefreshMob>(waitRefreshList);
        Dictionary<int, RefRefreshMob> createList = new Dictionary<int, RefRefreshMob>();
        foreach (KeyValuePair<int, RefRefreshMob> temp in copyList)
        {
            float time = Time.time - lastMobTime;
            if (time >= temp.Value.CreatDelay / 1000f)
            {
                waitRefreshList.Remove(temp.Key);
                createList.Add(temp.Key, temp.Value);
                curMobNum++;
                lastMobTime = Time.time;
            }
            else
            {
                break;
            }
        }
        if (createList.Count != 0)
        {
            // The coroutine spreads creation over frames; the entries have already left the wait
            // list, so they are not picked again.
            CoDelegator.Coroutine(CreatMobWithList(createList));
        }
    }

    /// <summary>
    /// The countdown runs only after the current wave has fully spawned and while waves remain; it
    /// does not wait for mobs to die. The UI gets the whole seconds left, or -1 when the next wave
    /// loads.
    /// </summary>
    private void RefreshWaveInfo()
    {
        if (waitRefreshList.Count != 0)
        {
            return;
        }
        if (this.totalWave < this.curWave)
        {
            return;
        }
        waveCurTime += Time.deltaTime;
        if (waveCurTime > waveWaitTime)
        {
            RefreshNextMob();
            waveCurTime = 0;
            Send.SendMsg(SendType.ChangeBattleTime, new object[] { -1 });
        }
        else
        {
            Send.SendMsg(SendType.ChangeBattleTime, new object[] { (int)(waveWaitTime - waveCurTime) });
        }
    }

    /// <summary>
    /// Scans upward from curWave for the first wave that has entries, skips empty waves, and leaves
    /// curWave one past the wave it loads. Example: totalWave 3, curWave 2, wave 2 empty, wave 3
    /// filled: curWave becomes 3, wave 3 loads, ChangeBattleWave(3, 3) is sent, curWave ends at 4
    /// and no further wave loads.
    /// </summary>
    private void RefreshNextMob()
    {
        if (this.totalWave < this.curWave)
        {
            return;
        }
        for (int i = curWave; i <= totalWave; i++)
        {
            Dictionary<int, RefRefreshMob> allRef = Singleton<MobRefreshMgr>.Instance.GetDungeonMobWithWave(dungeonId, curWave);
            if (allRef.Count != 0)
            {
                lastMobTime = Time.time;
                // Wave 0 is not announced here; StartHandle sends the opening wave message.
                if (curWave > 0)
                {
                    Send.SendMsg(SendType.ChangeBattleWave, new object[] { curWave, totalWave });
                }
                waitRefreshList.Clear();
                foreach (RefRefreshMob temp in allRef.Values)
                {
                    waitRefreshList.Add(temp.ID, temp);
                }
                curWave++;
                break;
            }
            curWave++;
        }
    }

    IEnumerator CreatMobWithList(Dictionary<int, RefRefreshMob> mobList)
    {
        foreach (RefRefreshMob temp in mobList.Values)
        {
            CreatOneMob(temp);
            yield return null;
        }
    }

    /// <summary>
    /// Each entry spawns one mob, with its card ID and spawn position picked at random from the
    /// entry's lists; integer Random.Range excludes its upper bound, so any index picked is inside
    /// the list.
    /// </summary>
    private void CreatOneMob(RefRefreshMob temp)
    {
        TowerMobFightObj fightObj = new TowerMobFightObj();
        int mobId = temp.MobID[Random.Range(0, temp.MobID.Count)];
        string pos = temp.Pos[Random.Range(0, temp.Pos.Count)];
        fightObj.Init(Singleton<SidCreatMgr>.Instance.GetSid(), mobId, movePosList);
        fightObj.group = temp.Group;
        fightObj.isBoss = false;
        fightObj.RefreshId = temp.ID;

        Vector3 creatPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(temp.DungeonID, pos);
        Vector3 euler = Singleton<MobRefreshMgr>.Instance.GetEularByID(temp.DungeonID, pos);

        ((TowerMobAI)fightObj.ai).SetMovePos(movePosList);
        Singleton<ObjectControlMgr>.Instance.AddObj(fightObj, FightGroupType.Defender, true);
        Send.SendMsg(SendType.CreatMob, new object[] { fightObj.sid, fightObj.cardId, creatPos, false, euler });
        curCreatWave = temp.CreatWave;
    }
    #endregion

    #region 界面相关
    /// <summary>
    /// Ignored while the current wave is still spawning. Setting the timer to the limit lets the
    /// next RefreshWaveInfo tick push it past waveWaitTime and load the next wave.
    /// </summary>
    void OnQuickWave(object[] _objs)
    {
        if( waitRefreshList.Count != 0)
        {
            return;
        }
        waveCurTime = waveWaitTime;
    }

    void OnReqFocusTower(object[] _objs)
    {
        // _objs[0] must be a boxed int that is a valid index into towerTeamList.
        int towerIndex = (int)_objs[0];
        SelectTowerHandle(towerIndex);
    }

    /// <summary>
    /// Towers 0 and 1 have their own side angles and every other index uses the third; the height
    /// angle and distance are the same for all towers.
    /// </summary>
    void SelectTowerHandle(int towerIndex)
    {
        cameraOffsetGo.transform.position = towerTeamList[towerIndex].towerPos;
        float sideSub = 0;
        switch(towerIndex)
        {
            case 0:
                {
                    sideSub = Singleton<GeneralDefine>.Instance.TDFocusCameraSideOne;
                }
                break;
            case 1:
                {
                    sideSub = Singleton<GeneralDefine>.Instance.TDFocusCameraSideTwo;
                }
                break;
            default:
                {
                    sideSub = Singleton<GeneralDefine>.Instance.TDFocusCameraSideThree;
                }
                break;
        }
        OrbitFollowCameraCtrl.inst.destCameraRotSide = sideSub;
        OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.TDFocusCameraUp;
        OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.TDFocusCameraDistance;
    }

    /// <summary>
    /// Toggles between overview and focus distance; the exact float comparison holds because
    /// destDistance is assigned from these same values.
    /// </summary>
    void OnShowAll(object[] _objs)
    {
        if (OrbitFollowCameraCtrl.inst.destDistance == Singleton<GeneralDefine>.Instance.TDAllCameraDistance)
        {
            OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.TDFocusCameraDistance;
        }
        else
        {
            OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.TDAllCameraDistance;
        }
    }

    void OnReqTowerCameraMove(object[] _objs)
    {
        Vector3 pos = (Vector3)_objs[0];
        // Only X and Z follow the request; the offset object keeps its height.
        cameraOffsetGo.transform.position = Unity.SetY(pos, cameraOffsetGo.transform.position.y);
    }

    /// <summary>
    /// Picks the first tower whose horizontal range contains the ground point and which still has
    /// members, then sends each member able to act to its own slot in a formation built around that
    /// point.
    /// </summary>
    void OnReqTowerTeamMove(object[] _objs)
    {
        Vector3 pos = (Vector3)_objs[0];
        pos = Unity.SetY(pos, 0);
        TowerTeamAI towerTeam = null;
        for (int i = 0; i < towerTeamList.Count; i++)
        {
            TowerTeamAI tempTeam = towerTeamList[i];
            if (Vector3.Distance(pos, Unity.SetY(tempTeam.towerPos, 0)) <= tempTeam.towerRange && tempTeam.teamPlayerList.Count > 0)
            {
                towerTeam = tempTeam;
                break;
            }
        }
        if (towerTeam == null)
        {
            return;
        }
        BaseFightObj sidePlayer = towerTeam.teamPlayerList[0];
        // The first member is the reference: the facing runs from it toward the point, and the
        // formation centre comes from the point and that member's stand index.
        Quaternion rotationY = Singleton<ObjectControlMgr>.Instance.GetStandRotation(sidePlayer.position, pos);
        Vector3 center = Singleton<ObjectControlMgr>.Instance.GetStandCenterPos(pos, rotationY, ((PlayerFightObj)sidePlayer).standIndex);
        // Every member receives this same distance in its FixedTimeMove, measured from the
        // reference member only.
        float lineDis = Vector3.Distance(sidePlayer.position, pos);
        for (int i = 0; i < towerTeam.teamPlayerList.Count; i++)
        {
            BaseFightObj temp = towerTeam.teamPlayerList[i];
            // Members that are controlled, in an untimed skill check or dead get no move.
            if (temp.InBeControlled || temp.skillInfoMng.inUntimeCheck || temp.IsDeath())
            {
                continue;
            }
            // A member casting its active skill keeps the cast and its queued commands; the move
            // is still pushed behind them.
            if (temp.InAttack && temp.skillInfoMng.castSkillId == temp.activeSkillId)
            {
                Debug.LogWarning("正在放大招 取消会出事哦");
            }
            else
            {
                temp.skillInfoMng.CastStop();
                temp.commandMng.Clear();
            }
            Vector3 nextPos = Singleton<ObjectControlMgr>.Instance.GetStandPos(center, rotationY, ((PlayerFightObj)temp).standIndex, Singleton<GeneralDefine>.Instance.StandRadius);
            temp.commandMng.Push(new Command.FixedTimeMove(nextPos, lineDis, 0f, 0, false, false));
        }
    }

    #endregion

    /// <summary>
    /// Creates the gate from gateCardId at pos_666, the last path point, adds it to the Attacker
    /// group like the squads, and announces it.
    /// </summary>
    void CreatOther()
    {
        ShowAllPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(this.dungeonId, "pos_555");
        gateFightObj = new TowerGateFightObj();
        gateFightObj.Init(Singleton<SidCreatMgr>.Instance.GetSid(), this.gateCardId);
        Singleton<ObjectControlMgr>.Instance.AddObj(gateFightObj, FightGroupType.Attacker, false);
        Vector3 pos = Singleton<MobRefreshMgr>.Instance.GetPosByName("pos_666");
        Vector3 euler = Singleton<MobRefreshMgr>.Instance.GetEularByID(dungeonId, "pos_666");

        Send.SendMsg(SendType.CreatGate, new object[] { gateFightObj.sid, this.gateCardId, pos, FightGroupType.Attacker, euler });
    }

    /// <summary>
    /// Only objects with the Player role count here, on either side.
    /// </summary>
    public override void CheckDie(BaseFightObj obj)
    {
        base.CheckDie(obj);
        if(ended)
        {
            return;
        }
        if (obj.roleType != RoleType.Player)
        {
            return;
        }

        if (obj.fightGroupType == FightGroupType.Defender)
        {
            this.curMobNum--;
            this.killMobNum++;
            if (killMobNum == totalMobNum)
            {
                Send.SendMsg(SendType.CmdShowKillBoss, new object[] { obj.sid });
                VictoryHandle();
            }
        }
        else if (obj.fightGroupType == FightGroupType.Attacker)
        {
            // Losing the gate fails the fight.
            if (obj.sid == gateFightObj.sid)
            {
                FailHandle();
            }
            // The fight also fails when at most one entry remains in the attacker list.
            if (Singleton<ObjectControlMgr>.Instance.attackObjList.Count <= 1)
            {
                FailHandle();
            }
            // Removes the dead member from its squad; the TeamAllDead message carries the tower
            // index.
            for (int i = 0; i < towerTeamList.Count; i++)
            {
                TowerTeamAI towerTeam = towerTeamList[i];
                if (towerTeam.teamPlayerList.Contains(obj))
                {
                    towerTeam.teamPlayerList.Remove(obj);
                    if (towerTeam.teamPlayerList.Count == 0)
                    {
                        Send.SendMsg(SendType.TeamAllDead, new object[] { i });
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sends a victory command to each attacker with the Player role, skipping the gate, then after
    /// ShowResultWindowTime sends the mine claim through SendWinMsg.
    /// </summary>
    protected override void VictoryHandle()
    {
        foreach (BaseFightObj temp in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if(temp.roleType != RoleType.Player || temp is TowerGateFightObj)
            {
                continue;
            }
            Send.SendMsg(SendType.CmdVictory, new object[] { temp.sid });
        }
        base.VictoryHandle();
        delayTime = Singleton<GeneralDefine>.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(SendWinMsg, true));
    }


    void SendWinMsg()
    {
        Singleton<GuildTDMgr>.Instance.Send_C1226_GuildTD_ObtainMine(this.mineId);
    }

    /// <summary>
    /// Opens the lose window after the base failure handling.
    /// </summary>
    protected override void FailHandle()
    {
        base.FailHandle();
        BaseWindowWrapper<LoseWindow>.instance.OpenLoseWindow();
    }

    /// <summary>
    /// Returns the camera trace target created in Start; it is null until Start has run.
    /// </summary>
    public GameObject GetCameraOffsetGo()
    {
        return cameraOffsetGo;
    }
}
