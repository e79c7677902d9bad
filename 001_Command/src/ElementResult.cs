/// <summary>
/// Element matchup outcomes: None is 0, Restraint 1 and BeRestraint 2.
/// </summary>
public enum ElementResult
{
	None,
	Restraint,
	BeRestraint
}
