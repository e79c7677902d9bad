/// <summary>
/// Role kinds: Normal at 0, then Other, Summon and Mirror.
/// </summary>
public enum RoleType
{
    Normal,
    Other,
    Summon,
    Mirror
}
