/// <summary>
/// Implementers take a skill reference and its level to set group values.
/// </summary>
public interface SkillGroupInterface
{
    void SetSkillGroupValue(RefSkillInfo _skillID, int _skillLv);
}
