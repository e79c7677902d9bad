/// <summary>
/// Guide groups: None is 0, Newbie 1 and Trigger 2.
/// </summary>
public enum GuideGroupType
{
    None,
	Newbie,
	Trigger
}
