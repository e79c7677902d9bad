/*
 * Maps several server rank and arena records onto the shared ArenaInfo fields (cid, name, icon,
 * score, levels, guild). ArenaOpponentInfo adds a ranking and one SetData overload per record
 * type, and each overload chooses which source value fills score. PlayerArenaInfo adds the
 * player's arena counters and turns server countdowns into absolute DateTime deadlines.
 * ArenaRecordInfo stores one fight summary and fills both side snapshots.
 */
using System;

public class PlayerArenaInfo : ArenaOpponentInfo
{
    /// <summary>
    /// Both deadlines start at construction time, so until SetData runs, any countdown measured
    /// against them has already elapsed.
    /// </summary>
    public DateTime completeTime = DateTime.Now;
    public DateTime completeRecoverTime = DateTime.Now;
    public int rowWin;
    public int totalWin;
    public int todayFightCount;
    public int todayResetFightCountTimes;
    public int todayResetCDCounts;
    public int season;

    public PlayerArenaInfo()
    {
    }

    public void SetData(c2g.S_QueryPlayerArenaInfo.data data, string _name, int _teamLvl, int _vipLvl)
    {
        cid = (int)data.cId;
        guildName = data.guildName;
        icon = data.icon;
        score = data.score;
        ranking = data.ranking;
        rowWin = data.rowWin;
        totalWin = data.totalWin;
        // cdtime is read as milliseconds and remainRecoverTime below as seconds, both counted from
        // the moment SetData runs, so a late call pushes the deadlines later.
        completeTime = DateTime.Now.AddMilliseconds(data.cdtime);
        todayFightCount = data.todayFightCount;
        todayResetCDCounts = data.resetCDTimes;
        todayResetFightCountTimes = data.todayResetFightCountTimes;
        season = data.season;
        completeRecoverTime = DateTime.Now.AddSeconds(data.remainRecoverTime);

        // Name and levels come from the arguments rather than from data, and this overload leaves
        // fightPower unchanged.
        name = _name;
        teamLevel = _teamLvl;
        vipLevel = _vipLvl;
    }
}

public class ArenaOpponentInfo : ArenaInfo
{
    public int ranking;

    public ArenaOpponentInfo()
    {
    }

    public void SetData(core.PlayerRankInfo.data rank)
    {
        cid = (int)rank.cid;
        fightPower = rank.fightPower;
        teamLevel = rank.teamLevel;
        guildName = rank.guildName;
        icon = rank.icon;
        name = rank.name;
        score = rank.score;
        ranking = rank.rank;
        vipLevel = rank.vipLv;
    }

    public void SetData(core.TDCActivityRankInfo.data _data)
    {
        cid = _data.cid;
        score = _data.score;
        name = _data.name;
        icon = _data.icon;
        ranking = _data.rank;
        guildName = _data.guildName;
        teamLevel = _data.teamLv;
        vipLevel = _data.vipLv;
    }

    public void SetData(core.FGActivityRankInfo.data _data)
    {
        cid = _data.cid;
        score = _data.score;
        name = _data.name;
        icon = _data.icon;
        ranking = _data.rank;
        guildName = _data.guildName;
        teamLevel = _data.teamLv;
        vipLevel = _data.vipLv;
    }

    public void SetData(core.TreasureHuntActivity.huntRankPlayer _data)
    {
        ranking = _data.rank;
        cid = (int)_data.cid;
        name = _data.name;
        icon = _data.icon;
        score = _data.num;
        teamLevel = _data.teamLv;
        vipLevel = _data.vipLv;
    }

    public void SetData(core.PlayerTeamRank.data _data)
    {
        ranking = _data.rank;
        cid = (int)_data.cid;
        name = _data.name;
        icon = _data.icon;
        // On this leaderboard the score is the team level itself, so score and teamLevel hold the
        // same number.
        score = _data.teamLevel;
        teamLevel = _data.teamLevel;
        vipLevel = _data.vipLv;
        guildName = _data.guildName;
    }

    public void SetData(core.PlayerPowerRank.data _data)
    {
        ranking = _data.rank;
        cid = (int)_data.cid;
        name = _data.name;
        icon = _data.icon;
        // Here score holds fight power, and fightPower itself is not set.
        score = _data.fightPower;
        teamLevel = _data.teamLv;
        vipLevel = _data.vipLv;
        guildName = _data.guildName;
    }

    /// <summary>
    /// The rank is passed in rather than read from the record; score holds the reached level and
    /// teamLevel is left unchanged.
    /// </summary>
    public void SetData(core.EndlessRankInfo.data _data, int _rank)
    {
        ranking = _rank;
        cid = (int)_data.cid;
        name = _data.name;
        icon = _data.icon;
        score = _data.level;
        vipLevel = _data.vipLv;
        guildName = _data.guildName;
    }
}

public class ArenaRecordInfo : ArenaInfo
{
    public int fightType;
    public long fightId;
    public int result;
    public int scoreDelta;
    public long saveTime;

    public ArenaInfo sideInfo = new ArenaInfo();
    public ArenaInfo ourInfo = new ArenaInfo();

    public ArenaRecordInfo()
    {
    }

    public void SetData(core.FightReviewInfo.summary record)
    {
        fightId = record.fightId;
        fightType = record.fightType;
        result = record.result;
        scoreDelta = record.scoreDelta;
        saveTime = record.saveTime;

        // sideInfo and this object's inherited fields receive the same opponent data, while only
        // ourInfo holds our own side.
        sideInfo.SetData(record.sideInfo);
        // The record itself shows the opponent.
        SetData(record.sideInfo);
        ourInfo.SetData(record.ourInfo);
    }

    /// <summary>
    /// Orders newest first: the record with the larger saveTime sorts earlier.
    /// </summary>
    public static int CompareRecord(ArenaRecordInfo a1, ArenaRecordInfo a2)
    {
        return a2.saveTime.CompareTo(a1.saveTime);
    }
}
