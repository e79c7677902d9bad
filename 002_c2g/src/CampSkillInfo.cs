/*
 * Holds one camp skill record and caches the passive bonuses it grants, split into fixed values
 * and proportion values keyed by buff type. SetData must be called first. It empties both
 * dictionaries and refills them through RefSkillInfo.AddBirthSkill. The two getters then read
 * those dictionaries and return 0 for any buff type that was not filled.
 */
using System.Collections.Generic;

public class CampSkillInfo
{
    //培养阵营技能
    public RefCampSkill campSkill;
    //阵营技能固定值
    public Dictionary<BuffType, int> passiveFixedValueDic = new Dictionary<BuffType, int>();
    //阵营技能比例值
    public Dictionary<BuffType, int> passiveProportionDic = new Dictionary<BuffType, int>();

    /// <summary>
    /// campSkill is stored and both dictionaries are cleared before any early return, so a null
    /// skill, a BuffLevel of 0 or an unknown SkillId leaves empty bonuses rather than those of the
    /// previous skill.
    /// </summary>
    public void SetData(RefCampSkill _campSkill)
    {
        campSkill = _campSkill;
        passiveFixedValueDic.Clear();
        passiveProportionDic.Clear();
        if (_campSkill == null || _campSkill.BuffLevel == 0)
        {
            return;
        }

        RefSkillInfo spell = RefSkillInfo.GetRefSkillInfo(_campSkill.SkillId);
        if (spell == null)
        {
            return;
        }
        RefSkillInfo.AddBirthSkill(spell, _campSkill.BuffLevel, passiveFixedValueDic, passiveProportionDic);
    }

    /// <summary>
    /// 根据类型，获取阵营技能的固定值
    /// </summary>
    /// <param name="_buffType"></param>
    /// <returns></returns>
    public int GetCampSkillFixedValue(BuffType _buffType)
    {
        int buffValue = 0;
        passiveFixedValueDic.TryGetValue(_buffType, out buffValue);

        return buffValue;
    }

    /// <summary>
    /// 根据类型，获取阵营技能的比例百分比
    /// </summary>
    /// <param name="_buffType"></param>
    /// <returns></returns>
    public int GetCampSkillRatioValue(BuffType _buffType)
    {
        int buffValue = 0;
        passiveProportionDic.TryGetValue(_buffType, out buffValue);

        return buffValue;
    }
}
