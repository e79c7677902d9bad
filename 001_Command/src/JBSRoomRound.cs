/// <summary>
/// Rounds in order: None 0, Round_8to4 1, Round_4to2 2, Round_Final 3 and Round_Over 4.
/// </summary>
public enum JBSRoomRound
{
    None,
	Round_8to4,
	Round_4to2,
	Round_Final,
	Round_Over
}
