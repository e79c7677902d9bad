/*
 * Fills one row of a rank-reward list from a RankRewardInfo. InitGroup binds the rank label and
 * four reward slots once, and SetGroupValue can then be called again on the same row to refill it.
 */
using UnityEngine;

/// <summary>
/// One row of a rank-reward list: the rank band ("4-10", or the rank alone) and up to four
/// rewards.
/// </summary>
public class ActivityRewardGroup : UIGroup
{
    private UILabelEx rank;
    private ItemGroup[] rewardList = new ItemGroup[4];

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        rank = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
        for (int i = 0; i < rewardList.Length; i++)
        {
            rewardList[i] = new ItemGroup();
            rewardList[i].InitGroup(_parent.GetChildControl<Transform>("RewardList/Prefab_Reward" + i).gameObject);
        }
    }

    public void SetGroupValue(RankRewardInfo _rankReward)
    {
        // The row's sid is the first rank of its band.
        sid = _rankReward.rank;
        // A band shows only when rankOver is above rank: rank 4 with rankOver 10 gives "4-10",
        // while rank 3 with rankOver 3 or 0 gives "3".
        rank.text = _rankReward.rankOver > _rankReward.rank
            ? string.Format("{0}-{1}", _rankReward.rank, _rankReward.rankOver)
            : _rankReward.rank.ToString();
        // Rewards past the fourth are dropped: six rewards give num 4, and two rewards fill slots
        // 0 and 1.
        int num = Mathf.Min(_rankReward.rewardList.Count, rewardList.Length);
        for (int i = 0; i < num; i++)
        {
            rewardList[i].Show(true);
            rewardList[i].SetGroupValue(_rankReward.rewardList[i], false);
            rewardList[i].UseItemTips(UIWidget.Pivot.Top);
        }
        // Slots are reused between calls, so any slot left over from a longer list has to be
        // hidden here.
        for (int i = num; i < rewardList.Length; i++)
        {
            rewardList[i].Show(false);
        }
    }
}
