using System.Collections.Generic;

/// <summary>
/// The seven-day login prizes: a row per day's prize, taken once picked up, reached while the
/// server lets it be picked up. The festival login panel shows its prizes the same way.
/// </summary>
public class ActivitySevenLogin : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 2, 119, 2, 120 }; }
    }

    protected virtual core.LoginPrizeInfo.data Prizes
    {
        get { return Singleton<ActivityMgr>.Instance.sevenLoginData; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.LoginPrizeInfo.data prizes = Prizes;
        if (prizes == null)
            return;
        List<Row> rows = new List<Row>();
        for (int i = 0; i < prizes.prizeList.Count; i++)
        {
            Row row = new Row();
            row.text = (i + 1).ToString();
            row.rewards = RefReward.GetRewardList(prizes.prizeList[i]);
            bool canPickUp = i < prizes.canPickUp.Count && prizes.canPickUp[i] == 1;
            row.status = prizes.pickedUp.Contains(prizes.prizeList[i]) ? FetchStatus.Fetched : (canPickUp ? FetchStatus.Can : FetchStatus.Cannot);
            rows.Add(row);
        }
        Show(prizes.title, string.Empty, string.Empty, rows);
    }
}
