/*
 * Keeps lists of the particle systems, Animation components and Animator components found under
 * its GameObject, rebuilt on demand by the Load methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleSystemList : MonoBehaviour
{
    public List<ParticleSystem> particleSystemList = new List<ParticleSystem>();
    /// <summary>
    /// The scale and speed lists are not serialized by Unity, so they exist only at runtime.
    /// </summary>
    [System.NonSerialized]public List<float> particleSystemScaleList = new List<float>(); //粒子特效的初始缩放比
    [System.NonSerialized]public List<float> particleSystemSpeedList = new List<float>(); //粒子特效的速度比
    [System.NonSerialized]public float record;
    
    public List<Animation> effectAnimation = new List<Animation>();
    public List<Animator> effectAnimator = new List<Animator>();
    
    public void LoadParticleSystem()
    {
        particleSystemList = new List<ParticleSystem>();

        // GetComponentsInChildren includes this GameObject and skips inactive children by default;
        // the list is replaced, not appended to.
        ParticleSystem[] eps = GetComponentsInChildren<ParticleSystem>();
        foreach (var ep in eps)
        {
            particleSystemList.Add(ep);
        }
    }
    
    public void LoadEffectAnimation()
    {
        effectAnimation = new List<Animation>();

        Animation[] eps = GetComponentsInChildren<Animation>();
        foreach (var ep in eps)
        {
            effectAnimation.Add(ep);
        }
    }
    
        public void LoadEffectAnimator()
    {
        effectAnimator = new List<Animator>();

        Animator[] eps = GetComponentsInChildren<Animator>();
        foreach (var ep in eps)
        {
            effectAnimator.Add(ep);
        }
    }
}
