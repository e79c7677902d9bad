/*
 * A partial SoundManager part and an empty SoundPlayer class, plus the none, fade-in and fade-out
 * states of a playing sound.
 */
using UnityEngine;

//-----------------------------------------------------------------------------------
//music(singleton)
public partial class SoundManager : MonoBehaviour {}

//-----------------------------------------------------------------------------------
//play list
public class SoundPlayer{}

//-----------------------------------------------------------------------------------
//sound playing node
public enum SoundFadeState
{
    NONE,
    FADE_IN,
    FADE_OUT,
}
