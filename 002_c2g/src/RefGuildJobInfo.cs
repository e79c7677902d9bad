/*
 * Describes guild positions and a value per guild action, one row per position ID. LoadByLine
 * parses the GuildJob enum, the display name, a ShowName flag and one int per action, and
 * GetGuildJobInfo serves them from the static table.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildJobInfo : RefBase
{
    public int GuildJobID;
    /// <summary>
    /// GuildJob is parsed as an enum separately from GuildJobID, which is the table key.
    /// </summary>
    public GuildJob GuildJob;
    public string JobName;
    public bool ShowName;
    public int JobAmount;
    public int DealRequest;
    public int ChangeNotice;
    public int ChangeIcon;
    public int LeaveGuild;
    public int DissoveGuild;
    public int FireMember;
    public int ControlNextJob;
    public int ViewGuildManage;
    public int UpgradeGuild;
    public int SignGuildWar;
    public int OpenGuildDungeon;
    public int FirePointTeam;
    public int SortPointTeam;

    public static Dictionary<int, RefGuildJobInfo> guildJobInfo = new Dictionary<int, RefGuildJobInfo>();

    public override string GetFirstKeyName() { return "GuildJobID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        GuildJobID = GetInt("GuildJobID");
        GuildJob = (GuildJob)GetEnum("GuildJob", typeof(GuildJob));
        JobName = GetString("JobName");
        ShowName = GetBool("ShowName");
        JobAmount = GetInt("JobAmount");
        // From here on, each guild action is stored as a raw int straight from its column, with no
        // range check or conversion.
        DealRequest = GetInt("DealRequest");
        ChangeNotice = GetInt("ChangeNotice");
        ChangeIcon = GetInt("ChangeIcon");
        LeaveGuild = GetInt("LeaveGuild");
        DissoveGuild = GetInt("DissoveGuild");
        FireMember = GetInt("FireMember");
        ControlNextJob = GetInt("ControlNextJob");
        ViewGuildManage = GetInt("ViewGuildManage");
        UpgradeGuild = GetInt("UpgradeGuild");
        SignGuildWar = GetInt("SignGuildWar");
        OpenGuildDungeon = GetInt("OpenGuildDungeon");
        FirePointTeam = GetInt("FirePointTeam");
        SortPointTeam = GetInt("SortPointTeam");
    }

    /// <summary>
    /// On a miss this logs at normal level, not as an error, and returns a blank instance. Every
    /// action value then reads 0, ShowName reads false and JobName is null.
    /// </summary>
    public static RefGuildJobInfo GetGuildJobInfo(int _jobID)
    {
        RefGuildJobInfo gji;
        if(!guildJobInfo.TryGetValue(_jobID, out gji))
        {
            Debug.Log(string.Format("公会职位表没有配这个职位ID:{0}..的数据. 请策划配上", _jobID));
            gji = new RefGuildJobInfo();
        }

        return gji;
    }
}
