/// <summary>
/// Relations: None is 0, Restriction_To 1 and Be_Restriction 2.
/// </summary>
public enum RelationshipType
{
    None,
	Restriction_To,
	Be_Restriction
}
