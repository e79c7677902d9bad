/*
 * Holds one presentation row keyed by EffectId: the action name, audio, camera shake, motion
 * timing, range warning, and the attack, fly and hit phase names with their critical-hit variants
 * and flags. String fields start as string.Empty, so a row built by the default constructor has
 * empty names rather than null. GetSkillEffect hands out such a default row for unknown IDs, so
 * callers get a non-null object and test its fields for emptiness.
 */
using System.Collections.Generic;
/// <summary>
/// 技能特效表格
/// </summary>
public class RefSkillEffect : RefBase
{
    /// <summary>
    /// 特效Id
    /// </summary>
    public int EffectId;
    
    /// <summary>
    /// 特效对应的动作名
    /// </summary>
    public string SkillAction = string.Empty;

    /// <summary>
    /// 特效对应的音效
    /// </summary>
    public string SkillAudio = string.Empty;

    /// <summary>
    /// 摇晃镜头
    /// </summary>
    public string ShakeCameraName = string.Empty;                      

    /// <summary>
    /// 技能攻击前摇特效动画的播放开始时间
    /// </summary>
    public int AmlifyMotionStartTime;                           
    
    /// <summary>
    /// 技能攻击前摇特效动画持续时间
    /// </summary>
    public int AmplifyMotionTime;

    /// <summary>
    /// 范围警戒线
    /// </summary>
    public string RangeWarning = string.Empty;
    
    /// <summary>
    /// 主要攻击效果容器
    /// </summary>
    public string AttackPhase = string.Empty;   
    public bool AttackPhaseFollow;
    public bool AttackPhaseNeedStop;

    /// <summary>
    /// 暴击时的攻击特效容器。
    /// </summary>
    public string CritAttackPhase = string.Empty;   
    
    /// <summary>
    /// 主要飞行效果容器
    /// </summary>
    public string FlyPhase = string.Empty;   
    public string FlyAudio = string.Empty;

    /// <summary>
    /// 暴击时的飞行特效容器
    /// </summary>
    public string CritFlyPhase = string.Empty;   
    public string CritFlyAudio = string.Empty;

    /// <summary>
    /// 中心坐标特效
    /// </summary>
    public string HitTargetPhase = string.Empty;
    
    /// <summary>
    /// 受击效果容器
    /// </summary>
    public string HitPhase = string.Empty;   
    public bool HitPhaseFollow;
    public string HitAudio = string.Empty;

    /// <summary>
    /// 暴击时的受击特效容器。
    /// </summary>
    public string CritHitPhase = string.Empty;
    public string CritHitAudio = string.Empty;
    /// <summary>
    /// UseToUI and CritUseToUI are the normal and critical variants of the same flag, and both are
    /// read with GetBool below.
    /// </summary>
    public bool UseToUI;
    public bool CritUseToUI;

    public RefSkillEffect()
    {

    }

    /// <summary>
    /// GetSkillEffect reads this dictionary by EffectId.
    /// </summary>
    public static Dictionary<int, RefSkillEffect> skillEffect = new Dictionary<int, RefSkillEffect>();

    public override string GetFirstKeyName()
    {
        return "EffectId";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        EffectId = GetInt("EffectId");
        // RefSkillInfo.GetAttackType later parses SkillAction as an AttackType name, so its text
        // must match an enum member exactly to have any effect there.
        SkillAction = GetString("SkillAction");
        SkillAudio = GetString("SkillAudio");
        ShakeCameraName = GetString("ShakeCameraName");

        // The column key keeps the field's spelling, AmlifyMotionStartTime, unlike
        // AmplifyMotionTime on the next line. The string has to match the table header as written.
        AmlifyMotionStartTime =  GetInt("AmlifyMotionStartTime");
        AmplifyMotionTime = GetInt("AmplifyMotionTime");

        RangeWarning = GetString("RangeWarning");
        
        AttackPhase = GetString("AttackPhase");
        AttackPhaseFollow = GetBool("AttackPhaseFollow");
        AttackPhaseNeedStop = GetBool("AttackPhaseNeedStop");
        CritAttackPhase = GetString("CritAttackPhase");
        
        FlyPhase = GetString("FlyPhase");
        CritFlyPhase = GetString("CritFlyPhase");        
        FlyAudio = GetString("FlyAudio");
        CritFlyAudio = GetString("CritFlyAudio");
        
        HitTargetPhase = GetString("HitTargetPhase");
        
        HitPhase = GetString("HitPhase");
        CritHitPhase = GetString("CritHitPhase");       
        HitPhaseFollow = GetBool("HitPhaseFollow");
        HitAudio = GetString("HitAudio");
        CritHitAudio = GetString("CritHitAudio");
        UseToUI = GetBool("UseToUI");
        CritUseToUI = GetBool("CritUseToUI");
    }

    /// <summary>
    /// Logs a missing nonzero ID. On any miss, including ID 0, it returns a new empty instance each
    /// time, and that instance is not stored in skillEffect.
    /// </summary>
    public static RefSkillEffect GetSkillEffect(int _effectId)
    {
        RefSkillEffect result = null;
        skillEffect.TryGetValue(_effectId, out result);
        if (result == null)
        {
            //异常
            if (_effectId != 0)
            {
                UnityEngine.Debug.LogError("RefSkillEffect error key:" + _effectId);
            }
            result = new RefSkillEffect();
        }
        return result;
    }
}
