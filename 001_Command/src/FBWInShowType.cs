/// <summary>
/// Three display modes where InvintFriend is zero and so the default.
/// </summary>
public enum FBWInShowType
{
	InvintFriend,
	RequestStrength,
	GiveStrength
}
