/*
 * Holds one buff definition: visuals, timing, stacking, immunities and effect values that grow
 * with level. LoadByLine parses a row, including the ImmuneList and ImmuneMarkList enum lists. The
 * static buffInfo dictionary is keyed by BuffId. The three Get* value methods work out
 * level-scaled numbers from a base value and a per-level increase.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefBuffInfo: RefBase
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
	public List<BuffType> ImmuneList;
	public List<MarkType> ImmuneMarkList;
	public int EndTriggerSkill;

    /// <summary>
    /// Holds every loaded buff keyed by BuffId. GetRefBuffInfo reads from it.
    /// </summary>
    public static Dictionary<int, RefBuffInfo> buffInfo = new Dictionary<int, RefBuffInfo>();

    public override string GetFirstKeyName ()
	{
		return "BuffId";
	}

	/// <summary>
	/// The order of reads does not matter, since each field is read by column name. FixedValueUp,
	/// ProportionUp and ExtraProportionUp are the per-level increments used by the Get* methods
	/// below.
	/// </summary>
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	BuffId = GetInt ("BuffId");
	EffectName = GetString ("EffectName");
	EffectPos = (EffectPos) GetEnum ("EffectPos", typeof (EffectPos));
	PerforParamOne = GetInt ("PerforParamOne");
	PerforParamTwo = GetInt ("PerforParamTwo");
	PerforParamThree = GetInt ("PerforParamThree");
	DurationTime = GetInt ("DurationTime");
	DurationTimeUp = GetInt ("DurationTimeUp");
	Interval = GetInt ("Interval");
	BuffLevel = GetInt ("BuffLevel");
	BuffType = (BuffType) GetEnum ("BuffType", typeof (BuffType));
	EffectType = (EffectType) GetEnum ("EffectType", typeof (EffectType));
	MarkType = (MarkType) GetEnum ("MarkType", typeof (MarkType));
	CoverageType = GetInt ("CoverageType");
	CoverageValue = GetInt ("CoverageValue");
	MaxLayers = GetInt ("MaxLayers");
	SourceType = (SourceType) GetEnum ("SourceType", typeof (SourceType));
	FixedValue = GetInt ("FixedValue");
	Proportion = GetInt ("Proportion");
	ExtraProportion = GetInt ("ExtraProportion");
	FixedValueUp = GetInt ("FixedValueUp");
	ProportionUp = GetInt ("ProportionUp");
	ExtraProportionUp = GetInt ("ExtraProportionUp");
	ElementType = (ElementType) GetEnum ("ElementType", typeof (ElementType));
	// These lists parse column values as BuffType and MarkType enum members rather than as ints.
	ImmuneList = GetList<BuffType> ("ImmuneList", typeof (BuffType));
	ImmuneMarkList = GetList<MarkType> ("ImmuneMarkList", typeof (MarkType));
	EndTriggerSkill = GetInt ("EndTriggerSkill");
	}

	/// <summary>
	/// A found entry returns at once. Otherwise it logs an error and returns null, even for ID 0.
	/// </summary>
	public static RefBuffInfo GetRefBuffInfo (int _buffId)
	{
		RefBuffInfo re = null;
		if (buffInfo.TryGetValue (_buffId, out re)) {
					
			return re;
		}
		if(re==null){
					
			Debug.LogError ("refbuffinfo error key:" + _buffId);
		}		
		return re;
	}

	/// <summary>
	/// Grows linearly with level, and level 1 gives the base value. With FixedValue 100 and
	/// FixedValueUp 20, level 3 gives 100 + 20 * 2 = 140. Level 0 gives 80.
	/// </summary>
	public int GetFixedValue (int _lv)
	{
		return FixedValue + FixedValueUp * (_lv - 1);
	}

	/// <summary>
	/// Uses the same linear rule: with Proportion 50 and ProportionUp 5, level 4 gives 50 + 5 * 3 =
	/// 65.
	/// </summary>
	public int GetProportion (int _lv)
	{
		return Proportion + ProportionUp * (_lv - 1);
	}

	/// <summary>
	/// Uses the same linear rule for the extra proportion. Level 1 returns ExtraProportion
	/// unchanged.
	/// </summary>
	public int GetExtraProportion (int _lv)
	{
		return ExtraProportion + ExtraProportionUp * (_lv - 1);
	}
}
