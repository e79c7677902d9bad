/*
 * Wraps configuration-table records for the card manual and for camp skills. CardManualData pairs
 * a card row with its chip row and derives chip count, awakening progress and merge readiness from
 * ItemMgr. The constructor looks up the chip row only for non-awakened cards whose StarLevel[1] is
 * at least 6. CampSkillInfo is reset through SetData, which fills two per-BuffType dictionaries
 * that its getters read, using zero when a buff type is absent.
 */
using System;
using System.Collections.Generic;

public class CardManualData
{
    /// <summary>
    /// 是否拥有碎片
    /// </summary>
    public bool HasCardChip
    {
        get
        {
            // Both conditions are checked because cardChip stays null for awakened cards, even at
            // star level 6 or higher.
            return this.card.StarLevel[1] >= 6 && this.cardChip != null;
        }
    }

    /// <summary>
    /// 碎片当前数量
    /// </summary>
    public int CurChipCount
    {
        get
        {
            if (!HasCardChip)
            {
                return 0;
            }
            return Singleton<ItemMgr>.Instance.GetCardChipCount(this.cardChip.ID);
        }
    }

    /// <summary>
    /// 觉醒进度
    /// </summary>
    public float Percent
    {
        get
        {
            if (this.cardChip == null)
            {
                return 0.0f;
            }
            // Not capped at 1; for example, holding 15 chips when 10 are required gives 1.5.
            // CurChipCount already returns 0 when HasCardChip is false.
            return (float)this.CurChipCount / (float)this.cardChip.ChipCount;
        }
    }
    public bool CanMergr
    {
        get
        {
            return this.HasCardChip && this.CurChipCount >= this.cardChip.ChipCount;
        }
    }
    /// <summary>
    /// 表格信息
    /// </summary>
    public RefCard card;
    /// <summary>
    /// 对应卡牌碎片信息及合成规则
    /// </summary>
    public RefCardChip cardChip;
    public CardManualData(RefCard _card)
    {
        card = _card;
        if (card.StarLevel[1] >= 6 && !_card.IsAwaken)
        {
            //有碎片
            cardChip = RefCardChip.GetRef(_card.ID);
        }
    }

    /// <summary>
    /// Comparison for List.Sort: higher StarLevel[1] comes first, then non-awakened before awakened
    /// (false sorts before true), then ascending ID.
    /// </summary>
    public static int ComparerCard_StarLevel(CardManualData c1, CardManualData c2)
    {
        int ret = c2.card.StarLevel[1].CompareTo(c1.card.StarLevel[1]);
        if (ret == 0)
        {
            ret = c1.card.IsAwaken.CompareTo(c2.card.IsAwaken);
            if (ret == 0)
            {
                ret = c1.card.ID.CompareTo(c2.card.ID);
            }
        }
        return ret;
    }
}

/// <summary>
/// 联盟技能信息
/// </summary>
public class CampSkillInfo
{
    public RefCampSkill campSkill;

    public Dictionary<BuffType, int> passiveFixedValueDic = new Dictionary<BuffType, int>();
    public Dictionary<BuffType, int> passiveProportionDic = new Dictionary<BuffType, int>();
    public CampSkillInfo()
    {
    }

    public void SetData(RefCampSkill _campSkill)
    {
        this.campSkill = _campSkill;
        this.passiveFixedValueDic.Clear();
        this.passiveProportionDic.Clear();
        // Both dictionaries are already cleared here, so a null skill or a zero BuffLevel leaves
        // every getter returning 0.
        if (_campSkill == null || _campSkill.BuffLevel == 0)
        {
            return;
        }
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(_campSkill.SkillId);
        if (refSkillInfo == null)
        {
            return;
        }
        RefSkillInfo.AddBirthSkill(refSkillInfo, _campSkill.BuffLevel, this.passiveFixedValueDic, this.passiveProportionDic);
    }

    public int GetCampSkillFixedValue(BuffType _buffType)
    {
        int fixedValue = 0;
        // TryGetValue leaves 0 when the buff type has no entry.
        this.passiveFixedValueDic.TryGetValue(_buffType, out fixedValue);
        return fixedValue;
    }

    public int GetCampSkillRatioValue(BuffType _buffType)
    {
        int fixedValue = 0;
        this.passiveProportionDic.TryGetValue(_buffType, out fixedValue);
        return fixedValue;
    }
}
