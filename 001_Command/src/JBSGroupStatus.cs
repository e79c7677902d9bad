/// <summary>
/// Group states in order, from None at 0 and Group_Ready at 1 through Group_End at 4.
/// </summary>
public enum JBSGroupStatus
{
    None,
	Group_Ready,
	Group_Forestall,
	Group_Fighting,
	Group_End
}
