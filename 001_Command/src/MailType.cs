/// <summary>
/// Mail kinds in declared order, from None at 0 through CustomReward at 4.
/// </summary>
public enum MailType
{
    None,
	Message,
	Prize,
    Custom,
    CustomReward
}
