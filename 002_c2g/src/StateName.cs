/// <summary>
/// Animation states; none is last, at 15, so default(StateName) is idle.
/// </summary>
public enum StateName
{
    idle,
    rest,
    run,
    attack,
    critical,
    injury,
    castSkill,
    death,
    victory,
    knockBack,
    knockDown,
    skillOnePre,
    skillTwoPre,
    castSkillOne,
    castSkillTwo,
    none
}
