/// <summary>
/// Bracket groups: the four 8to4 groups are 1 to 4, the two 4to2 groups 5 and 6, and the final is
/// 7.
/// </summary>
public enum JBSGroupNo
{
    None,
	Group_8to4_A,
	Group_8to4_B,
	Group_8to4_C,
	Group_8to4_D,
	Group_4to2_E,
	Group_4to2_F,
	Group_Final_G
}
