/*
 * Presentation data for a skill, keyed by EffectId. It covers the action name, audio, camera
 * shake, motion timing, range warning, and the attack, fly and hit phases, each with a critical
 * variant. The empty-string defaults matter for the fallback object that GetSkillEffect builds.
 * That object has empty strings, false flags and zero times.
 */
using System.Collections.Generic;

public class RefSkillEffect : RefBase {

	public int EffectId;

	public string SkillAction = string.Empty;

	public string SkillAudio = string.Empty;

	public string ShakeCameraName = string.Empty;
	
	public int AmlifyMotionStartTime;

	public int AmplifyMotionTime;

	public string RangeWarning = string.Empty;

	public string AttackPhase = string.Empty;

	public bool AttackPhaseFollow;

	public bool AttackPhaseNeedStop;
	
	public string CritAttackPhase = string.Empty;

	public string FlyPhase = string.Empty;

	public string FlyAudio = string.Empty;

	public string CritFlyPhase = string.Empty;

	public string CritFlyAudio = string.Empty;

	public string HitTargetPhase = string.Empty;
	
	public string HitPhase = string.Empty;

	public string CritHitPhase = string.Empty;

	public bool HitPhaseFollow;
	
	public string HitAudio = string.Empty;

	public string CritHitAudio = string.Empty;

	public bool UseToUI;

	public bool CritUseToUI;

	/// <summary>
	/// A bare instance keeps the empty-string defaults, which is what GetSkillEffect hands out on a
	/// miss.
	/// </summary>
	public RefSkillEffect(){}
	
	public override string GetFirstKeyName()
	{
		return "EffectId";
	}

	/// <summary>
	/// Loads the by line.
	/// </summary>
	/// <param name="_value">Value.</param>
	/// <param name="_line">Line.</param>
	public override void LoadByLine (Dictionary< string,string >_value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		EffectId = GetInt ("EffectId");
		SkillAction = GetString ("SkillAction");
		SkillAudio = GetString ("SkillAudio");
		ShakeCameraName = GetString ("ShakeCameraName");
		AmlifyMotionStartTime = GetInt ("AmlifyMotionStartTime");
		AmplifyMotionTime = GetInt ("AmplifyMotionTime");
		RangeWarning = GetString ("RangeWarning");
		AttackPhase = GetString ("AttackPhase");
		AttackPhaseFollow = GetBool ("AttackPhaseFollow");
		AttackPhaseNeedStop = GetBool ("AttackPhaseNeedStop");
		CritAttackPhase = GetString ("CritAttackPhase");
		FlyPhase = GetString ("FlyPhase");
		CritFlyPhase = GetString ("CritFlyPhase");
		FlyAudio = GetString ("FlyAudio");
		CritFlyAudio = GetString ("CritFlyAudio");
		HitTargetPhase = GetString ("HitTargetPhase");
		HitPhase = GetString ("HitPhase");
		CritHitPhase = GetString ("CritHitPhase");
		HitPhaseFollow = GetBool ("HitPhaseFollow");
		HitAudio = GetString ("HitAudio");
		CritHitAudio = GetString ("CritHitAudio");
		UseToUI = GetBool ("UseToUI");
		CritUseToUI = GetBool ("CritUseToUI");
	}

	/// <summary>
	/// Gets the skill effect.
	/// </summary>
	/// <returns>The skill effect.</returns>
	/// <param name="_effectId">Effect identifier.</param>
	public static RefSkillEffect GetSkillEffect(int _effectId)
	{
		RefSkillEffect skillEffect = null;

		Singleton<RefDataMgr>.Instance.skillEffect.TryGetValue (_effectId, out skillEffect);
		
		if (skillEffect == null)
		{
			// ID 0 is not logged, so it can mean "no effect" without noise.
			if (_effectId != 0)
			{
				UnityEngine.Debug.LogError("RefSkillEffect error key:" + _effectId);
			}

			// A fresh default instance replaces null, so callers never get null but see empty
			// fields. It is not cached, so each miss allocates a new one.
			skillEffect = new RefSkillEffect();
		}
		
		return skillEffect;
	}
}
