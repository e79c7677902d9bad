using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two teams of heroes against each other, each with reserves that step in when one of its heroes
/// falls. The attackers stand at the level's birth point and the defenders at its static point;
/// each side's guild building buff gives its heroes a skill.
/// </summary>
public class BaseArenaDungeon : BaseDungeon
{
    protected List<CardInfo> attackBattle = new List<CardInfo>();
    protected List<CardInfo> attackLineup = new List<CardInfo>();
    protected RefGuildBuildingLevel attackBuff;
    protected List<CardInfo> defendBattle = new List<CardInfo>();
    protected List<CardInfo> defendLineup = new List<CardInfo>();
    protected RefGuildBuildingLevel defenseBuff;

    // 各方剩余人数(上场 + 替补)
    protected int attackNumber;
    protected int defendNumber;

    public GameObject cameraOffsetGo;

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());

        cameraOffsetGo = new GameObject();
        cameraOffsetGo.name = "cameraOffsetGo";

        attackBattle.RemoveAll(Predicate);
        defendBattle.RemoveAll(Predicate);
        attackNumber = attackBattle.Count + attackLineup.Count;
        defendNumber = defendBattle.Count + defendLineup.Count;
        totalCreatNum = attackBattle.Count + defendBattle.Count + extraNum;

        yield return CoDelegator.Coroutine(CreatBattleTeam(attackBattle, FightGroupType.Attacker, birthPos, attackBuff));
        yield return CoDelegator.Coroutine(CreatBattleTeam(defendBattle, FightGroupType.Defender, staticPos, defenseBuff));
        Send.SendMsg(SendType.RefreshReserve, attackLineup, defendLineup);

        // The camera looks at the middle of the two teams.
        Vector3 attackPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, birthPos);
        Vector3 defendPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, staticPos);
        cameraOffsetGo.transform.position = (attackPos + defendPos) / 2f;
        started = true;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        if (cameraOffsetGo != null)
        {
            Object.Destroy(cameraOffsetGo);
            cameraOffsetGo = null;
        }
    }

    protected virtual IEnumerator CreatBattleTeam(List<CardInfo> _players, FightGroupType _groupType, string _pos, RefGuildBuildingLevel _buff)
    {
        List<CardInfo> sortList = new List<CardInfo>(_players);
        sortList.Sort(SortByStandId);
        for (int teamIndex = 0; teamIndex < _players.Count; teamIndex++)
        {
            CardInfo cardInfo = _players[teamIndex];
            if (teamIndex == 0)
            {
                Singleton<ObjectControlMgr>.Instance.SetTeamSkillId(_groupType, cardInfo.cardData.LeaderSkillID);
            }
            CreatOnePlayer(cardInfo, _groupType, teamIndex, sortList.IndexOf(cardInfo), _pos, _buff);
            AddCreatProgress();
            // One hero a frame.
            yield return null;
        }
    }

    protected PlayerFightObj CreatOnePlayer(CardInfo _cardInfo, FightGroupType _groupType, int _teamIndex, int _standId, string _pos, RefGuildBuildingLevel _buff)
    {
        int teamSkillId = Singleton<ObjectControlMgr>.Instance.GetTeamSkillId(_groupType);
        PlayerFightObj fightObj = new PlayerFightObj();
        fightObj.Init(Singleton<SidCreatMgr>.Instance.GetSid(), _cardInfo, _teamIndex, _standId, teamSkillId);
        Vector3 centerPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, _pos);
        Vector3 euler = Singleton<MobRefreshMgr>.Instance.GetEularByID(dungeonId, _pos);
        Vector3 creatPos = Singleton<ObjectControlMgr>.Instance.GetStandPos(centerPos, Quaternion.Euler(euler), _standId, Singleton<GeneralDefine>.Instance.StandRadius);
        Singleton<ObjectControlMgr>.Instance.AddObj(fightObj, _groupType, true);
        Send.SendMsg(SendType.RefreshPlayerView, fightObj.sid, fightObj.teamIndex, _cardInfo, _groupType);
        Send.SendMsg(SendType.CreatPlayer, fightObj.sid, fightObj.cardId, fightObj.teamIndex, creatPos, _groupType, euler);
        if (_buff != null && _buff.SkillID != 0)
        {
            fightObj.skillInfoMng.AddOneSkill(_buff.SkillID, _buff.BuffLevel);
            fightObj.skillInfoMng.CreatBrithBuff(_buff.SkillID, _buff.BuffLevel, false);
        }
        CreatExtraHandle(fightObj);
        return fightObj;
    }

    /// <summary>
    /// Arena heroes start with the arena's extra energy.
    /// </summary>
    protected virtual void CreatExtraHandle(PlayerFightObj fightObj)
    {
        fightObj.CurEnergy += Singleton<GeneralDefine>.Instance.EnergyArenaExtra;
    }

    /// <summary>
    /// The first reserve of the fallen hero's side takes the fallen hero's place in the line.
    /// </summary>
    protected virtual void CreatLineup(BaseFightObj dieObj)
    {
        List<CardInfo> lineup = dieObj.fightGroupType == FightGroupType.Attacker ? attackLineup : defendLineup;
        PlayerFightObj dead = dieObj as PlayerFightObj;
        if (lineup.Count == 0 || dead == null)
        {
            return;
        }
        CardInfo cardInfo = lineup[0];
        lineup.RemoveAt(0);
        string pos = dieObj.fightGroupType == FightGroupType.Attacker ? birthPos : staticPos;
        RefGuildBuildingLevel buff = dieObj.fightGroupType == FightGroupType.Attacker ? attackBuff : defenseBuff;
        CreatOnePlayer(cardInfo, dieObj.fightGroupType, dead.teamIndex, dead.standIndex, pos, buff);
        Send.SendMsg(SendType.RefreshReserve, attackLineup, defendLineup);
    }

    /// <summary>
    /// The first attacker still standing, or null when none is.
    /// </summary>
    protected PlayerFightObj GetWinObj()
    {
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            PlayerFightObj player = obj as PlayerFightObj;
            if (player != null && !player.IsDeath())
            {
                return player;
            }
        }
        return null;
    }

    /// <summary>
    /// Leaves the arena for the city and reopens the windows that were open before the fight.
    /// </summary>
    protected virtual void EndDungeon()
    {
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
    }
}
