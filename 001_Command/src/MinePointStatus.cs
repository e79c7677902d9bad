/// <summary>
/// Point states where Empty is zero, so an unset point reads Empty.
/// </summary>
public enum MinePointStatus
{
    Empty,
    Stationed,
	Invite
}
