/*
 * Turns one card breakthrough record from the core data packet into display data. The constructor
 * copies the raw fields, works out the quality tier of the value and, for skill breakthroughs,
 * resolves the skill entry. GetBreakProName and GetBreakProDetail branch on breakType to build a
 * title and a description. The description is wrapped in the color prefix that GetQualityColor
 * returns for that tier.
 */
using core;
using System;
using UnityEngine;

public class CardBreakInfo
{
    public int bId;
    public int cardSid;
    public int breakTypeID;
    public BreakType breakType;
    public int breakPro;
    public int proValue;
    public CardQuality_Type proQuality;
    public RefSkillInfo refSkill;

    public CardBreakInfo(core.CardBreakInfo.data _data)
    {
        bId = _data.bId;
        cardSid = _data.cardSid;
        breakTypeID = _data.breakTypeID;
        breakType = (BreakType)_data.breakType;
        breakPro = _data.breakPro;
        proValue = _data.proValue;
        // Quality depends on both the breakthrough table row and proValue. If breakTypeID has no
        // row, proQuality stays at the enum's zero value, and GetBreakProDetail colors the text
        // with that.
        RefCardBreak refCardBreak = RefCardBreak.GetRef(breakTypeID);
        if (refCardBreak != null)
            proQuality = refCardBreak.GetQuality(proValue);
        // Only NewSkill records treat breakPro as a skill id, so refSkill stays null for every
        // other type.
        if (breakType == BreakType.NewSkill)
            refSkill = RefSkillInfo.GetRefSkillInfo(breakPro);
    }

    /// <summary>
    /// 获取突破属性或技能名称
    /// </summary>
    public string GetBreakProName()
    {
        string proName = string.Empty;
        // Each type reads breakPro differently. AddBuff reads it as a BuffType and NewSkill as a
        // skill id. The four passive types ignore it and take their title from a language key
        // built from the enum name, such as BreakType_AddPassive2_Title. Any other type returns an
        // empty string.
        switch (breakType)
        {
            case BreakType.AddBuff:
                proName = RefUniformItem.GetBreakSkillAttName((BuffType)breakPro);
                break;
            case BreakType.NewSkill:
                if (refSkill != null)
                    proName = refSkill.GetSkillName();
                break;
            case BreakType.AddPassive1:
            case BreakType.AddPassive2:
            case BreakType.AddPassive3:
            case BreakType.AddPassive4:
                proName = GameMessage.GetLang(string.Format("BreakType_{0}_Title", breakType));
                break;
        }
        return proName;
    }

    /// <summary>
    /// 获取突破属性或技能详细描述
    /// </summary>
    public string GetBreakProDetail()
    {
        string breakProDetail = string.Empty;
        switch (breakType)
        {
            case BreakType.AddBuff:
                BuffType buffType = (BuffType)breakPro;
                if (GeneralDefine.IsPercentBuff(buffType))
                {
                    // Percent buffs show one decimal place, rounded up. For example, proValue 125
                    // gives 125/10 = 12.5, ceiling 13, then 13/10 = 1.3, shown as +1.3%.
                    int nNum10 = Mathf.CeilToInt(proValue / 10f);
                    float percent = nNum10 / 10f;
                    breakProDetail = RefUniformItem.GetAttributeName((BuffType)breakPro) + "+" + string.Format("{0:N1}",percent)+ "%";
                }
                else
                {
                    breakProDetail = RefUniformItem.GetAttributeName((BuffType)breakPro) + "+" + proValue;
                }
                break;
            case BreakType.NewSkill:
                // The skill is looked up again from breakPro instead of using refSkill. The level
                // is proValue, raised to 1 when it is zero or negative.
                RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(breakPro);
                if (refSkillInfo != null)
                {
                    int level = Mathf.Max(1, proValue);
                    breakProDetail = refSkillInfo.GetSkillDesc(level);
                }
                break;
            case BreakType.AddPassive1:
            case BreakType.AddPassive2:
            case BreakType.AddPassive3:
            case BreakType.AddPassive4:
                breakProDetail = GameMessage.GetLang(string.Format("BreakType_{0}", breakType)) + "+" + proValue.ToString();
                break;
        }
        // The wrap runs for every type, so an unmatched type still returns the color prefix
        // followed by [-]. The trailing [-] ends the color started by the prefix.
        breakProDetail = string.Format("{0}{1}[-]", GetQualityColor((int)proQuality), breakProDetail);
        return breakProDetail;
    }

    public static int Sort(CardBreakInfo x, CardBreakInfo y)
    {
        return x.bId.CompareTo(y.bId);
    }

    /// <summary>
    /// Reads the color prefix configured under the BreakQualityColor_ key for each of the six
    /// qualities. Any other value gets the fixed [FFFFFF] tag.
    /// </summary>
    public static string GetQualityColor(int _quality)
    {
        CardQuality_Type cardQulity = (CardQuality_Type)_quality;
        switch (cardQulity)
        {
            case CardQuality_Type.Quality_White:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_White", string.Empty);
            case CardQuality_Type.Quality_Green:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_Green", string.Empty);
            case CardQuality_Type.Quality_Blue:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_Blue", string.Empty);
            case CardQuality_Type.Quality_Purple:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_Purple", string.Empty);
            case CardQuality_Type.Quality_Orange:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_Orange", string.Empty);
            case CardQuality_Type.Quality_Red:
                return RefGeneral.GetStringValue("BreakQualityColor_Quality_Red", string.Empty);
            default:
                return "[FFFFFF]";
        }
    }

    /// <summary>
    /// Maps each quality to a fixed color constant. Any other value, including out-of-range ones,
    /// reuses the White constant.
    /// </summary>
    public static Color GetQualityEffectColor(CardQuality_Type quality)
    {
        switch (quality)
        {
            case CardQuality_Type.Quality_White:
                return Unity.Uint2Color(0x472206FF);
            case CardQuality_Type.Quality_Green:
                return Unity.Uint2Color(0x074915FF);
            case CardQuality_Type.Quality_Blue:
                return Unity.Uint2Color(0x024042FF);
            case CardQuality_Type.Quality_Purple:
                return Unity.Uint2Color(0x4D0550FF);
            case CardQuality_Type.Quality_Orange:
                return Unity.Uint2Color(0x471A04FF);
            case CardQuality_Type.Quality_Red:
                return Unity.Uint2Color(0x441105FF);
            default:
                return Unity.Uint2Color(0x472206FF);
        }
    }
}
