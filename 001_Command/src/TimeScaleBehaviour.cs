/*
 * Slows or freezes one actor's animations, movement and spawned effects during bullet time. Init
 * stores the actor and its Animation and registers for the BulletTimeStart and BulletTimeEnd
 * messages, which OnDestroy unregisters. On start, the actor whose sid matches the caster runs at
 * the given speed with its effects moved to the camera-effect layer, and every other actor is
 * frozen at zero. On end, speed returns to 1 and the saved navigation speed is restored. Effects
 * added through AddEffect are tracked, so later speed changes reach their audio, particles,
 * animations and animators.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class TimeScaleBehaviour : MonoBehaviour
{
    /// <summary>
    /// True from a handled start message until BulletTimeEndHandle; AddEffect uses it to give new
    /// effects the current speed.
    /// </summary>
    [NonSerialized]
    public bool inBulletTime;
    /// <summary>
    /// Sid of the caster from the latest start message.
    /// </summary>
    [NonSerialized]
    public int castSid;

    private BaseObject baseObj;
    private Animation anim;
    /// <summary>
    /// Navigation speed saved at bullet-time start and restored at the end; zero means there is
    /// nothing to restore.
    /// </summary>
    private float moveSpeed;
    /// <summary>
    /// Effects whose speed follows this actor; destroyed entries are pruned during ChangeSpeed.
    /// </summary>
    private List<GameObject> effectList = new List<GameObject>();
    /// <summary>
    /// Speed last passed to ChangeSpeed and returned by GetTimeSpeed; 1 outside bullet time.
    /// </summary>
    private float bulletTimeSpeed = 1f;

    public void Init(Animation _animation, BaseObject _baseObj)
    {
        anim = _animation;
        baseObj = _baseObj;
        // Reinitializing drops the effects tracked for a previous actor.
        effectList.Clear();
        InitMsg();
    }

    public void OnDestroy()
    {
        ReleaseMsg();
    }

    public void AddEffect(GameObject _effect)
    {
        effectList.Add(_effect);
        // An effect added during bullet time joins the current layer and speed. Otherwise, the
        // three named attack effects play at the actor's attack speed rate (a rate of 1.5 plays
        // them at 1.5 times normal), which needs baseObj to be an Actor.
        if (inBulletTime)
        {
            NGUITools.SetLayer(_effect, LayerMask.NameToLayer("CameraEffect"));
            ChangeOneEffectSpeed(_effect, bulletTimeSpeed);
        }
        else if (_effect.name.Contains("E_Attack_1") || _effect.name.Contains("E_Critical_1") || _effect.name.Contains("E_Attack_2"))
        {
            ChangeOneEffectSpeed(_effect, ((Actor)baseObj).atkSpeedRate);
        }
    }

    private void InitMsg()
    {
        Send.RegisterMsg(SendType.BulletTimeStart, OnBulletTimeStart);
        Send.RegisterMsg(SendType.BulletTimeEnd, OnBulletTimeEnd);
    }

    private void ReleaseMsg()
    {
        Send.UnregisterMsg(SendType.BulletTimeStart, OnBulletTimeStart);
        Send.UnregisterMsg(SendType.BulletTimeEnd, OnBulletTimeEnd);
    }

    private void OnBulletTimeStart(object[] _objs)
    {
        // The payload order is caster sid, then speed, boxed as int and float; other boxed types
        // throw when unboxed.
        int _castSid = (int)_objs[0];
        float _speed = (float)_objs[1];
        castSid = _castSid;

        moveSpeed = baseObj.actorView.GetNavMeshAgent().speed;
        // Agent speeds under 1 fall back to the fight object's CurSpeed divided by 100 (650 gives
        // 6.5), or to 7 when there is no fight object.
        if (moveSpeed < 1f)
        {
            BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(baseObj.sid);
            if (baseFightObj != null)
                moveSpeed = baseFightObj.CurSpeed / 100f;
            else
                moveSpeed = 7f;
        }
		
        // Example: speed 0.3 with a saved speed of 6 gives the caster animations at 0.3 and an
        // agent speed of 1.8, while all other actors drop to 0.
        if (baseObj.sid == _castSid)
        {
            ChangeSpeed(_speed, true);
            baseObj.actorView.GetNavMeshAgent().speed = _speed * moveSpeed;
        }
        else
        {
            ChangeSpeed(0, false);
            baseObj.actorView.GetNavMeshAgent().speed = 0;
        }

        inBulletTime = true;
    }

    private void OnBulletTimeEnd(object[] _objs)
    {
        BulletTimeEndHandle();
    }

    public float GetTimeSpeed()
    {
        return bulletTimeSpeed;
    }

    public void BulletTimeEndHandle()
    {
        // Ignores an end with no handled start; this method can also be called directly.
        if (!inBulletTime)
            return;
        // Speed 1 with false also moves every tracked effect back to the TeamMember layer.
        ChangeSpeed(1f, false);
        inBulletTime = false;
        if (moveSpeed == 0f)
            return;
        baseObj.actorView.GetNavMeshAgent().speed = moveSpeed;
        moveSpeed = 0f;
    }

    public void ChangeSpeed(float _speed, bool _changeLayer)
    {		
        // While the object is in a replaced-material state, animation speeds are left alone, but
        // effects are still updated.
        if (!baseObj.InReplaceMaterial())
        {
            foreach (AnimationState animState in anim)
            {
                animState.speed = _speed;
            }
        }
		
	    bulletTimeSpeed = _speed;
		
        // Iterates over a copy because destroyed effects are removed from effectList inside the
        // loop; Unity's null comparison detects destroyed objects.
        List<GameObject> effectListTemp = new List<GameObject>(effectList);
        int effectCount = effectListTemp.Count;
        for (int i = 0; i < effectCount; i++)
        {
            GameObject _effect = effectListTemp[i];
            if (_effect == null)
            {
                effectList.Remove(_effect);
                continue;
            }
		
            if (_changeLayer)
                NGUITools.SetLayer(_effect, LayerMask.NameToLayer("CameraEffect"));
            else
                NGUITools.SetLayer(_effect, Layer.TeamMember);

            ChangeOneEffectSpeed(_effect, _speed);
        }
    }

    public List<GameObject> GetEffectList()
    {
        return effectList;
    }

    private void ChangeOneEffectSpeed(GameObject effect, float _speed)
    {
        AudioCtrl audioCtrl = effect.GetComponent<AudioCtrl>();
        if (audioCtrl != null)
        {
            audioCtrl.Speed = _speed;
        }

        // A ParticleSystemList supplies the exact components to change; without one, every child
        // component, including inactive ones, is searched.
        ParticleSystemList particleSystemList = effect.GetComponent<ParticleSystemList>();
        if (particleSystemList != null)
        {
            for (int j = 0; j < particleSystemList.particleSystemList.Count; j++)
            {
                ParticleSystem particleSystem = particleSystemList.particleSystemList[j];
                if (particleSystem != null)
                {
                    particleSystem.playbackSpeed = _speed;
                }
            }
            for (int j = 0; j < particleSystemList.effectAnimation.Count; j++)
            {
                Animation _effectAnimation = particleSystemList.effectAnimation[j];
                if (_effectAnimation != null)
                {
                    _effectAnimation.ChangeAnimationSpeed(_speed);
                }
            }

            for (int j = 0; j < particleSystemList.effectAnimator.Count; j++)
            {
                Animator _effectAnimator = particleSystemList.effectAnimator[j];
                if (_effectAnimator != null)
                {
                    _effectAnimator.speed = _speed;
                }
            }
        }
        else
        {
            ParticleSystem[] particleSystemArray = effect.GetComponentsInChildren<ParticleSystem>(true);
            for (int j = 0; j < particleSystemArray.Length; ++j)
            {
                ParticleSystem particleSystem = particleSystemArray[j];
                if (particleSystem != null)
                {
                    particleSystem.playbackSpeed = _speed;
                }
            }
            Animation[] _effectAnimationList = effect.GetComponentsInChildren<Animation>(true);
            for (int j = 0; j < _effectAnimationList.Length; j++)
            {
                Animation _effectAnimation = _effectAnimationList[j];
                if (_effectAnimation != null)
                {
                    _effectAnimation.ChangeAnimationSpeed(_speed);
                }
            }

            Animator[] _effectAnimatorList = effect.GetComponentsInChildren<Animator>(true);
            for (int j = 0; j < _effectAnimatorList.Length; j++)
            {
                Animator _effectAnimator = _effectAnimatorList[j];
                if (_effectAnimator != null)
                {
                    _effectAnimator.speed = _speed;
                }
            }
        }
    }
}
