/*
 * Holds one sign-in row keyed by Month, with reward IDs, VIP reward icons, VIP levels, VIP extra
 * counts, a card ID and that card's sign-in day count. GetRef returns rows from the static
 * signInInfo dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefSignInInfo : RefBase
{
    public int Month;     //天数
    public List<int> RewardList;   //物品id
    public List<string> VIPRewardIconList; //VIP奖励图标
    public List<int> VIPList; //VIP等级
    public List<int> VIPRewardCountList; //VIP额外奖励
    public int CardId;  //系列卡id
    public int CardSignInDays;  //额外卡片的签到供奉

    public RefSignInInfo()
    {

    }
    //---------------------------静态方法-----------------------------
    public static Dictionary<int, RefSignInInfo> signInInfo = new Dictionary<int, RefSignInInfo>();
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

    /// <summary>
    /// Returns null when the key is missing. An _id of 0 is returned as null without a log, and any
    /// other missing key is logged.
    /// </summary>
    public static RefSignInInfo GetRef(int _id)
    {
        RefSignInInfo result = null;
        signInInfo.TryGetValue(_id, out result);
        if (result == null && _id != 0)
        {
            Debug.LogError("RefSignInInfo error key:" + _id);
        }
        return result;
    }
}
