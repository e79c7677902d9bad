/*
 * Delays a legacy particle burst. On Start, if a ParticleEmitter is attached, emission is switched
 * off, turned on after emittime seconds and switched off again endemittime seconds later;
 * otherwise nothing happens.
 */
using UnityEngine;

/// <summary>
/// 特效播放器
/// </summary>
public class Firebirth : MonoBehaviour
{
    public float emittime = 0.3f;
    public float endemittime = 3;
    // Use this for initialization
    void Start()
    {
        if (this.particleEmitter)
        {
            particleEmitter.emit = false;
            Invoke("Emit", emittime);
            Invoke("StopEmitting", emittime + endemittime);
        }
        else
        {
            //MeshEmitter
        }
    }

    void Emit()
    {
        this.particleEmitter.emit = true;
    }
    void StopEmitting()
    {
        this.particleEmitter.emit = false;
    }
}
