/*
 * Runs a scripted tutorial battle. The constructor picks the leader card from _selectId and fills
 * four CardInfo objects. Start registers handlers for the TeachCommandStart and TeachCommandEnd
 * messages that TeachMgr broadcasts, and schedules a camera tour for after loading. Process
 * notices when the tour ends, then initialises TeachMgr and runs its first step. Each step pauses
 * all actors when it starts and resumes them when it ends, and the handlers carry out the step's
 * effect. Only the leader is spawned with the battle team; the three helpers appear when a
 * MoveToLeader step calls CreatOther. OnEnd unregisters the handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeachDungeon : NormalDungeon
{
    /// <summary>
    /// CreatMob sets this field. The BossSkill and CameraMove steps read it, and so does
    /// TeachMgr.OnCastStart.
    /// </summary>
    public BaseFightObj bossFightObj;

    /// <summary>
    /// These stay null until a MoveToLeader step has run CreatOther. PointToClick steps with
    /// parameters 2 to 4 use them, so those steps must come after it.
    /// </summary>
    private PlayerFightObj fightObjOne;
    private PlayerFightObj fightObjTwo;
    private PlayerFightObj fightObjThree;

    private CardInfo selectCard = new CardInfo();
    private CardInfo teachCardOne = new CardInfo();
    private CardInfo teachCardTwo = new CardInfo();
    private CardInfo teachCardThree = new CardInfo();

    /// <summary>
    /// Indexed by _selectId minus 1029 to pick the leader card.
    /// </summary>
    private int[] selectTeachId = new int[] { 5001, 5002, 5003, 5004 };

    /// <summary>
    /// StartTourCamera sets this, and Process clears it, so the tutorial steps start only once per
    /// tour.
    /// </summary>
    private bool inTour;

    public string otherBirthPos = "pos_000";

    public TeachDungeon(int _selectId)
    {
        dungeonType = DungeonType.Teach;
        //确定主角
        int index = _selectId - 1029;
        TeachMgr.Instance.selectCard = selectTeachId[index];
        // The two arrays are paired by position: the chosen leader id fills selectCard, and the
        // three fixed ids fill the helper cards. The array holds the field objects themselves, so
        // SetRefData fills the fields.
        int[] teachCardId = { selectTeachId[index], 5011, 5012, 5013 };
        CardInfo[] teachCards = { selectCard, teachCardOne, teachCardTwo, teachCardThree };

        for (int i = 0; i < teachCardId.Length; ++i)
        {
            CardInfo card = teachCards[i];
            int cardId = teachCardId[i];
            card.SetRefData(cardId, 11);
        }

        // This read comes after the loop, so selectCard already holds its card data.
        TeachMgr.Instance.selectName = selectCard.cardData.GetName();

        //因为其实不是正常副本 所以我们给他1人未死亡增加1副本
        extraNum = 1;
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());

        //注册事件
        Send.RegisterMsg(SendType.TeachCommandStart, OnTeachCommandStart);
        Send.RegisterMsg(SendType.TeachCommandEnd, OnTeachCommandEnd);
        // The camera tour starts once the stage has loaded; its end starts the tutorial's steps.
        Launch.Coroutine(WaitLoadEnd(StartTourCamera));



        // Sends a semicolon-separated statistics record: user id, server id, that server's name
        // from severList, player id and creatName. The report sent in OnEnd differs only in its
        // first field.
        string sendData = string.Format("6;{0};{1};{2};{3};{4}",
                                        Singleton<Account_ThirdPlatform>.Instance.UserID,
                                        Singleton<LoginMgr>.Instance.serverID,
                                        Singleton<LoginMgr>.Instance.severList[Singleton<LoginMgr>.Instance.serverID].name,
                                        Singleton<PlayerInforMgr>.Instance.playerInfo.id,
                                        Singleton<PlayerInforMgr>.Instance.creatName);
        Singleton<ThirdPlatformMgr>.Instance.statisticalInterface(sendData);
    }

    public override void Process()
    {
        base.Process();

        // Process polls the camera. When the tour has stopped, inTour is cleared first so that
        // this block runs only once. Group 1 of the steps is then loaded, and its first step is
        // executed.
        if (inTour && !OrbitFollowCameraCtrl.inst.IsInTour())
        {
            inTour = false;
            OrbitFollowCameraCtrl.inst.start = true;
            TeachMgr.Instance.Init(1);
            TeachMgr.Instance.ExecuteCommand();

            LifeBarMgr.ToggleLifeBar(true);
        }
    }

    public void StartTourCamera()
    {
        inTour = true;
        OrbitFollowCameraCtrl.inst.TourCamera("roam");
    }


    public override void OnEnd()
    {
        base.OnEnd();

        //移除事件
        Send.UnregisterMsg(SendType.TeachCommandStart, OnTeachCommandStart);
        Send.UnregisterMsg(SendType.TeachCommandEnd, OnTeachCommandEnd);



        string sendData = string.Format("7;{0};{1};{2};{3};{4}",
                                        Singleton<Account_ThirdPlatform>.Instance.UserID,
                                        Singleton<LoginMgr>.Instance.serverID,
                                        Singleton<LoginMgr>.Instance.severList[Singleton<LoginMgr>.Instance.serverID].name,
                                        Singleton<PlayerInforMgr>.Instance.playerInfo.id,
                                        Singleton<PlayerInforMgr>.Instance.creatName);
        Singleton<ThirdPlatformMgr>.Instance.statisticalInterface(sendData);
    }


    /// <summary>
    /// 新手引导开始
    /// </summary>
    /// <param name="_objs"></param>
    private void OnTeachCommandStart(object[] _objs)
    {
        RefTeach curCommand = (RefTeach)_objs[0];
        // Every step pauses the actors. OnTeachCommandEnd resumes them when TeachMgr ends the
        // step.
        PauseActor();
        switch (curCommand.TeachCommand)
        {
            case TeachCommand.PointToClick:
                BaseWindowWrapper<TeachWindow>.instance.StartTeach(curCommand);
                // Parameters 2 to 4 fill one helper's energy and reset its cooldowns. The actual
                // order is issued only when the step ends.
                PointToClickHandle(curCommand);
                break;
            case TeachCommand.KillPlayer:
                PauseActor();
                // Each attacker has all its buffs cleared before it is sent CmdDie.
                foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
                {
                    fightObj.buffMgr.ClearAllBuff();
                    Send.SendMsg(SendType.CmdDie, fightObj.sid);
                }
                break;
            case TeachCommand.EndTeach:
                BaseWindowWrapper<TeachWindow>.instance.StartTeach(curCommand);
                break;
            case TeachCommand.ReturnMain:
                Singleton<PlayerInforMgr>.Instance.Send_RequireRoleList();
                break;
            case TeachCommand.BossSkill:
                // The boss's queued commands are cleared, its energy is raised by 100 and every
                // skill is marked castable, so the cast happens now. When TeachMgr sees that cast
                // start, it ends a step whose EndType is CastStart.
                bossFightObj.commandMng.Clear();
                bossFightObj.CurEnergy += 100f;
                //将boss的技能冷却时间清空
                foreach (SkillActualInfo info in bossFightObj.skillInfoMng.skillActualInfoList.Values)
                {
                    info.CanCast = true;
                }
                ObjectControlMgr.Instance.CastChooseTarget(bossFightObj, bossFightObj.activeSkillId);
                break;

            case TeachCommand.CameraMove:

                OrbitFollowCameraCtrl.inst.checkIsArrive = true;

                // A parameter of 0 follows the focused actor; any other number follows the boss's
                // view object. TeachMgr ends this step when CameraMoveEnd arrives.
                int moveToActor = int.Parse(curCommand.GetCommandParam());
                Transform target = null;
                if (moveToActor == 0)
                {
                    target = FocusActor.Instance.Target.gameObject.transform;
                }
                else
                {
                    target = ObjectViewMgr.Instance.GetObject(bossFightObj.sid).gameObject.transform;
                }

                OrbitFollowCameraCtrl.inst.traceTarget = target;
                break;
            case TeachCommand.MoveToLeader:
                // The helpers are spawned first so that they take part in the move. The centre of
                // the formation is computed from the leader's position, rotation and stand index.
                // Each attacker, the leader included, then gets a SpeedUpMove to its own stand
                // slot around that centre, using the step parameter as a float.
                CreatOther();
                Quaternion rotation = playerFightObj.rotation;
                Vector3 position = ObjectControlMgr.Instance.GetStandCenterPos(playerFightObj.position, rotation, ((PlayerFightObj)playerFightObj).standIndex);
                foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
                {
                    Vector3 endPosition = ObjectControlMgr.Instance.GetStandPos(position, rotation, ((PlayerFightObj)fightObj).standIndex, GeneralDefine.Instance.StandRadius);
                    float param = float.Parse(curCommand.GetCommandParam());
                    fightObj.commandMng.Push(new Command.SpeedUpMove(endPosition, param));
                }
                break;
            case TeachCommand.StopAttack:
                //禁止攻击
                foreach (BaseFightObj temp in ObjectControlMgr.Instance.allObjList.Values)
                {
                    temp.ai.canAtk = false;
                }
                break;
            case TeachCommand.StartAttack:
                //允许攻击
                foreach (BaseFightObj temp in ObjectControlMgr.Instance.allObjList.Values)
                {
                    temp.ai.canAtk = true;
                }
                break;
        }
    }


    private void PointToClickHandle(RefTeach curCommand)
    {
        //确定要控制的是第几个
        int index = int.Parse(curCommand.GetCommandParam());
        PlayerFightObj fightObj = null;
        switch (index)
        {
            case 0: return; //不进行特列处理
            case 1: return;
            case 2:
                fightObj = fightObjOne;
                break;
            case 3:
                fightObj = fightObjTwo;
                break;
            case 4:
                fightObj = fightObjThree;
                break;
        }


        //怒气满
        fightObj.CurEnergy += 100f;

        //将技能时间清空
        foreach (SkillActualInfo info in fightObj.skillInfoMng.skillActualInfoList.Values)
        {
            info.CanCast = true;
        }
    }


    private void OnTeachCommandEnd(object[] _objs)
    {
        RefTeach curCommand = (RefTeach)_objs[0];
        //解除控制
        ResumeActor();

        // Only PointToClick steps have an action when they end. The other steps merely resume the
        // actors.
        if (curCommand.TeachCommand != TeachCommand.PointToClick)
        {
            return;
        }

        //确定要控制的是第几个
        int index = int.Parse(curCommand.GetCommandParam());

        switch (index)
        {
            case 0:

                //移动到指定地点
                Vector3 position = MobRefreshMgr.Instance.GetPosByID(dungeonId, "ClickGo");
                playerFightObj.commandMng.Push(new Command.Move(position));
                break;
            case 1:
                //暂停自动战斗
                Send.SendMsg(SendType.AutoBattle);
                break;
            case 2:
                // Parameter 2: helper one drops its queued commands and targets the nearest enemy
                // within MaxRange. The cast distance is CastDistance divided by 100 and multiplied
                // by FixCastDisFactor; for example, 500 with a factor of 1 gives 5. If the target
                // is out of range, a SpeedUpMove is queued ahead of the Attack.
                fightObjOne.commandMng.Clear();
                RefSkillInfo RefSkillData = RefSkillInfo.GetRefSkillInfo(fightObjOne.activeSkillId);
                BaseFightObj objOne = SkillUtility.GetNearestObj(fightObjOne, ObjectControlMgr.Instance.GetEnemyList(FightGroupType.Attacker), GeneralDefine.Instance.MaxRange);
                float realDistance = ObjectControlMgr.Instance.GetRealCastDistance(objOne, RefSkillData.CastDistance / 100f * GeneralDefine.Instance.FixCastDisFactor);
                if (!SkillUtility.WithinTheRange(fightObjOne.position, objOne.position, realDistance))
                {
                    fightObjOne.commandMng.Push(new Command.SpeedUpMove(objOne.position, GeneralDefine.Instance.AutoBattleSpeedUp, realDistance, objOne.sid, true));
                }
                fightObjOne.commandMng.Push(new Command.Attack(fightObjOne.activeSkillId, objOne));
                break;
            case 3:
                fightObjTwo.commandMng.Clear();
                // The Attack is queued, and then every object's animation speed is set back to 1.
                // TeachMgr.OnCastStart set it to 0 when the boss began casting.
                fightObjTwo.commandMng.Push(new Command.Attack(fightObjTwo.activeSkillId, bossFightObj));
                foreach (BaseFightObj temp in ObjectControlMgr.Instance.allObjList.Values)
                {
                    Send.SendMsg(SendType.CmdAnimSpeedChange, temp.sid, 1f);
                }
                break;
            case 4:
                fightObjThree.commandMng.Clear();
                fightObjThree.commandMng.Push(new Command.Attack(fightObjThree.activeSkillId, bossFightObj));
                break;
        }
    }


    /// <summary>
    /// 暂停角色动作
    /// </summary>
    private void PauseActor()
    {
        ObjectControlMgr.Instance.PauseActor();
    }

    /// <summary>
    /// 恢复角色动作
    /// </summary>
    private void ResumeActor()
    {
        ObjectControlMgr.Instance.ResumeActor();
    }



    /// <summary>
    /// The players and _groupType arguments are ignored; only the leader is created here.
    /// </summary>
    protected override IEnumerator CreatBattleTeam(List<CardInfo> players, FightGroupType _groupType)
    {
        //只是创建自己的 其他的在任务开启时候创建
        CreatLeader();

        AddCreatProgress();

        //等一下，否则播放出生入场动作时，有可能获取不到PlayerFightObj,获取不到攻击坐标
        yield return null;

        foreach(BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            RefCard refCard = RefCard.GetCardData(fightObj.cardId);
            // The warning range is WatchRange divided by 100 and multiplied by FixWarningFactor;
            // for example, 800 with a factor of 1 gives 8.
            fightObj.warningRange = refCard.WatchRange / 100f * GeneralDefine.Instance.FixWarningFactor;
        }
    }

    protected override IEnumerator CreatMob()
    {
        yield return CoDelegator.Coroutine(base.CreatMob());

        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.defendObjList.Values)
        {
            ((MobAI)fightObj.ai).autoCastSkill = false;
            ((MobAI)fightObj.ai).canPatrol = false;

            // The mob whose card id equals 5025 becomes bossFightObj; if several match, the last
            // one wins.
            if (((MobFightObj)fightObj).cardId == 5025)
            {
                bossFightObj = fightObj;
            }
            RefCard refCard = RefCard.GetCardData(fightObj.cardId);
            fightObj.warningRange = refCard.WatchRange / 100f * GeneralDefine.Instance.FixWarningFactor;
        }
    }


    protected override void InitBattleTeam()
    {
        // battleTeam is emptied, not filled, which is consistent with CreatBattleTeam ignoring its
        // players argument.
        battleTeam.Clear();
    }

    private void CreatLeader()
    {
        Vector3 leaderPos = MobRefreshMgr.Instance.GetPosByID(dungeonId, birthPos);
        CardInfo card = selectCard;
        // This local variable is not the inherited playerFightObj of the same name; this method
        // leaves that field unchanged.
        PlayerFightObj playerFightObj = new PlayerFightObj();
        playerFightObj.Init(SidCreatMgr.Instance.GetSid(), card, 0, 3, 0);
        Vector3 direction = MobRefreshMgr.Instance.GetEularByID(dungeonId, birthPos);
        // With helpAttackTarget off, the leader's AI does not join in on its allies' targets.
        playerFightObj.ai.helpAttackTarget = false;
        ObjectControlMgr.Instance.AddObj(playerFightObj, FightGroupType.Attacker, true);

        //创建视图
        Send.SendMsg(SendType.RefreshPlayerView, playerFightObj.sid, playerFightObj.teamIndex, card, FightGroupType.Attacker);
        //创建角色
        Send.SendMsg(SendType.CreatPlayer,
             playerFightObj.sid, playerFightObj.cardId, playerFightObj.teamIndex,
            leaderPos, FightGroupType.Attacker, direction);
    }

    private void CreatOther()
    {
        Vector3 birthPos = MobRefreshMgr.Instance.GetPosByID(dungeonId, otherBirthPos);
        // The null in slot 0 lines i up with the helper's team index 1 to 3, and squareIndex
        // becomes 0 to 2. For example, teachCardTwo has i = 2 and squareIndex 1, and it becomes
        // fightObjTwo.
        CardInfo[] teamUnitList = { null, teachCardOne, teachCardTwo, teachCardThree };
        for (int i = 1; i < teamUnitList.Length; ++i)
        {
            CardInfo card = teamUnitList[i];
            if (null == card) continue;
            int squareIndex = i - 1;
            PlayerFightObj fightObj = new PlayerFightObj();
            fightObj.Init(SidCreatMgr.Instance.GetSid(), card, i, squareIndex, 0);
            Vector3 direction = MobRefreshMgr.Instance.GetEularByID(dungeonId, otherBirthPos);
            Quaternion rotation = Quaternion.Euler(direction);
            //位置在add之前计算，自己要站自己位置去掉
            Vector3 standPos = ObjectControlMgr.Instance.GetStandPos(birthPos,
                                rotation,
                                squareIndex, GeneralDefine.Instance.StandRadius);
            ObjectControlMgr.Instance.AddObj(fightObj, FightGroupType.Attacker, true);

                        
            if (1 == i) fightObjOne = fightObj;
            else if (2 == i) fightObjTwo = fightObj;
            else if (3 == i) fightObjThree = fightObj;
            //创建视图
            Send.SendMsg(SendType.RefreshPlayerView, fightObj.sid, fightObj.teamIndex, card, FightGroupType.Attacker);

            //创建角色
            Send.SendMsg(SendType.CreatPlayer,
                 fightObj.sid, fightObj.cardId, fightObj.teamIndex,
                standPos, FightGroupType.Attacker, direction);
            
        }
    }


    protected override void CheckDefenderDie(BaseFightObj obj)
    {
        // Base defender-death handling is replaced: the only effect is a NotifyDie message, which
        // TeachMgr uses to start KillMonster-triggered steps.
        Send.SendMsg(SendType.NotifyDie, obj);
    }


    /// <summary>
    /// Attack state changes are ignored in this dungeon.
    /// </summary>
    protected override void OnAttackStateChange(object[] _objs)
    {
    }
}
