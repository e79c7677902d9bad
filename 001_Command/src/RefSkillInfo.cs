/*
 * One skill row keyed by SkillId. Level-scaled numbers are stored as a base plus an "Up"
 * increment. The getters compute base + Up × (level − 1), so level 1 returns the base.
 * GetAttackType joins this table with RefSkillEffect to map a normal attack to an AttackType.
 * AddBirthSkill folds the buffs of a Birth skill into fixed and ratio totals through RefBuffInfo.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefSkillInfo : RefBase {

	public int SkillId;

	public int AssociatedSkillId;

	/// <summary>
	/// Key into RefSkillEffect, used by GetAttackType to read SkillAction.
	/// </summary>
	public int EffectId;

	public int UpgradeCost;

	public int UpgradeCostUp;

	public string SkillName;

	public string SkillIntroduce;

	public string SkillDesc = string.Empty;

	/// <summary>
	/// Stored in hundredths; GetSkillDesc divides each entry by 100 before formatting.
	/// </summary>
	public List<int> DescNumList;

	public List<int> DescNumUpList;

	public string IconId;

	public int Skillcd;

	public int SkillcdUp;

	public int IntoBattlecd;

	public int IntoBattlecdUp;

	public int RageCost;

	public CastConditions CastConditions;

	public string AtkCheckType;

	public string AtkCheckParam;

	public int ConditionsParam;

	public int ConditionsParamUp;

	public CastTarget  CastTarget;

	public int CastDistance;

	public int MoveActor;
	
	public int MoveDistance;

	public int FlySpeed;

	public int FlyTime;

	public RangeType RangeType;

	public SelectConditions SelectConditions;

	public SettlePos SettlePos;

	public int RangeParamOne;

	public string RangeParamTwo;

	public int SingleMaxHit;

	public int MaxHit;

	public SettleType SettleType;

	public int SettleCount;

	public int SettleInterval;

	public SourceType SourceType;

	public int OnceFactor;

	public int OnceFactorUp;

	public int OnceFixedValue;

	public int OnceFixedValueUp;

	public int ExtraDamagePer;

	public int ExtraDamagePerUp;

	public string ExtraParameter;

	public List<int> BuffIdList;
	
	public List<int> BuffChanceList;

	public List<int> BuffChanceUpList;

	public List<int> ExtraBuffIdList;
	
	public List<int> ExtraBuffChanceList;

	public List<int> ExtraBuffChanceUpList;

	public int Hatred;

	public RefSkillInfo(){}
	
	public override string GetFirstKeyName()
	{
		return "SkillId";
	}
	
	//根据key对应到的每行数据 获取内容
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		SkillId = GetInt ("SkillId");
		AssociatedSkillId = GetInt ("AssociatedSkillId");
		EffectId = GetInt ("EffectId");
		UpgradeCost = GetInt ("UpgradeCost");
		UpgradeCostUp = GetInt ("UpgradeCostUp");
		SkillName = GetString ("SkillName");
		SkillIntroduce = GetString ("SkillIntroduce");
		SkillDesc = GetString ("SkillDesc");
		DescNumList = GetList<int> ("DescNumList", typeof(int));
		DescNumUpList = GetList<int> ("DescNumUpList", typeof(int));
		IconId = GetString ("IconId");
		Skillcd = GetInt ("Skillcd");
		SkillcdUp = GetInt ("SkillcdUp");
		IntoBattlecd = GetInt ("IntoBattlecd");
		IntoBattlecdUp = GetInt ("IntoBattlecdUp");
		RageCost = GetInt ("RageCost");
		CastConditions = (CastConditions)(int)GetEnum ("CastConditions", typeof(CastConditions));
		AtkCheckType = GetString ("AtkCheckType");
		AtkCheckParam = GetString ("AtkCheckParam");
		ConditionsParam = GetInt ("ConditionsParam");
		ConditionsParamUp = GetInt ("ConditionsParamUp");
		CastTarget = (CastTarget)(int)GetEnum ("CastTarget", typeof(CastTarget));
		CastDistance = GetInt ("CastDistance");
		MoveActor = GetInt ("MoveActor");
		MoveDistance = GetInt ("MoveDistance");
		FlySpeed = GetInt ("FlySpeed");
		FlyTime = GetInt ("FlyTime");
		RangeType = (RangeType)(int)GetEnum ("RangeType", typeof(RangeType));
		SelectConditions = (SelectConditions)(int)GetEnum ("SelectConditions", typeof(SelectConditions));
		SettlePos = (SettlePos)(int)GetEnum ("SettlePos", typeof(SettlePos));
		RangeParamOne = GetInt ("RangeParamOne");
		RangeParamTwo = GetString ("RangeParamTwo");
		SingleMaxHit = GetInt ("SingleMaxHit");
		MaxHit = GetInt ("MaxHit");
		SettleType = (SettleType)(int)GetEnum ("SettleType", typeof(SettleType));
		SettleCount = GetInt ("SettleCount");
		SettleInterval = GetInt ("SettleInterval");
		SourceType = (SourceType)(int)GetEnum ("SourceType", typeof(SourceType));
		OnceFactor = GetInt ("OnceFactor");
		OnceFactorUp = GetInt ("OnceFactorUp");
		OnceFixedValue = GetInt ("OnceFixedValue");
		OnceFixedValueUp = GetInt ("OnceFixedValueUp");
		ExtraDamagePer = GetInt ("ExtraDamagePer");
		ExtraDamagePerUp = GetInt ("ExtraDamagePerUp");
		ExtraParameter = GetString ("ExtraParameter");
		BuffIdList = GetList<int> ("BuffIdList", typeof(int));
		BuffChanceList = GetList<int> ("BuffChanceList", typeof(int));
		BuffChanceUpList = GetList<int> ("BuffChanceUpList", typeof(int));
		ExtraBuffIdList = GetList<int> ("ExtraBuffIdList", typeof(int));
		ExtraBuffChanceList = GetList<int> ("ExtraBuffChanceList", typeof(int));
		ExtraBuffChanceUpList = GetList<int> ("ExtraBuffChanceUpList", typeof(int));
		Hatred = GetInt ("Hatred");
	}

	/// <summary>
	/// Gets the ref skill info.
	/// </summary>
	/// <returns>The ref skill info.</returns>
	/// <param name="_skillId">Skill identifier.</param>
	public static RefSkillInfo GetRefSkillInfo(int _skillId)
	{
		RefSkillInfo skillInfo = null;

		// On a miss TryGetValue leaves skillInfo null, so null is returned. ID 0 is not logged.
		if (Singleton<RefDataMgr>.Instance.skillInfo.TryGetValue (_skillId, out skillInfo))
		{
			return skillInfo;
		}
		else if (skillInfo == null)
		{
			if (_skillId != 0)
			{
				UnityEngine.Debug.LogError("error skillinfo key:" + _skillId);
			}
		}
		
		return skillInfo;
	}

	/// <summary>
	/// Gets the type of the attack.
	/// </summary>
	/// <returns>The attack type.</returns>
	/// <param name="_skillId">Skill identifier.</param>
	public static AttackType GetAttackType(int _skillId)
	{
		RefSkillInfo skillInfo = GetRefSkillInfo(_skillId);

		if (skillInfo == null)
		{
			// An unknown skill counts as SpecAttack.
			return AttackType.SpecAttack;
		}

		//只有普通攻击查表
		if (skillInfo.CastConditions != CastConditions.NormalAttack)
		{
			return AttackType.PassiveSkill;
		}
		
		RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillInfo.EffectId);
		// GetSkillEffect returns a default object instead of null, so a missing effect shows up
		// here as an empty SkillAction.
		if (skillEffect == null || (skillEffect != null && skillEffect.SkillAction == string.Empty))
		{
			return AttackType.SpecAttack;
		}

		try
		{
			// Enum.Parse matches member names case-sensitively, and it also accepts numeric
			// strings. A string that names no member throws, and the catch turns that into
			// SpecAttack.
			AttackType attackType = (AttackType)(Enum.Parse(typeof(AttackType), skillEffect.SkillAction));
			return attackType;
		}
		catch
		{
			return AttackType.SpecAttack;
		}
	}

	/// <summary>
	/// Gets the name of the skill.
	/// </summary>
	/// <returns>The skill name.</returns>
	public string GetSkillName()
	{
		return GameMessage.GetLang(SkillName);
	}

	public string GetSkillDesc(int _lv)
	{
		// Fills up to three placeholders. Each is DescNumList[k]/100 + DescNumUpList[k]/100 × (lv
		// − 1). With base 1500 and Up 250, level 3 gives 15 + 2.5 × 2 = 20, shown as "20", and
		// level 2 gives 17.5, shown as "17.5".
		int countDescList = DescNumList.Count;
		int countDescUpList = DescNumUpList.Count;
		float num1 = (countDescList >= 1 ? DescNumList[0] / 100f : 0f)
			         + (countDescUpList >= 1 ? DescNumUpList[0] / 100f : 0f) * (_lv - 1);
		float num2 = (countDescList >= 2 ? DescNumList[1] / 100f : 0f)
			+ (countDescUpList >= 2 ? DescNumUpList[1] / 100f : 0f) * (_lv - 1);
		float num3 = (countDescList >= 3 ? DescNumList[2] / 100f : 0f)
			+ (countDescUpList >= 3 ? DescNumUpList[2] / 100f : 0f) * (_lv - 1);
		// Whole numbers print with no decimals, and others are rounded to one decimal. A
		// placeholder with no base entry becomes empty even when an Up entry exists.
		string str1 = countDescList >= 1 ? (num1 % 1f == 0f ? num1.ToString("F0") : num1.ToString("F1")) : string.Empty;
		string str2 = countDescList >= 2 ? (num2 % 1f == 0f ? num2.ToString("F0") : num2.ToString("F1")) : string.Empty;
		string str3 = countDescList >= 3 ? (num3 % 1f == 0f ? num3.ToString("F0") : num3.ToString("F1")) : string.Empty;
		// The localized SkillDesc is the format string, so it may use {0} to {2}; missing values
		// fill in as empty strings.
		return string.Format(GameMessage.GetLang(SkillDesc), str1, str2, str3);
	}

	/// <summary>
	/// Gets the skill introduce.
	/// </summary>
	/// <returns>The skill introduce.</returns>
	public string GetSkillIntroduce()
	{
		return GameMessage.GetLang(SkillIntroduce);
	}

	/// <summary>
	/// Gets the upgrade cost.
	/// </summary>
	/// <returns>The upgrade cost.</returns>
	/// <param name="_level">Level.</param>
	public int GetUpgradeCost(int _level)
	{
		// With UpgradeCost 100 and UpgradeCostUp 20, level 4 costs 100 + 20 × 3 = 160.
		return UpgradeCost + UpgradeCostUp * (_level - 1);
	}

	/// <summary>
	/// Gets the conditions parameter.
	/// </summary>
	/// <returns>The conditions parameter.</returns>
	/// <param name="_level">Level.</param>
	public int GetConditionsParam(int _level)
	{
		return ConditionsParam + ConditionsParamUp * (_level - 1);
	}

	/// <summary>
	/// Gets the buff chance list.
	/// </summary>
	/// <returns>The buff chance list.</returns>
	/// <param name="_level">Level.</param>
	public List<int> GetBuffChanceList(int _level)
	{
		// Works on a copy so the loaded row stays unchanged. Only indices that also have an Up
		// entry scale, so [30, 50] with Up [5] at level 3 becomes [40, 50].
		List<int> newList = new List<int> (BuffChanceList);

		int count = Mathf.Min (newList.Count, BuffChanceUpList.Count);

		for (int i = 0; i < count; i ++)
		{
			newList[i] = newList[i] + BuffChanceUpList[i] * (_level - 1);
		}

		return newList;
	}

	/// <summary>
	/// Gets the extra buff chance list.
	/// </summary>
	/// <returns>The extra buff chance list.</returns>
	/// <param name="_level">Level.</param>
	public List<int> GetExtraBuffChanceList(int _level)
	{
		// Same scaling as GetBuffChanceList, applied to the extra buff chances.
		List<int> newList = new List<int> (ExtraBuffChanceList);
		
		int count = Mathf.Min (newList.Count, ExtraBuffChanceUpList.Count);
		
		for (int i = 0; i < count; i ++)
		{
			newList[i] = newList[i] + ExtraBuffChanceUpList[i] * (_level - 1);
		}
		
		return newList;
	}

	/// <summary>
	/// Gets the once factor.
	/// </summary>
	/// <returns>The once factor.</returns>
	/// <param name="_level">Level.</param>
	public int GetOnceFactor(int _level)
	{
		// Level 1 returns OnceFactor unchanged, and level 0 subtracts one increment.
		return OnceFactor + OnceFactorUp * (_level - 1);
	}

	/// <summary>
	/// Gets the once fixed value.
	/// </summary>
	/// <returns>The once fixed value.</returns>
	/// <param name="_level">Level.</param>
	public int GetOnceFixedValue(int _level)
	{
		return OnceFixedValue + OnceFixedValueUp * (_level - 1);
	}

	/// <summary>
	/// Gets the extra damage per.
	/// </summary>
	/// <returns>The extra damage per.</returns>
	/// <param name="_level">Level.</param>
	public int GetExtraDamagePer(int _level)
	{
		return ExtraDamagePer + ExtraDamagePerUp * (_level - 1);
	}

	/// <summary>
	/// Adds the birth skill.
	/// </summary>
	/// <param name="refSkillInfo">Reference skill info.</param>
	/// <param name="_skillLevel">Skill level.</param>
	public static void AddBirthSkill(RefSkillInfo refSkillInfo, int _skillLevel,
	                                 Dictionary<BuffType, int> _fixedDic, Dictionary<BuffType, int> _ratioDic)
	{
		// Only Birth skills contribute; any other cast condition leaves both dictionaries
		// untouched.
		if (refSkillInfo.CastConditions != CastConditions.Birth)
		{
			return;
		}
		
		for (int i = 0; i < refSkillInfo.BuffIdList.Count; i ++)
		{
			// An ID whose buff lookup returns null is skipped. Each found buff adds its fixed
			// value and its proportion at this skill level under its BuffType. That type therefore
			// gets an entry in both dictionaries, and repeated types accumulate.
			RefBuffInfo buffInfo = RefBuffInfo.GetRefBuffInfo(refSkillInfo.BuffIdList[i]);
			
			if (buffInfo != null)
			{
				if (_fixedDic.ContainsKey(buffInfo.BuffType))
				{
					_fixedDic[buffInfo.BuffType] += buffInfo.GetFixedValue(_skillLevel);
				}
				else
				{
					_fixedDic.Add(buffInfo.BuffType, buffInfo.GetFixedValue(_skillLevel));
				}
				
				if (_ratioDic.ContainsKey(buffInfo.BuffType))
				{
					_ratioDic[buffInfo.BuffType] += buffInfo.GetProportion(_skillLevel);
				}
				else
				{
					_ratioDic.Add(buffInfo.BuffType, buffInfo.GetProportion(_skillLevel));
				}
			}
		}
	}
}
