/// <summary>
/// Holds one buff row: effect display settings, duration and interval, type and mark
/// classification, CoverageType, CoverageValue and MaxLayers, an element, immunity lists and an
/// end-trigger skill. Its three value getters scale a base number linearly with level, and
/// GetRefBuffInfo fetches rows by BuffId from RefDataMgr's buffInfo table.
/// </summary>
public class RefBuffInfo : RefBase
{
    public int BuffId;

    public string EffectName;

    public EffectPos EffectPos;

    public int PerforParamOne;

    public int PerforParamTwo;

    public int PerforParamThree;

    public int DurationTime;

    public int DurationTimeUp;

    public int Interval;

    public int BuffLevel;

    public BuffType BuffType;

    public EffectType EffectType;

    public MarkType MarkType;

    public int CoverageType;

    public int CoverageValue;

    public int MaxLayers;

    public SourceType SourceType;

    public int FixedValue;

    public int FixedValueUp;

    public int Proportion;

    public int ProportionUp;

    public int ExtraProportion;

    public int ExtraProportionUp;

    public ElementType ElementType;

    public System.Collections.Generic.List<BuffType> ImmuneList;

    public System.Collections.Generic.List<MarkType> ImmuneMarkList;

    public int EndTriggerSkill;

    public RefBuffInfo()
    {
    }

    public override string GetFirstKeyName()
    {
        return "BuffId";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.BuffId = this.GetInt("BuffId");
        this.EffectName = this.GetString("EffectName");
        this.EffectPos = (EffectPos)this.GetEnum("EffectPos", typeof(EffectPos));
        this.PerforParamOne = this.GetInt("PerforParamOne");
        this.PerforParamTwo = this.GetInt("PerforParamTwo");
        this.PerforParamThree = this.GetInt("PerforParamThree");
        this.DurationTime = this.GetInt("DurationTime");
        this.DurationTimeUp = this.GetInt("DurationTimeUp");
        this.Interval = this.GetInt("Interval");
        this.BuffLevel = this.GetInt("BuffLevel");
        this.BuffType = (BuffType)this.GetEnum("BuffType", typeof(BuffType));
        this.EffectType = (EffectType)this.GetEnum("EffectType", typeof(EffectType));
        this.MarkType = (MarkType)this.GetEnum("MarkType", typeof(MarkType));
        this.CoverageType = this.GetInt("CoverageType");
        this.CoverageValue = this.GetInt("CoverageValue");
        this.MaxLayers = this.GetInt("MaxLayers");
        this.SourceType = (SourceType)this.GetEnum("SourceType", typeof(SourceType));
        // The base values are read before their Up counterparts; the order doesn't matter, because
        // each getter reads its own column.
        this.FixedValue = this.GetInt("FixedValue");
        this.Proportion = this.GetInt("Proportion");
        this.ExtraProportion = this.GetInt("ExtraProportion");
        this.FixedValueUp = this.GetInt("FixedValueUp");
        this.ProportionUp = this.GetInt("ProportionUp");
        this.ExtraProportionUp = this.GetInt("ExtraProportionUp");
        this.ElementType = (ElementType)this.GetEnum("ElementType", typeof(ElementType));
        // The immunity columns are parsed into enum lists: BuffType for ImmuneList and MarkType
        // for ImmuneMarkList.
        this.ImmuneList = this.GetList<BuffType>("ImmuneList", typeof(BuffType));
        this.ImmuneMarkList = this.GetList<MarkType>("ImmuneMarkList", typeof(MarkType));
        this.EndTriggerSkill = this.GetInt("EndTriggerSkill");
    }

    public static RefBuffInfo GetRefBuffInfo(int _buffId)
    {
        RefBuffInfo result = null;
        if (Singleton<RefDataMgr>.Instance.buffInfo.TryGetValue(_buffId, out result))
        {
            return result;
        }

        // This is reached only when TryGetValue failed, so result is null here and the log always
        // fires, for ID 0 too.
        if (result == null)
        {
            UnityEngine.Debug.LogError("refbuffinfo error key:" + _buffId);
        }

        return result;
    }

    /// <summary>
    /// Level 1 gives the base value, and each further level adds FixedValueUp: FixedValue 50 and
    /// FixedValueUp 10 at level 3 give 50 + 10 * 2 = 70.
    /// </summary>
    public int GetFixedValue(int _lv)
    {
        return this.FixedValue + this.FixedValueUp * (_lv - 1);
    }

    /// <summary>
    /// Same linear rule on Proportion: Proportion 200 with ProportionUp 25 at level 4 gives 200 +
    /// 25 * 3 = 275. A level of 0 subtracts one step.
    /// </summary>
    public int GetProportion(int _lv)
    {
        return this.Proportion + this.ProportionUp * (_lv - 1);
    }

    /// <summary>
    /// Same linear rule, applied to ExtraProportion with ExtraProportionUp for each level above 1.
    /// </summary>
    public int GetExtraProportion(int _lv)
    {
        return this.ExtraProportion + this.ExtraProportionUp * (_lv - 1);
    }
}
