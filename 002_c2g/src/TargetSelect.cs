/// <summary>
/// Targeting rules numbered 1 to 5; zero, the default, matches no entry.
/// </summary>
public enum TargetSelect
{
    Before = 1,
    Nearest = 2,
    Leader = 3,
    PrePosition = 4,
    SkillSelect = 5
}
