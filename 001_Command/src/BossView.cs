using UnityEngine;

/// <summary>
/// View of a boss: before a big skill it plays a wind-up clip with an effect on itself and a
/// warning effect where the skill will land.
/// </summary>
public class BossView : ActorView
{
    public BossView(GameObject _gameObject, BaseObject _baseObject)
        : base(_gameObject, _baseObject)
    {
    }

    public void PlayPreAnim(StateName _animName, string _skillName, string _effectName, AlertEffectPos _alertPos, float _scale, Vector3 _worldPos)
    {
        PlayAnim(_animName);
        if (!string.IsNullOrEmpty(_skillName))
        {
            Singleton<GFXPlay>.Instance.Play(gameObject, _skillName);
        }
        if (string.IsNullOrEmpty(_effectName))
        {
            return;
        }
        // The warning either rides on the boss or lies on the ground at the aimed point; either
        // way PreAttack stops it by name when the wind-up ends.
        if (_alertPos == AlertEffectPos.Self)
        {
            Singleton<GFXPlay>.Instance.Play(gameObject, _effectName, string.Empty, -1f, 0f, _scale);
        }
        else
        {
            Singleton<GFXPlay>.Instance.Play(gameObject, _worldPos, _effectName, _scale);
        }
    }

    /// <summary>
    /// After an attack clip the boss goes back to its looping idle.
    /// </summary>
    public void PlayLoopEffect()
    {
        CastToIdle();
    }
}
