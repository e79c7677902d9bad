/// <summary>
/// Restriction relation between two sides: None, Restriction_To or Be_Restriction.
/// </summary>
public enum RelationshipType
{
    None,
    Restriction_To,
    Be_Restriction
}
