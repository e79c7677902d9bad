using System.Collections.Generic;

/// <summary>
/// The daily sign-in: a row per day of the month's sign-in rewards; the days signed are taken,
/// and today's row, until signed, signs in.
/// </summary>
public class ActivitySingIn : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 2, 112, 2, 113 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        ActivityMgr mgr = Singleton<ActivityMgr>.Instance;
        List<Row> rows = new List<Row>();
        RefSignInInfo signInInfo = RefSignInInfo.GetRef(Singleton<VersionMgr>.Instance.Now.Month);
        for (int i = 0; signInInfo != null && i < signInInfo.RewardList.Count; i++)
        {
            Row row = new Row();
            row.text = (i + 1).ToString();
            row.rewards = RefReward.GetRewardList(signInInfo.RewardList[i]);
            row.status = i < mgr.signInCount ? FetchStatus.Fetched : (i == mgr.signInCount && !mgr.signedToday ? FetchStatus.Can : FetchStatus.Cannot);
            row.claim = mgr.Send_SignIn;
            rows.Add(row);
        }
        Show("ActName_eAT_DailySign", string.Empty, GameMessage.GetLang("HaveChance", mgr.signInCount), rows);
    }
}
