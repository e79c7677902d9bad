/*
 * Describes one guild job, keyed by GuildJobID. It holds the job enum, its display name, how many
 * members may hold it, and a set of permission columns stored as ints. GetGuildJobInfo fetches a
 * row from RefDataMgr.guildJobInfo and returns a blank object when the ID is absent.
 */
using System.Collections.Generic;

public class RefGuildJobInfo : RefBase
{
	/// <summary>
	/// This ID is the key column returned by GetFirstKeyName; it is separate from the GuildJob
	/// enum.
	/// </summary>
	public int GuildJobID;

	//职位枚举
	public GuildJob GuildJob;
	
	//职位名称
	public string JobName;
	
	//是否显示职位的文字
	public bool ShowName;
	
	//数量限制 -1表无限制
	public int JobAmount;
	
	//可处理入会请求
	public int DealRequest;
	
	//可编辑修改公告
	public int ChangeNotice;
	
	//可选择公会图标
	public int ChangeIcon;
	
	//可选择离开公会
	public int LeaveGuild;
	
	//可选择解散公会
	public int DissoveGuild;
	
	//可选择自己的权限开除成员
	public int FireMember;
	
	//可任命下任职位
	public int ControlNextJob;
	
	//可查看公会建筑界面
	public int ViewGuildManage;

	//可升级公会
	public int UpgradeGuild;

    public override string GetFirstKeyName()
    {
        return "GuildJobID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        GuildJobID = GetInt("GuildJobID");
        // The column text must name a GuildJob member for the cast to succeed.
        GuildJob = (GuildJob)GetEnum("GuildJob", typeof(GuildJob));
        JobName = GetString("JobName");
        // ShowName is the only flag read with GetBool; the permission columns below are read as
        // ints.
        ShowName = GetBool("ShowName");
        JobAmount = GetInt("JobAmount");
        DealRequest = GetInt("DealRequest");
        ChangeNotice = GetInt("ChangeNotice");
        ChangeIcon = GetInt("ChangeIcon");
        LeaveGuild = GetInt("LeaveGuild");
        DissoveGuild = GetInt("DissoveGuild");
        FireMember = GetInt("FireMember");
        ControlNextJob = GetInt("ControlNextJob");
        ViewGuildManage = GetInt("ViewGuildManage");
        UpgradeGuild = GetInt("UpgradeGuild");
    }

    public static RefGuildJobInfo GetGuildJobInfo(int _jobID)
    {
        RefGuildJobInfo data = null;
        // A miss is logged at normal level. A new object is returned with every int permission 0,
        // JobAmount 0, JobName null and GuildJob at its default value, so callers never receive
        // null.
        if (!Singleton<RefDataMgr>.Instance.guildJobInfo.TryGetValue(_jobID, out data))
        {
            UnityEngine.Debug.Log(string.Format("公会职位表没有配这个职位ID:{0}..的数据. 请策划配上", _jobID));
            data = new RefGuildJobInfo();
        }
        return data;
    }
}
