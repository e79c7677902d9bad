/*
 * Runs a guild-war PVP arena fight in which each side's cards start from stored HP and energy, and
 * the result is reported back. The constructor records the card sIds of both sides. As each
 * fighter is created, CreatExtraHandle restores its HP and energy from hpMap, or from
 * GuildWarMgr.teamHpList if hpMap has no entry. On victory, the attackers fly to a portal built at
 * "pos_888". The first attacker's arrival, or a two-second fallback, calls EndDungeon. EndHandle
 * writes attacker HP back into teamHpList and takes a snapshot of defender HP. EndDungeon sends
 * that snapshot only once, guarded by hasSend.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using core;

/// <summary>
/// 军团pvp副本逻辑
/// </summary>
public class GuildBattlePvpDungeon : ArenaDungeon
{
    /// <summary>
    /// Name of the spawn point; CreatPortal uses it to look up both the portal's position and its
    /// rotation.
    /// </summary>
    private const string PortalCreatPos = "pos_888";
    private PortalObj portal;       //传送门对象
    /// <summary>
    /// Start clears this and EndDungeon sets it before sending, so only the first of the two end
    /// paths (arrival callback or ProtectTime) sends a result.
    /// </summary>
    public bool hasSend = false;    //是否已经发送成功或失败的结算协议

    /// <summary>
    /// Keyed by card sId. CreatExtraHandle checks this map before GuildWarMgr.teamHpList, so an
    /// entry here takes priority.
    /// </summary>
    private Dictionary<int, core.TDMineInfo.tdCardInfo> hpMap = new Dictionary<int, core.TDMineInfo.tdCardInfo>();    //战斗前的hp信息
    /// <summary>
    /// Holds the battle card sIds first, then the lineup card sIds; ChangeSelfTeamHp walks this
    /// list to write HP back.
    /// </summary>
    private List<int> attackTeamList = new List<int>();    //攻方队伍
    private List<int> defenseTeamList = new List<int>();    //守方队伍
    /// <summary>
    /// GetCardHpList clears and refills this list in defenseTeamList order, and EndDungeon passes
    /// it to Send_CommitGuildWarFight.
    /// </summary>
    private List<core.TDMineInfo.tdCardInfo> enemyHplist = new List<core.TDMineInfo.tdCardInfo>();  //保存守方hp信息，用以发客户端

    public GuildBattlePvpDungeon(
       List<CardInfo> _attackBattle,
       List<CardInfo> _attackLineup,
       RefGuildBuildingLevel _attackBuff,
       List<CardInfo> _defendBattle,
       List<CardInfo> _defendLineup,
       RefGuildBuildingLevel _defenseBuff,
        Dictionary<int, core.TDMineInfo.tdCardInfo> _hpMap)
        : base(_attackBattle,
                _attackLineup,
                _attackBuff,
                _defendBattle,
                _defendLineup,
                _defenseBuff)
    {
        dungeonType = DungeonType.GuildBattlePVP;

        hpMap = _hpMap;
        // Overrides limitTime with the guild-war PVP fight time after the base constructor has
        // run.
        limitTime = PluginSingleton<GeneralDefine>.Instance.GuildWarPVPFightTime;

        for (int i = 0; i < _attackBattle.Count; ++i)
            attackTeamList.Add(_attackBattle[i].sId);
        for (int i = 0; i < _attackLineup.Count; ++i)
            attackTeamList.Add(_attackLineup[i].sId);

        for (int i = 0; i < _defendBattle.Count; ++i)
            defenseTeamList.Add(_defendBattle[i].sId);
        for (int i = 0; i < _defendLineup.Count; ++i)
            defenseTeamList.Add(_defendLineup[i].sId);
    }

    public override IEnumerator Start(){
        // The base Start coroutine finishes before the portal is built and hasSend is cleared.
        yield return CoDelegator.Coroutine(base.Start());

        CreatPortal();

        hasSend = false;
    }

    /// <summary>
    /// 创建传送门
    /// </summary>
    private void CreatPortal(){
        // In endless-boss fights the method returns before any portal is created.
        if (Singleton<CombatMgr>.Instance.isEndlessBoss) return;

        //获取传送门位置
        Vector3 pos = PluginSingleton<MobRefreshMgr>.Instance.GetPosByName(PortalCreatPos);
        Vector3 euler = PluginSingleton<MobRefreshMgr>.Instance.GetEularByID(dungeonId, PortalCreatPos);

        //创建传送门
        portal = PortalObj.Create<PortalObj>();
        portal.gameObject.transform.position = pos;
        portal.gameObject.transform.eulerAngles = euler;
    }

    /// <summary>
    /// 战斗结束处理
    /// </summary>
    protected override void EndHandle(){
        // Attacker HP is written back first, then the defender snapshot is taken, and only then
        // does the base end handling run.
        ChangeSelfTeamHp();          //玩家队伍血量同步
        GetCardHpList();                  //记录一下守方的血量
        base.EndHandle();
    }


    /// <summary>
    /// 结束
    /// </summary>
    protected override void EndDungeon(){
        // The handler is unregistered before the hasSend check, so every call removes the
        // BeginFight handler even when no commit is sent.
        Send.UnregisterMsg(SendType.BeginFight, OnBeginFight);

        if (hasSend) return;
        hasSend = true;

        //发送成功副本结束协议
        if (Singleton<ArenaCombatMgr>.Instance.winnerCid == Singleton<PlayerInforMgr>.Instance.playerInfo.id){
            Singleton<ArenaCombatMgr>.Instance.Send_CommitGuildWarFight(core.ProtoEnum.FightResult.Success, checks, enemyHplist);
        }
        //发送失败副本结束协议
        else{
            Singleton<ArenaCombatMgr>.Instance.Send_CommitGuildWarFight(core.ProtoEnum.FightResult.Fail, checks, enemyHplist);
        }
    }

    /// <summary>
    /// 获取守方队伍的HP信息
    /// </summary>
    public void GetCardHpList(){
        enemyHplist.Clear();
        for (int i = 0; i < defenseTeamList.Count; i++){
            int firDefId = defenseTeamList[i];
            BaseFightObj firDefCardObj = Singleton<ObjectControlMgr>.Instance.GetObjectByCardSid(firDefId);
            core.TDMineInfo.tdCardInfo tempCard = new core.TDMineInfo.tdCardInfo();
            tempCard.sid = firDefId;
            tempCard.curHp = 0;
            tempCard.maxHp = 0;

            // A defender not found on the field is marked -1/-1 if its sId is in defendLineup, and
            // otherwise keeps 0/0. For example, a lineup card that never entered reports curHp -1
            // and maxHp -1.
            if (firDefCardObj == null){
                for (int z = 0; z < defendLineup.Count; z++){
                    CardInfo senddcard = defendLineup[z];
                    if (senddcard.sId == firDefId){
                        tempCard.curHp = -1;
                        tempCard.maxHp = -1;
                    }
                }
            }
            else{
                //记录血量
                tempCard.curHp = (int)firDefCardObj.CurHP;
                tempCard.maxHp = (int)firDefCardObj.MaxHP;
            }

            enemyHplist.Add(tempCard);
        }
    }

    /// <summary>
    /// 记录攻方卡牌最新血量
    /// </summary>
    private void ChangeSelfTeamHp(){
        // Entries in teamHpList are updated in place; an sId with no entry is only logged and
        // skipped.
        for (int i = 0; i < attackTeamList.Count; i++){
            int selfCardId = attackTeamList[i];
            core.TDMineInfo.tdCardInfo tempInfo = null;

            Singleton<GuildWarMgr>.Instance.teamHpList.TryGetValue(selfCardId, out tempInfo);
            if (tempInfo == null){
                Debug.LogError("找不到指定卡牌：" + selfCardId);
            }
            else{
                BaseFightObj fightObj = Singleton<ObjectControlMgr>.Instance.GetObjectByCardSid(selfCardId);

                // An attacker not on the field gets -1 HP if its sId is in attackLineup and 0
                // otherwise. Energy is 0 in both cases, and the loop stops at the first lineup
                // match.
                if (fightObj == null){
                    tempInfo.curHp = 0;
                    tempInfo.maxHp = 0;
                    tempInfo.curEnergy = 0;

                    for (int z = 0; z < attackLineup.Count; z++){
                        CardInfo sendcard = attackLineup[z];
                        if (sendcard.sId == selfCardId){
                            tempInfo.curHp = -1;
                            tempInfo.maxHp = -1;
                            tempInfo.curEnergy = 0;
                            break;
                        }
                    }
                }
                else{
                    tempInfo.curHp = (int)fightObj.CurHP;
                    tempInfo.maxHp = (int)fightObj.MaxHP;
                    tempInfo.curEnergy = (int)fightObj.CurEnergy;
                }
            }
        }
    }


    /// <summary>
    /// 额外处理
    /// </summary>
    protected override void CreatExtraHandle(PlayerFightObj fightObj){
        core.TDMineInfo.tdCardInfo tempCardHp = null;
        // Looks up the pre-fight hpMap first and falls back to the team list only when that lookup
        // gives null.
        hpMap.TryGetValue(fightObj.cardInfo.sId, out tempCardHp);

        if (tempCardHp == null){
            Singleton<GuildWarMgr>.Instance.teamHpList.TryGetValue(fightObj.cardInfo.sId, out tempCardHp);
        }

        if (tempCardHp == null){
            Debug.LogError("取不到血量信息：" + fightObj.cardInfo.sId + "/cardid:" + fightObj.cardInfo.cardData.ID);
        }


        // A missing record, or a curHp of 0 or below (including the -1 marker), leaves HP as
        // created and only adds EnergyArenaExtra. A positive curHp such as 350 sets CurHP to 350
        // and replaces energy with the stored curEnergy.
        if (tempCardHp == null || tempCardHp.curHp <= 0){
            fightObj.CurEnergy += PluginSingleton<GeneralDefine>.Instance.EnergyArenaExtra;
        }
        else{
            fightObj.CurHP = tempCardHp.curHp;
            fightObj.CurEnergy = tempCardHp.curEnergy;
            // After restoring stored energy, the change is broadcast with EnergyChange so listeners pick
            // up the new value.
            Send.SendMsg(SendType.EnergyChange, fightObj.sid, fightObj.CurEnergy, fightObj.MaxEnergy);
        }
    }

    /// <summary>
    /// 胜利处理
    /// </summary>
    protected override void VictoryHandle(){
        // The attacking side is recorded as winner before any movement starts.
        Singleton<ArenaCombatMgr>.Instance.Winner = FightGroupType.Attacker;

        //让守方的召唤物消失
        DelSummon();

        Singleton<GFXPlay>.Instance.Play(portal.gameObject, "Portal");

        // extraObjList gets its own copy of the attacker dictionary, taken before the loop below.
        extraObjList = new Dictionary<int, BaseFightObj>(Singleton<ObjectControlMgr>.Instance.attackObjList);

        //移动攻方所有武将
        bool first = true;
        // Each attacker drops its buffs, queued commands and pending skill before the stop, speed
        // change and portal move are queued, so the flight replaces whatever it was doing.
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values){
            //触发清除BUFF
            obj.buffMgr.ClearAllBuff();

            //清除命令
            obj.commandMng.Clear();

            //释放技能Id清空
            obj.skillInfoMng.castSkillId = 0;

            //等待0.5秒再飞向传送门
            obj.commandMng.Push(new Command.Stop(0.5f));

            //飞行动作
            Send.SendMsg(SendType.SpeedChange, obj.sid, 700);

            //加速或正常飞向传送门
            obj.commandMng.Push(new Command.SpeedUpMove(portal.gameObject.transform.position, PluginSingleton<GeneralDefine>.Instance.AutoBattleSpeedUp));

            //第一个需要在结束位置销毁
            if (first){
                // Only the first attacker enumerated gets the end callback and the camera trace;
                // its arrival ends the dungeon and stops the music.
                obj.commandMng.Push(new Command.CallBack(delegate(){
                    EndDungeon();
                    SoundManager.instance.StopMusic(true);
                }));

                OrbitFollowCameraCtrl.inst.traceTarget = Singleton<ObjectViewMgr>.Instance.GetObject(obj.sid).gameObject.transform;
                first = false;
            }
        }

        //额外结束处理
        Launch.Coroutine(ExtraHandle());

        //保护时间
        Launch.Coroutine(ProtectTime());

        //让防守方队伍灰飞烟灭
        List<BaseFightObj> tempDefendObjList = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.defendObjList.Values);
        // Iterating a copy keeps the loop valid if FocusDeadHandle removes entries from
        // defendObjList.
        foreach (BaseFightObj obj in tempDefendObjList){
            obj.FocusDeadHandle();
        }

        // EndHandle runs after the forced deaths, so the defender snapshot reflects the state at
        // that point.
        EndHandle();

        // The camera is started only after its trace target was set in the loop.
        OrbitFollowCameraCtrl.inst.start = true;
    }

    private IEnumerator ProtectTime() {
        // Fallback path: if nothing was sent within 2 seconds of victory, it ends the dungeon
        // here; otherwise it does nothing.
        yield return new WaitForSeconds(2.0f);
        if (hasSend)
            yield break;
        EndDungeon();
        SoundManager.instance.StopMusic(true);
    }
}
