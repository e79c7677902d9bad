/// <summary>
/// After is declared first, so it is 0 and the default.
/// </summary>
public enum TrialStatus
{
    After,
    Before
}
