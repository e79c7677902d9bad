using System.Collections.Generic;

/// <summary>
/// Guild level: the guild team against monsters whose hp the guild has already worn down. A
/// monster the guild has killed is not created again, the others come back with the hp they had.
/// Killing the boss or every monster wins; either way each monster's hp goes to the server.
/// </summary>
public class GuildDungeon : NormalDungeon
{
    private List<GuildLevelMobInfo> lastMobInfos;
    private List<BaseFightObj> battleMobList = new List<BaseFightObj>();

    public GuildDungeon(BattleType _battleType, List<GuildLevelMobInfo> _lastMobInfos)
    {
        dungeonType = DungeonType.GuildDungeon;
        battleType = _battleType;
        lastMobInfos = _lastMobInfos ?? new List<GuildLevelMobInfo>();
    }

    protected override void InitBattleTeam()
    {
        battleTeam = new List<CardInfo>(CardTeamMgr.Instance.guildTeam.recordBattle);
        battleTeam.RemoveAll(Predicate);
    }

    GuildLevelMobInfo GetMobInfo(int _refreshId)
    {
        foreach (GuildLevelMobInfo info in lastMobInfos)
        {
            if (info != null && info.refreshData != null && info.refreshData.ID == _refreshId)
            {
                return info;
            }
        }
        return null;
    }

    protected override void CreatOneMob(RefRefreshMob temp)
    {
        GuildLevelMobInfo info = GetMobInfo(temp.ID);
        if (info != null && info.curHp <= 0)
        {
            // Killed in an earlier fight: it counts as killed and leaves its place free.
            curMobNum--;
            killMobNum++;
            if (started)
            {
                CheckAllKilled(null);
            }
            return;
        }
        base.CreatOneMob(temp);
    }

    protected override void MobExtraHandle(MobFightObj mobObj)
    {
        battleMobList.Add(mobObj);
        GuildLevelMobInfo info = GetMobInfo(mobObj.RefreshId);
        if (info != null && info.curHp < mobObj.MaxHP)
        {
            mobObj.CurHP = info.curHp;
        }
    }

    protected override void CheckDefenderDie(BaseFightObj obj)
    {
        base.CheckDefenderDie(obj);
        CheckAllKilled(obj);
    }

    void CheckAllKilled(BaseFightObj obj)
    {
        if (ended || totalMobNum == 0 || killMobNum < totalMobNum)
        {
            return;
        }
        if (obj != null)
        {
            Send.SendMsg(SendType.CmdShowKillBoss, obj.sid);
        }
        VictoryHandle();
    }

    protected override void SendWinMsg()
    {
        CombatMgr.Instance.Send_CommitGuildDungeonFight(battleMobList, checks);
    }

    protected override void SendLostMsg()
    {
        CombatMgr.Instance.Send_CommitGuildDungeonFight(battleMobList, checks);
    }
}
