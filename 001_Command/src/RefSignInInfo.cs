/*
 * One monthly sign-in row keyed by Month. It holds the normal reward list, VIP reward icons, VIP
 * levels and counts, and a CardId with the number of sign-in days it takes. GetRef returns null
 * for an unknown month.
 */
using System.Collections.Generic;

//================表格说明====================
//1.月份 Month
//2.普通奖励 RewardList
//3.vip图标 VIPRewardIconList
//4.vip可领 VIPList
//5.vip数量 VIPRewardCountList
//6.时装ID CardId
//7.时装签到天数 CardSignInDays

public class RefSignInInfo : RefBase 
{

public int Month;

public List<int> RewardList;

public List<string> VIPRewardIconList;

public List<int> VIPList;

public List<int> VIPRewardCountList;

public int CardId;

public int CardSignInDays;

    public RefSignInInfo()
        {
        }

    public override string GetFirstKeyName()
    {
        return "Month";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        Month = GetInt("Month");

        RewardList = GetList<int>("RewardList", typeof(int));

        VIPRewardIconList = GetList<string>("VIPRewardIconList", typeof(string));

        VIPList = GetList<int>("VIPList", typeof(int));

        VIPRewardCountList = GetList<int>("VIPRewardCountList", typeof(int));

        CardId = GetInt("CardId");

        CardSignInDays = GetInt("CardSignInDays");
    }

    public static RefSignInInfo GetRef(int _id)	
	{
        RefSignInInfo info = null;

        Singleton<RefDataMgr>.Instance.signInInfo.TryGetValue(_id, out info);

		if(info == null)
		{
			// Month 0 returns null without logging, so it can be asked for quietly when no month
			// is set.
			if (_id != 0)
			{
				UnityEngine.Debug.LogError("RefSignInInfo error key:" + _id);
			}
		}

		return info;
    }
}
