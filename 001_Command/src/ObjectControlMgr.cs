/*
 * Keeps every fight object in a registry keyed by sid, split into attacking and defending sides,
 * and turns requests and notifications from the Req message system into command queues on those
 * objects. The constructor registers the handlers, so they run whenever the matching Req message
 * is sent. Move requests place the attacking team in a formation around a point snapped to the
 * navmesh, and each member's slot comes from its standIndex. Skill casts go from a button request
 * through CastChooseTarget, which finds a target, to TryCastSkill, which queues an approach move
 * if one is needed and then an attack. Clear empties all three dictionaries and resets both team
 * skill ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectControlMgr : Singleton<ObjectControlMgr>
{
    #region Variable
    /// <summary>
    /// Every registered fight object, keyed by sid. AddObj also writes each entry of attackObjList
    /// and defendObjList here, and RemoveObject drops a sid from all three, so a sid lookup only
    /// needs this dictionary.
    /// </summary>
    public Dictionary<int, BaseFightObj> allObjList = new Dictionary<int, BaseFightObj>();
    /// <summary>
    /// Attackers keyed by sid. AddObj puts every object whose group is not Attacker into
    /// defendObjList below.
    /// </summary>
    public Dictionary<int, BaseFightObj> attackObjList = new Dictionary<int, BaseFightObj>();
    public Dictionary<int, BaseFightObj> defendObjList = new Dictionary<int, BaseFightObj>();

    /// <summary>
    /// Team skill ids for each side. SetTeamSkillId writes them, GetTeamSkillId reads them, and
    /// Clear sets both back to 0.
    /// </summary>
    int mAttackTeamSkillId;
    int mDefendTeamSkillId;
    #endregion

    #region Public Interface

    #endregion

    #region Custom

    /// <summary>
    /// Building the singleton connects every request and notify handler below to Req, so no handler
    /// runs before the instance exists.
    /// </summary>
    public ObjectControlMgr()
    {
        InitReq();
    }

    void InitReq()
    {
        Req.RegisterMsg(ReqType.ReqMove, OnReqMove);
        Req.RegisterMsg(ReqType.ReqDoubleClick, OnReqDoubleClick);
        Req.RegisterMsg(ReqType.ReqMouseCastSkill, OnReqMouseCastSkill);
        Req.RegisterMsg(ReqType.ReqButtonCastSkill, OnReqButtonCastSkill);
        Req.RegisterMsg(ReqType.ReqGetBloodHeal, OnReqGetBloodHeal);
        Req.RegisterMsg(ReqType.ReqGetEnergyRecovery, OnReqGetEnergyRecovery);
        Req.RegisterMsg(ReqType.ReqGuideStop, OnReqGuideStop);

        Req.RegisterMsg(ReqType.NotifyStop, OnNotifyStop);
        Req.RegisterMsg(ReqType.NotifyCastSkillSuccess, OnNotifyCastSkillSuccess);
        Req.RegisterMsg(ReqType.NorifyMultiCast, OnNotifyMultiCast);
        Req.RegisterMsg(ReqType.NotifyCastSkillEnd, OnNotifyCastSkillEnd);
    }

    /// <summary>
    /// Empties the registry between fights. The handlers stay registered, because only the
    /// constructor registers them.
    /// </summary>
    public void Clear()
    {
        allObjList.Clear();
        attackObjList.Clear();
        defendObjList.Clear();

        mAttackTeamSkillId = 0;
        mDefendTeamSkillId = 0;
    }

    #region Get List

    /// <summary>
    /// Copies the non-null values into a new list, so a caller can add or remove objects while
    /// walking the result without breaking the enumeration.
    /// </summary>
    public List<BaseFightObj> GetAllCloneList()
    {
        List<BaseFightObj> result = new List<BaseFightObj>();

        foreach (var item in allObjList.Values)
        {
            if (item != null)
            {
                result.Add(item);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the first attacker whose IsLeader is set, with each entry read as a PlayerFightObj.
    /// When no attacker is leader, including when the list is empty, it logs an error and returns
    /// null.
    /// </summary>
    public BaseFightObj GetAttackerLeader()
    {
        foreach (var item in attackObjList.Values)
        {
            if (((PlayerFightObj)item).IsLeader)
            {
                return item;
            }
        }

        Debug.LogError("no attacker leader");

        return null;
    }
    #endregion

    #region Add or Remove Object
    /// <summary>
    /// Registers an object under its sid on its side. A sid that is already present is logged and
    /// rejected, and the lists stay unchanged. Any group other than Attacker goes into
    /// defendObjList. For an attacker, if a current dungeon exists and isAddCheck is true, the
    /// dungeon also gets the object's card and team type; this path reads the object as a
    /// PlayerFightObj.
    /// </summary>
    public void AddObj(BaseFightObj _obj, FightGroupType _groupType, bool isAddCheck = true)
    {
        if (allObjList.ContainsKey(_obj.sid))
        {
            Debug.LogError("code has error!!! allObjList repeat sid :" + _obj.sid);
            return;
        }

        // The sid check above already means AddToAll will accept this object, so allObjList and
        // the side list get the same entry.
        AddToAll(_obj);
        _obj.fightGroupType = _groupType;

        if (_groupType == FightGroupType.Attacker)
        {
            attackObjList.Add(_obj.sid, _obj);
            if (Singleton<DungeonMgr>.Instance.CurDungeon != null && _groupType == FightGroupType.Attacker && isAddCheck) Singleton<DungeonMgr>.Instance.CurDungeon.AddOnePlayerCheck(((PlayerFightObj)_obj).cardInfo, ((PlayerFightObj)_obj).teamType);
        }
        else
        {
            defendObjList.Add(_obj.sid, _obj);
        }

    }

    void AddToAll(BaseFightObj _obj)
    {
        if (allObjList.ContainsKey(_obj.sid))
        {
            Debug.LogError("code has error!!! allObjList repeat sid :" + _obj.sid);
            return;
        }

        allObjList.Add(_obj.sid, _obj);
    }


    /// <summary>
    /// Drops the sid from all three dictionaries. An unknown sid is logged, but the side lists are
    /// still checked, so a sid found only in a side list is removed too.
    /// </summary>
    public void RemoveObject(int _sid)
    {
        if (allObjList.ContainsKey(_sid))
        {
            allObjList.Remove(_sid);
        }
        else
        {
            Debug.LogError("无效的SID: " + _sid);
        }

        if (attackObjList.ContainsKey(_sid))
        {
            attackObjList.Remove(_sid);
        }

        if (defendObjList.ContainsKey(_sid))
        {
            defendObjList.Remove(_sid);
        }
    }

    #endregion

    /// <summary>
    /// The hero fighting with the card of this sid, or null.
    /// </summary>
    public BaseFightObj GetObjectByCardSid(int _cardSid)
    {
        foreach (BaseFightObj item in allObjList.Values)
        {
            PlayerFightObj player = item as PlayerFightObj;
            if (player != null && player.cardInfo != null && player.cardInfo.sId == _cardSid)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Plain lookup that returns null when the sid is not registered.
    /// </summary>
    public BaseFightObj GetObject(int _sid)
    {
        BaseFightObj result;
        if (allObjList.TryGetValue(_sid, out result)) return result;
        return null;
    }

    /// <summary>
    /// Returns null, the default for a reference type, both when the sid is missing and when the
    /// object is not a T, so a caller cannot tell the two cases apart.
    /// </summary>
    public T GetObject<T>(int _sid) where T : BaseFightObj
    {
        BaseFightObj result;
        if (allObjList.TryGetValue(_sid, out result))
        {
            var obj = result as T;

            if (obj != null)
            {
                return obj;
            }
        }

        return default(T);
    }

    /// <summary>
    /// Gathers every registered object that is a T into a new list, in dictionary enumeration
    /// order.
    /// </summary>
    public List<T> GetObjects<T>() where T : BaseFightObj
    {
        List<T> result = new List<T>();

        foreach (var item in allObjList.Values)
        {
            var obj = item as T;

            if (obj != null)
            {
                result.Add(obj);
            }
        }

        return result;
    }

    #region  Req func
    /// <summary>
    /// Moves the attacking team toward a clicked point. The point is snapped to the nearest navmesh
    /// position within MaxRange on the Default area, and if none is found the whole request is
    /// dropped. The focused actor must be a registered PlayerFightObj, or nothing moves. The
    /// formation is built so that the focused actor's own slot falls exactly on the snapped point.
    /// </summary>
    void OnReqMove(object[] _objs)
    {
        Vector3 targetPos = (Vector3)_objs[0];

        UnityEngine.NavMeshHit nmh;
        if (UnityEngine.NavMesh.SamplePosition(targetPos, out nmh, Singleton<GeneralDefine>.Instance.MaxRange, 1 << UnityEngine.NavMesh.GetNavMeshLayerFromName("Default")))
        {
            targetPos = nmh.position;
        }
        else
        {
            Debug.LogError("not find navmesh pos");
            return;
        }

        Actor focusActor = Singleton<FocusActor>.Instance.Target;

        PlayerFightObj focusObj = (PlayerFightObj)GetObject(focusActor.sid);

        if (focusObj == null)
            return;

        // The formation faces along the horizontal line from the focused actor to the target.
        Quaternion standRotation = GetStandRotation(focusActor.position, targetPos);

        // register standIndex  
        Vector3 targetCenterPos = GetStandCenterPos(targetPos, standRotation, focusObj.standIndex);

        // 需要移动的总距离
        float distance = Vector3.Distance(focusActor.position, targetPos);

        // Every member's FixedTimeMove gets the same distance, the focused actor's distance to the
        // target, not its own distance.
        foreach (var danObj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            //打到一半要跟队长
            if (!((PlayerAI)danObj.ai).followLeader && danObj.ai.inBattle && !((PlayerFightObj)danObj).IsLeader)
                continue;

            // A member under a control effect, in an untimed skill check, or dead keeps whatever
            // it was doing.
            if (danObj.InBeControlled || danObj.skillInfoMng.inUntimeCheck || danObj.IsDeath())
                continue;

            // A manual move drops the attack target, unless the member is already in battle with
            // auto-select on.
            if (!danObj.ai.inBattle || !((PlayerAI)danObj.ai).autoSelect)
                danObj.ai.attackTarget = null;

            // An attacker in the middle of its active skill is not interrupted. Its cast and queue
            // are left alone, and the move below is queued behind them.
            if (danObj.fightGroupType == FightGroupType.Attacker && danObj.InAttack && danObj.skillInfoMng.castSkillId == danObj.activeSkillId)
            {
                Debug.LogWarning("正在放大招 取消会出事哦");
            }
            else
            {
                // In every other case the cast stops. The queue is kept only during a double-click
                // move, so that dash is not cancelled.
                danObj.skillInfoMng.CastStop();

                if (!danObj.inDoubleClickMove)
                    danObj.commandMng.Clear();
            }

            // Slot = centre + rotation * direction * StandRadius, with the direction chosen by
            // this member's standIndex (see GetStandPos).
            Vector3 standPos = GetStandPos(targetCenterPos, standRotation, ((PlayerFightObj)danObj).standIndex, Singleton<GeneralDefine>.Instance.StandRadius);
            danObj.commandMng.Push(new Command.FixedTimeMove(standPos, distance, 0, 0, false, false));
        }
    }

    /// <summary>
    /// Clears the moving flag on the object that stopped. It then does the same for the dungeon's
    /// extra object with the same sid, which is kept in a separate dictionary.
    /// </summary>
    void OnNotifyStop(object[] _objs)
    {
        int sid = (int)_objs[0];

        var obj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (obj != null)
            obj.InMove = false;


        //extra 
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null || Singleton<DungeonMgr>.Instance.CurDungeon.extraObjList.Count == 0) return;
        BaseFightObj extraObj = null;
        Singleton<DungeonMgr>.Instance.CurDungeon.extraObjList.TryGetValue(sid, out extraObj);


        if (extraObj != null)
            extraObj.InMove = false;
    }


    /// <summary>
    /// Double-click dash, run only in Normal dungeons and only while the dungeon's player object is
    /// out of battle. The target becomes a point exactly DoubleClickMoveDistance from the leader in
    /// the click direction, then snapped to the navmesh. For example, leader at (0,0,0), click at
    /// (10,0,0) and distance 4 give (4,0,0).
    /// </summary>
    void OnReqDoubleClick(object[] _objs)
    {
        Vector3 targetPos = (Vector3)_objs[0];

        // Needs a current dungeon, and reads the player object from it as a NormalDungeon.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Normal)
            return;

        BaseFightObj leaderObj = ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).playerFightObj;
        if (leaderObj == null)
            return;

        if (leaderObj.ai.inBattle)
            return;

        // 强制移动指定距离
        targetPos = (targetPos - leaderObj.position).normalized * Singleton<GeneralDefine>.Instance.DoubleClickMoveDistance + leaderObj.position;

        UnityEngine.NavMeshHit nmh;
        if (UnityEngine.NavMesh.SamplePosition(targetPos, out nmh, Singleton<GeneralDefine>.Instance.MaxRange, 1 << UnityEngine.NavMesh.GetNavMeshLayerFromName("Default")))
        {
            targetPos = nmh.position;
        }
        else
        {
            Debug.LogError("not find navmesh pos");
            return;
        }

        // register standIndex
        Quaternion standRotation = GetStandRotation(leaderObj.position, targetPos);
        // Here the slot centre comes from the leader's standIndex, so the leader's own slot is the
        // point it dashes to.
        Vector3 targetCenterPos = GetStandCenterPos(targetPos, standRotation, ((PlayerFightObj)leaderObj).standIndex);

        foreach (BaseFightObj item in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if (!((PlayerAI)item.ai).followLeader && item.ai.inBattle && !((PlayerFightObj)item).IsLeader)
                continue;

            if (item.InBeControlled || item.skillInfoMng.inUntimeCheck || item.IsDeath())
                continue;

            if (!item.ai.inBattle || !((PlayerAI)item.ai).autoSelect)
                item.ai.attackTarget = null;

            if (item.fightGroupType == FightGroupType.Attacker && item.InAttack && item.skillInfoMng.castSkillId == item.activeSkillId)
            {
                Debug.LogWarning("正在放大招 取消会出事哦");
            }
            else
            {
                item.skillInfoMng.CastStop();
                if (!item.inDoubleClickMove)
                    item.commandMng.Clear();
            }

            // The leader dashes straight to the point at DoubleClickSpeedRate. The others walk to
            // their formation slots with an ordinary Move.
            if (((PlayerFightObj)item).IsLeader)
            {
                item.commandMng.Push(new Command.DoubleClickMove(targetPos, Singleton<GeneralDefine>.Instance.DoubleClickSpeedRate, 0, 0, false, false));
            }
            else
            {
                Vector3 standPos = GetStandPos(targetCenterPos, standRotation, ((PlayerFightObj)item).standIndex, Singleton<GeneralDefine>.Instance.StandRadius);
                item.commandMng.Push(new Command.Move(standPos, 0, 0, false, false));
            }

        }
    }

    void OnReqMouseCastSkill(object[] _objs) { }

    /// <summary>
    /// Casts a skill from a button press for the object with the given sid. Dead, controlled and
    /// silenced casters are ignored. CastChooseTarget sets the caster's attack target only for
    /// Enemy skills. If there is still no attack target, idle teammates are halted in place, but
    /// only when the caster is out of battle with auto-select on. Otherwise each living teammate
    /// not in battle is sent at speed toward the caster's target, ahead of anything else it has
    /// queued.
    /// </summary>
    void OnReqButtonCastSkill(object[] _objs)
    {
        int sid = (int)_objs[0];
        int skillId = (int)_objs[1];

        var obj = GetObject<BaseFightObj>(sid);
        if (obj == null || obj.IsDeath())
            return;

        if (obj.InBeControlled || obj.InSilence)
            return;

        CastChooseTarget(obj, skillId);

        if (obj.ai.attackTarget == null)
        {
            if (!obj.ai.inBattle && ((PlayerAI)obj.ai).autoSelect)
            {
                foreach (var item in attackObjList.Values)
                {
                    if (obj.sid == item.sid || item.ai.inBattle || item.IsDeath())
                        continue;

                    // repeal command , move and stop
                    item.commandMng.Clear();
                    // Moving to its own current position makes an idle member stand still.
                    item.commandMng.Push(new Command.Move(item.position, 0, 0, true, false));
                }
            }
            return;
        }

        foreach (var item in attackObjList.Values)
        {
            if (obj.sid == item.sid || item.ai.inBattle || item.IsDeath())
                continue;

            // repeal command , move and stop
            item.commandMng.Clear();
            // The stop distance is measured to the target's edge. A member with attackRange 2 and
            // a target of radius 0.5 stops 2.5 from the target's centre.
            item.commandMng.PushFront(new Command.SpeedUpMove(obj.ai.attackTarget.position, Singleton<GeneralDefine>.Instance.AutoBattleSpeedUp, item.attackRange + obj.ai.attackTarget.radius, obj.ai.attackTarget.sid, false, true));
        }
    }

    /// <summary>
    /// x is a fraction of max HP in units of 1/10000. With x = 2500 and MaxHP 4000, each living
    /// attacker heals 4000 * 2500 / 10000 = 1000.
    /// </summary>
    void OnReqGetBloodHeal(object[] _objs)
    {
        int x = (int)_objs[0];

        foreach (var item in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if (item == null || item.IsDeath())
                continue;

            item.Heal((int)(item.MaxHP * (x) / 10000.0f), true);
        }
    }

    /// <summary>
    /// x is energy in hundredths. With x = 250, each living attacker gains 2.5 energy and gets an
    /// energy effect request.
    /// </summary>
    void OnReqGetEnergyRecovery(object[] _objs)
    {
        int x = (int)_objs[0];

        foreach (var item in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if (item == null || item.IsDeath())
                continue;

            item.CurEnergy += x / 100.0f;

            Send.SendMsg(SendType.CmdShowEnergyEffect, item.sid);
        }
    }

    /// <summary>
    /// Pauses or resumes every living object for a guide step. It also stops or restarts each bar
    /// controller in the blood and energy lists to match.
    /// </summary>
    void OnReqGuideStop(object[] _objs)
    {
        bool isStop = (bool)_objs[0];

        if (isStop)
            PauseActor();
        else
            ResumeActor();

        foreach (var item in ActorProjectorMgr.bloodList)
        {
            BloodCtrl blood = item.GetComponent<BloodCtrl>();
            if (blood != null)
            {
                blood.SetStart(!isStop);
            }
        }

        foreach (var item in ActorProjectorMgr.energyList)
        {
            BloodCtrl blood = item.GetComponent<BloodCtrl>();
            if (blood != null)
            {
                blood.SetStart(!isStop);
            }
        }
    }

    /// <summary>
    /// Turns AI off and sends a stop-move for each living object. Queues are cleared only for
    /// objects that are not attacking, so an attack already under way keeps its commands.
    /// </summary>
    public void PauseActor()
    {
        foreach (var item in Singleton<ObjectControlMgr>.Instance.allObjList.Values)
        {
            if (item.IsDeath())
                continue;

            item.startAI = false;
            Send.SendMsg(SendType.CmdStopMove, item.sid);

            if (!item.InAttack)
                item.commandMng.Clear();

        }
    }

    /// <summary>
    /// Only turns AI back on. Queues cleared by PauseActor are not restored, so objects carry on
    /// with whatever was still queued.
    /// </summary>
    public void ResumeActor()
    {
        foreach (var item in Singleton<ObjectControlMgr>.Instance.allObjList.Values)
        {
            if (item.IsDeath())
                continue;

            item.startAI = true;
        }
    }

    #endregion


    #region Cast Skill
    /// <summary>
    /// Finds a target through GetSkillTarget and passes it to TryCastSkill. An unknown skill id or
    /// a missing target ends the call silently. Only Enemy skills overwrite the caster's attack
    /// target; other skills leave it unchanged.
    /// </summary>
    public void CastChooseTarget(BaseFightObj cast, int skillId)
    {
        if (cast == null)
            return;

        RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(skillId);

        if (skillInfo == null)
            return;

        BaseFightObj target = GetSkillTarget(cast, skillInfo);

        if (target == null)
            return;

        if (skillInfo.CastTarget == CastTarget.Enemy)
            cast.ai.attackTarget = target;

        TryCastSkill(cast.sid, target.sid, skillId);
    }

    /// <summary>
    /// For Enemy skills the order is a living selectTarget, then a living lockTarget, then
    /// GetSkillSelect from the caster's position. Every other cast type goes straight to
    /// GetSkillSelect.
    /// </summary>
    public BaseFightObj GetSkillTarget(BaseFightObj caster, RefSkillInfo skillInfo)
    {
        CastTarget castType = skillInfo.CastTarget;

        if (castType == CastTarget.Enemy && caster.ai.selectTarget != null && !caster.ai.selectTarget.IsDeath())
        {
            return caster.ai.selectTarget;
        }

        if (castType == CastTarget.Enemy && caster.ai.lockTarget != null && !caster.ai.lockTarget.IsDeath())
        {
            return caster.ai.lockTarget;
        }

        return GetSkillSelect(caster, skillInfo, caster.position);
    }

    /// <summary>
    /// Picks one target from a candidate set by the skill's select condition. The candidates are
    /// copies of the side dictionaries, so removing the sids in exceptList never changes the
    /// registry. The range defaults to CastDistance / 100 * FixCastDisFactor, so CastDistance 500
    /// with factor 1 gives 5. A nonzero _selectRange replaces it, which means 0 stands for the
    /// skill's own range.
    /// </summary>
    public BaseFightObj GetSkillSelect(BaseFightObj caster, RefSkillInfo skillInfo, Vector3 _position, List<int> exceptList = null, float _selectRange = 0)
    {
        CastTarget castType = skillInfo.CastTarget;
        float selectRange = _selectRange != 0 ? _selectRange : skillInfo.CastDistance / 100.0f * Singleton<GeneralDefine>.Instance.FixCastDisFactor;
        BaseFightObj target = null;
        Dictionary<int, BaseFightObj> list = null;

        //filter
        switch (castType)
        {

            case CastTarget.Friend:
                list = GetFriendList(caster.fightGroupType);
                break;

            // For an Owner skill, a summon with an owner returns that owner at once, skipping
            // exclusions and conditions. Any other caster falls through with no candidate list.
            case CastTarget.Owner:
                if (caster is SummonFightObj && ((SummonFightObj)caster).owenerObj != null)
                {
                    return ((SummonFightObj)caster).owenerObj;
                }
                break;

            case CastTarget.FriendNotSelf:
                list = GetFriendNotSelfList(caster.fightGroupType, caster.group, caster.sid);
                break;

            case CastTarget.All:
                list = new Dictionary<int, BaseFightObj>(allObjList);
                break;

            // Enemy skills, and any cast type not listed above, use the opposing side.
            default:
                list = GetEnemyList(caster.fightGroupType);
                break;
        }

        // exceptList names sids to leave out. The loop walks a snapshot of the values because it
        // removes entries from list as it goes.
        if (exceptList != null)
        {
            var nList = new List<BaseFightObj>(list.Values);

            for (int i = 0; i < nList.Count; i++)
            {
                var item = nList[i];

                if (item == null)
                    continue;

                foreach (var sid in exceptList)
                {
                    if (sid == item.sid)
                    {
                        list.Remove(item.sid);
                        break;
                    }
                }
            }
        }


        //judge
        switch (skillInfo.SelectConditions)
        {
            case SelectConditions.None:
            case SelectConditions.HatredMax:
                // With no condition or HatredMax, an Eject skill that has an exclusion list takes
                // the nearest remaining candidate. An Enemy skill otherwise lets the AI choose by
                // hatred and uses the attack target it sets. Any other case leaves target null for
                // the fallback below.
                if (skillInfo.RangeType == RangeType.Eject && exceptList != null)
                {
                    target = SkillUtility.GetNearestObj(_position, list, selectRange);
                }
                else if (castType == CastTarget.Enemy)
                {
                    caster.ai.HatredChoose();
                    target = caster.ai.attackTarget;
                }
                break;
            case SelectConditions.HpMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.CurHp, list, selectRange);
                break;
            case SelectConditions.HpMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.CurHp, list, selectRange);
                break;
            case SelectConditions.HpPerMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.CurHpPer, list, selectRange);
                break;
            case SelectConditions.HpPerMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.CurHpPer, list, selectRange);
                break;
            case SelectConditions.MaxHpMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.MaxHp, list, selectRange);
                break;
            case SelectConditions.MaxHpMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.MaxHp, list, selectRange);
                break;
            case SelectConditions.AttackMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.Attack, list, selectRange);
                break;
            case SelectConditions.AttackMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.Attack, list, selectRange);
                break;
            case SelectConditions.DefendMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.Defend, list, selectRange);
                break;
            case SelectConditions.DefendMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.Defend, list, selectRange);
                break;
            case SelectConditions.EnergyMin:
                target = SkillUtility.GetAttributeMinObj(_position, AttributeType.Energy, list, selectRange);
                break;
            case SelectConditions.EnergyMax:
                target = SkillUtility.GetAttributeMaxObj(_position, AttributeType.Energy, list, selectRange);
                break;
            // The distance and Random conditions search the same list, within the same range, as
            // the attribute conditions above.
            case SelectConditions.DistanceMin:
                target = SkillUtility.GetNearestObj(_position, list, selectRange);
                break;
            case SelectConditions.DistanceMax:
                target = SkillUtility.GetFurthestObj(_position, list, selectRange);
                break;
            case SelectConditions.Random:
                target = SkillUtility.GetRandomObj(_position, list, selectRange);
                break;
            default:
                break;
        }

        // 如果没有找到符合的目标 则默认给技能的发动者
        if (target == null)
        {
            // That default applies only to skills that are not Enemy skills. An Enemy skill keeps
            // the current attack target, or else takes the nearest candidate within MaxRange, and
            // can still return null when no candidate is in range.
            if (castType != CastTarget.Enemy)
            {
                target = caster;
            }
            else
            {
                target = caster.ai.attackTarget != null ? caster.ai.attackTarget : SkillUtility.GetNearestObj(_position, list, Singleton<GeneralDefine>.Instance.MaxRange);
            }
        }

        return target;
    }

    /// <summary>
    /// Queues the commands for one cast. Both sids must be registered, and the caster must be free
    /// of control effects and untimed checks. The queue is cleared first, unless an attacker is in
    /// the middle of its active skill; then the new commands go behind it. A target beyond reach
    /// gets a move queued that stops at reach. Reach = target radius + CastDistance / 100 *
    /// FixCastDisFactor, so radius 0.5, CastDistance 300 and factor 1 give 3.5. The attack is
    /// queued only if CanCast passes, so a move can be queued with no attack after it.
    /// </summary>
    public void TryCastSkill(int castSid, int targetSid, int skillId)
    {
        BaseFightObj castObj = GetObject<BaseFightObj>(castSid);
        BaseFightObj targetObj = GetObject<BaseFightObj>(targetSid);

        if (castObj == null || targetObj == null)
            return;

        var skillInfo = RefSkillInfo.GetRefSkillInfo(skillId);
        if (skillInfo == null)
            return;

        if (castObj.InBeControlled || castObj.skillInfoMng.inUntimeCheck)
            return;

        if (castObj.fightGroupType == FightGroupType.Attacker && castObj.InAttack && castObj.skillInfoMng.castSkillId == castObj.activeSkillId)
        {
            Debug.LogError("正在放大招 取消会出事哦");
        }
        else
        {
            castObj.commandMng.Clear();
        }


        float realCastDistance = GetRealCastDistance(targetObj, skillInfo.CastDistance / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor);

        if (!SkillUtility.WithinTheRange(castObj.position, targetObj.position, realCastDistance))
        {
            // A player's active skill closes in at AutoBattleSpeedUp; every other cast uses an
            // ordinary move.
            if (castObj.activeSkillId == skillId && castObj is PlayerFightObj)
            {
                castObj.commandMng.Push(new Command.SpeedUpMove(targetObj.position, Singleton<GeneralDefine>.Instance.AutoBattleSpeedUp, realCastDistance, targetSid, true));
            }
            else
            {
                castObj.commandMng.Push(new Command.Move(targetObj.position, realCastDistance, targetSid, true));
            }

        }
        // 射手
        else if (castObj.attackRange >= Singleton<GeneralDefine>.Instance.ArcherNeedDis && castObj.activeSkillId != skillId && castObj.Speed > 0)
        {
            // The caster is already in range. A caster with attackRange of at least ArcherNeedDis
            // that can move, and is not casting its active skill, may step back rather than stay
            // close.
            SetNearestArcherPos(castObj, targetObj);
        }


        if (!castObj.skillInfoMng.CanCast(skillId))
            return;


        castObj.commandMng.Push(new Command.Attack(skillId, targetObj));

    }

    /// <summary>
    /// Moves a ranged attacker back when it is too close to its target. This is skipped in Teach
    /// and TDDefense dungeons and for bosses. When the flat distance is below ArcherMinDis, a
    /// retreat point safeArea from the defender is worked out, where safeArea =
    /// min(ArcherMoveMaxDis, defender radius + attackRange). For example, radius 0.5, range 6 and a
    /// max of 4 give 4.
    /// </summary>
    void SetNearestArcherPos(BaseFightObj attacker, BaseFightObj defender)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach || attacker is BossFightObj || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
            return;

        float defenderRealChoseRange = GetRealCastDistance(defender, attacker.attackRange);
        float minDis = Singleton<GeneralDefine>.Instance.ArcherMinDis; //暂时只针对玩家

        float safeArea = Mathf.Min(Singleton<GeneralDefine>.Instance.ArcherMoveMaxDis, defenderRealChoseRange);

        Vector3 attackerPos = Unity.SetY(attacker.position, 0);
        Vector3 htPos = Unity.SetY(defender.position, 0);

        // Holds the plain horizontal distance, with y removed above, and is compared directly with
        // ArcherMinDis.
        float sqrMagnitude = Vector3.Distance(attackerPos, htPos);

        if (sqrMagnitude >= minDis)
            return;

        Vector3 normalAttackerPos = Vector3.zero;
        if (attacker is PlayerFightObj)//只调整玩家的
        {
            Vector3 centerPos = Vector3.zero;

            // A player that has strayed ArcherNeedDis or more from the team's average position
            // retreats along the line from the defender through that centre, which draws it back
            // toward the group. Otherwise it retreats straight away from the defender.
            foreach (BaseFightObj item in attackObjList.Values)
            {
                centerPos += item.position;
            }
            centerPos /= attackObjList.Count;
            centerPos = Unity.SetY(centerPos, 0);

            if (Vector3.Distance(centerPos, attackerPos) >= Singleton<GeneralDefine>.Instance.ArcherNeedDis)
                normalAttackerPos = (centerPos - htPos).normalized * safeArea + htPos;
            else
                normalAttackerPos = (attackerPos - htPos).normalized * safeArea + htPos;
        }
        else
        {
            normalAttackerPos = (attackerPos - htPos).normalized * safeArea + htPos;
        }

        // The point is given back the attacker's height and then passed, with the attacker's
        // position, to GetNavMeshNearestPos.
        normalAttackerPos = SkillUtility.GetNavMeshNearestPos(attacker.position, Unity.SetY(normalAttackerPos, attacker.position.y));


        // The retreat can happen only once attackCount reaches ArcherMoveNeedNum, and then only by
        // chance. With ArcherMoveChange 0.3, the move is queued when Random.value is at least 0.7.
        // The counter resets either way, so a failed roll waits for another full cycle.
        if (attacker.attackCount >= Singleton<GeneralDefine>.Instance.ArcherMoveNeedNum)
        {
            if (Random.value >= 1f - Singleton<GeneralDefine>.Instance.ArcherMoveChange)
                attacker.commandMng.Push(new Command.Move(normalAttackerPos, 0, 0, true));

            attacker.attackCount = 0;
        }
    }

    /// <summary>
    /// Reach is measured to the target's edge, not its centre: target radius plus cast distance.
    /// </summary>
    public float GetRealCastDistance(BaseFightObj _target, float _castDistance)
    {
        return _target.radius + _castDistance;
    }

    /// <summary>
    /// Passes a cast-success notice to the object's skill manager. Unknown sids are ignored.
    /// </summary>
    private void OnNotifyCastSkillSuccess(object[] _objs)
    {
        int sid = (int)_objs[0];

        var obj = GetObject<BaseFightObj>(sid);

        if (obj != null)
            obj.skillInfoMng.CastSuccess();
    }

    /// <summary>
    /// Passes the hit count of a multi-hit cast to the object's skill manager.
    /// </summary>
    private void OnNotifyMultiCast(object[] _objs)
    {
        int sid = (int)_objs[0];
        int count = (int)_objs[1];

        var obj = GetObject<BaseFightObj>(sid);

        if (obj != null)
            obj.skillInfoMng.MultiCheckHit(count);
    }

    /// <summary>
    /// Ends the cast on the object, then on the dungeon's extra object with the same sid. InAttack
    /// is cleared before CastEnd; that turns off the active-skill guards in the move and cast
    /// paths.
    /// </summary>
    private void OnNotifyCastSkillEnd(object[] _objs)
    {
        int sid = (int)_objs[0];

        var obj = GetObject<BaseFightObj>(sid);

        if (obj != null)
        {
            obj.InAttack = false;
            obj.skillInfoMng.CastEnd();
        }
        else
        { // 副本已经结束的时候不打印log  已经level clear 这时候死亡不用播放死亡技能 音效报错
            if (Singleton<DungeonMgr>.Instance.CurDungeon != null && !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
                Debug.LogError("OnNotifyCastSkillEnd is null:" + sid);

        }

        //extra 
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null || Singleton<DungeonMgr>.Instance.CurDungeon.extraObjList.Count == 0) return;
        BaseFightObj extraObj = null;
        Singleton<DungeonMgr>.Instance.CurDungeon.extraObjList.TryGetValue(sid, out extraObj);


        if (extraObj != null)
        {
            extraObj.InAttack = false;
            extraObj.skillInfoMng.CastEnd();
        }
    }
    #endregion

    #endregion

    #region Get List: Attack and Defend

    /// <summary>
    /// Returns the sid of the first attacker with this teamIndex, reading each one as a
    /// PlayerFightObj, or 0 when none matches.
    /// </summary>
    public int GetTeamIndexSid(int teamIndex)
    {
        foreach (var item in attackObjList.Values)
        {

            if (item != null && ((PlayerFightObj)item).teamIndex == teamIndex)
            {
                return item.sid;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns a copy of the opposing side's dictionary, so callers may change it freely. Every
    /// type other than Attacker counts as defender and gets the attackers.
    /// </summary>
    public Dictionary<int, BaseFightObj> GetEnemyList(FightGroupType type)
    {
        switch (type)
        {
            case FightGroupType.Attacker:
                return new Dictionary<int, BaseFightObj>(defendObjList);
            default:
                return new Dictionary<int, BaseFightObj>(attackObjList);
        }
    }

    /// <summary>
    /// Returns a copy of the caller's own side. Every type other than Attacker gets the defenders.
    /// </summary>
    public Dictionary<int, BaseFightObj> GetFriendList(FightGroupType type)
    {
        switch (type)
        {
            case FightGroupType.Attacker:
                return new Dictionary<int, BaseFightObj>(attackObjList);
            default:
                return new Dictionary<int, BaseFightObj>(defendObjList);
        }
    }

    /// <summary>
    /// Takes the same side as type, keeps only members of the same group, and leaves out sid
    /// itself. The copy is emptied and refilled from a snapshot of its values.
    /// </summary>
    public Dictionary<int, BaseFightObj> GetFriendNotSelfList(FightGroupType type, int group, int sid)
    {
        Dictionary<int, BaseFightObj> list = null;

        switch (type)
        {
            case FightGroupType.Attacker:
                list = new Dictionary<int, BaseFightObj>(attackObjList);
                break;
            default:
                list = new Dictionary<int, BaseFightObj>(defendObjList);
                break;
        }

        List<BaseFightObj> nList = new List<BaseFightObj>(list.Values);

        list.Clear();

        foreach (var item in nList)
        {
            if (item.group == group && sid != item.sid)
            {
                list.Add(item.sid, item);
            }
        }

        return list;
    }

    #endregion

    #region Stand   
    // Get pos by standIndex
    public Vector3 GetStandPos(Vector3 _startPos, Quaternion _rotaion, int _standId, float _standRadius)
    {
        // player obj pos
        Vector3 pos;
        // Slot offsets relative to the facing: 0 is ahead, 1 left, 2 right, and every other index
        // behind, each StandRadius from the centre.
        switch (_standId)
        {
            case 0:
                pos = _startPos + _rotaion * Vector3.forward * _standRadius;
                break;
            case 1:
                pos = _startPos + _rotaion * Vector3.left * _standRadius;
                break;
            case 2:
                pos = _startPos + _rotaion * Vector3.right * _standRadius;
                break;
            default:
                pos = _startPos + _rotaion * Vector3.back * _standRadius;
                break;
        }

        return pos;
    }

    /// <summary>
    /// Undoes GetStandPos for one index. It steps the opposite way from the target so that the slot
    /// for _standId falls on _targetPos. For index 1, centre = target + right * R; GetStandPos then
    /// adds left * R and lands back on the target.
    /// </summary>
    public Vector3 GetStandCenterPos(Vector3 _targetPos, Quaternion _rotaion, int _standId)
    {
        Vector3 pos;
        switch (_standId)
        {
            case 0:
                pos = _targetPos + _rotaion * Vector3.back * Singleton<GeneralDefine>.Instance.StandRadius;
                break;
            case 1:
                pos = _targetPos + _rotaion * Vector3.right * Singleton<GeneralDefine>.Instance.StandRadius;
                break;
            case 2:
                pos = _targetPos + _rotaion * Vector3.left * Singleton<GeneralDefine>.Instance.StandRadius;
                break;
            default:
                pos = _targetPos + _rotaion * Vector3.forward * Singleton<GeneralDefine>.Instance.StandRadius;
                break;
        }

        return pos;
    }

    /// <summary>
    /// Turns only around the vertical axis. Both heights are set to 0 first, so the formation stays
    /// level.
    /// </summary>
    public Quaternion GetStandRotation(Vector3 startPos, Vector3 targetPos)
    {
        return Quaternion.LookRotation(Unity.SetY(targetPos, 0) - Unity.SetY(startPos, 0));
    }

    //Team Skills

    public int GetTeamSkillId(FightGroupType _type)
    {
        // Any type other than Attacker reads the defending side's id.
        return _type == FightGroupType.Attacker ? mAttackTeamSkillId : mDefendTeamSkillId;
    }

    /// <summary>
    /// Only the attacking side can get a friend leader skill. It also needs OpenFriendLeader to be
    /// on and the normal team to hold a friend card. The friend card's LeaderSkillID is returned
    /// unless that card has the same card ID as the team's first recorded card. Every other case
    /// gives 0.
    /// </summary>
    public int GetFriendTeamSkillId(FightGroupType _type)
    {
        if (_type == FightGroupType.Attacker)//敌方数据先不搞成混混
        {
            if (!Singleton<GeneralDefine>.Instance.OpenFriendLeader)
            {
                return 0;
            }

            FriendMercenaryCard friendCard = Singleton<CardTeamMgr>.Instance.normalTeam.IsExistFriendCard();
 
            if (friendCard == null)
            {
                return 0;
            }

            //原来的规则是队长卡+完美无缺羁绊  现在变更为排除是队长卡+完美无缺羁绊的情况
            CardInfo leaderCard = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0];
            if (leaderCard.cardData.ID == friendCard.cardData.ID)
            {
                return 0;
            }          

            return friendCard.cardData.LeaderSkillID;

        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Stores the side's skill id. Any type other than Attacker writes the defending slot.
    /// </summary>
    public void SetTeamSkillId(FightGroupType _type, int _skillId)
    {
        if (_type == FightGroupType.Attacker)
        {
            mAttackTeamSkillId = _skillId;
        }
        else
        {
            mDefendTeamSkillId = _skillId;
        }

    }
    #endregion



}
