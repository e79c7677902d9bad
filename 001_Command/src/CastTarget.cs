/// <summary>
/// Target groups for a cast, from None at 0 through All at 5.
/// </summary>
public enum CastTarget
{
	None,
	Enemy,
	Friend,
	FriendNotSelf,
	Owner,
	All
}
