/// <summary>
/// Rank rewards are valued 1 to 4, and the matching join rewards 5 to 8.
/// </summary>
public enum JBSRewardType
{
    None,
	RankReward_1,
	RankReward_2,
	RankReward_3_4,
	RankReward_5_8,
	JoinReward_1,
	JoinReward_2,
	JoinReward_3_4,
	JoinReward_5_8
}
