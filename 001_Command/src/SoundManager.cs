/*
 * Persistent audio singleton that follows the main camera and drives background music, a
 * two-source music crossfade, UI and scene sounds, and a small pool of gold-coin sound objects.
 * Volumes come from PlayerPrefs in InitGameVoice and are pushed onto the sources again every frame
 * by Update. PlayerMusic and StopMusic point audioFadeIn and audioFadeOut at audioMain or
 * audioOther, reset curSoundTime and set the fade state; Update then runs the matching fade step
 * each frame until it returns to NONE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SoundManager : MonoBehaviour
{
	public const string SoundPath = "Sound/";
	/// <summary>
	/// Cap on gold-sound objects that PlayGoldSound will create on demand; CreatGoldSoundGo adds
	/// this many per call.
	/// </summary>
	public const int maxGoldSound = 5;

	/// <summary>
	/// Set by the first instance to wake; any later instance destroys its own GameObject in Awake.
	/// </summary>
	public static SoundManager instance;

	
	//会随摄像机移动而移动的
	public AudioSource audioBg;
	public AudioSource audioMain;
	public AudioSource audioOther;

	/// <summary>
	/// PlayerMusic and StopMusic repoint these to audioMain or audioOther; they are aliases for the
	/// fade, not extra sources.
	/// </summary>
	public AudioSource audioFadeOut;
	public AudioSource audioFadeIn;
	/// <summary>
	/// Chooses which fade step Update runs.
	/// </summary>
	SoundFadeState soundFadState;

	public AudioSource audioSound_ui;
	public AudioSource audioSound_scene; 

	public float audioMusic_Volumn = 1.0f;
	public float audioMainFadeTime = 0.5f;
	public float audioOtherFadeTime = 2.0f;

	public float audioSound_Volumn = 1.0f;

	List<GameObject> goldSoundList = new List<GameObject>();
	
	/// <summary>
	/// Seconds elapsed in the current fade; reset to 0 by PlayerMusic and StopMusic.
	/// </summary>
	float curSoundTime;

	/// <summary>
	/// 0 mutes everything; any other value turns sound on. A missing key is first written as 1
	/// through the setter, so the mute state is applied before the value is read back.
	/// </summary>
	public int ActiveSound
	{
		get
		{
			if (!PlayerPrefs.HasKey("ToggleSound"))
				ActiveSound = 1;
			return LocalSave.GetInt("ToggleSound");
		}
		set
		{
			PlayerPrefs.SetInt("ToggleSound", value);

			// ngui sound
			NGUITools.soundVolume = (value != 0 ) ? 1 : 0;

			// audio listener
			AudioListener.volume = (value != 0 ) ? 1 : 0;

			// bgs sound
			audioSound_scene.mute = audioSound_ui.mute = audioOther.mute = audioMain.mute = audioBg.mute = (value == 0) ? true : false;
		}
	}

	void Awake()
	{
		if(instance != null)
		{
			gameObject.DestroyImmediate();
			return;
		}
		instance = this;

		DontDestroyOnLoad(this);

		// Feeds the stored value through the setter so NGUI volume, the listener volume and the
		// source mutes match the saved setting at startup.
		ActiveSound = ActiveSound;
		InitGameVoice();
	}

	#region Update

	void Update()
	{
		if(Camera.main != null)
		{
			transform.position = Camera.main.transform.position;
		}

		// While no fade runs, both music sources snap to the music volume; during a fade the fade
		// step owns their volumes.
		if(soundFadState == SoundFadeState.NONE)
		{
			if(null != audioMain)
				audioMain.volume = audioMusic_Volumn;
			if(null != audioOther)
				audioOther.volume = audioMusic_Volumn;
		}

		switch ( soundFadState )
		{
		case SoundFadeState.FADE_IN: UpdateMusicFadeIn(); break;
		case SoundFadeState.FADE_OUT: UpdateMusicFadeOut(); break;
		default: break;
		}

		// Runs after the fade step every frame. audioOther is forced back to the music volume
		// here only while no fade is running, so a fade that uses audioOther keeps its value.
		if(null != audioBg)
			audioBg.volume = audioMusic_Volumn;
		if(null != audioOther && soundFadState == SoundFadeState.NONE)
			audioOther.volume = audioMusic_Volumn;
		if(null != audioSound_scene)
			audioSound_scene.volume = audioSound_Volumn;
	}


	/// <summary>
	/// Whichever of audioMain and audioOther still holds the faded-out clip has its clip cleared.
	/// An empty fade-out clip is left alone.
	/// </summary>
	void ClearFadeOut()
	{
		if(audioFadeOut.clip == null)
		{
			return;
		}

		if(audioMain.clip == audioFadeOut.clip)
		{
			audioMain.clip = null;
		}

		if(audioOther.clip == audioFadeOut.clip)
		{
			audioOther.clip = null;
		}	
	}

	/// <summary>
	/// The outgoing source follows (1-r)^2 over audioMainFadeTime and the incoming one r^2 over
	/// audioOtherFadeTime. With 0.5 and 2.0 seconds at curSoundTime 0.25: r = 0.5 gives the
	/// outgoing source 0.25 of the music volume; r2 = 0.125 gives the incoming one about 0.016. The
	/// fade ends at the longer time, 2.0 s.
	/// </summary>
	void UpdateMusicFadeIn()
	{
		float fadeTime = Math.Max( audioOtherFadeTime, audioMainFadeTime );

		// Clamping makes the last frame land exactly on the end volumes before the fade is
		// finished.
		if( curSoundTime >= fadeTime )
		{
			curSoundTime = fadeTime;
		}

		float rate = curSoundTime;
		if(rate > audioMainFadeTime)
		{
			rate = audioMainFadeTime;
		}
		rate = rate / audioMainFadeTime;

		if(null != audioFadeOut)
			audioFadeOut.volume = audioMusic_Volumn * (1.0f - rate*( 2.0f - rate ));

		float rate2 = curSoundTime;
		if(rate2 > audioOtherFadeTime)
		{
			rate2 = audioOtherFadeTime;
		}
		rate2 = rate2 / audioOtherFadeTime;

		if(null != audioFadeIn)
			audioFadeIn.volume = audioMusic_Volumn * rate2*rate2;

		if( curSoundTime >= fadeTime )
		{
			audioMain = audioFadeIn;
			soundFadState = SoundFadeState.NONE;
			ClearFadeOut();
			return;
		}
		curSoundTime+=Time.deltaTime;
	}

	/**
	 * 淡出
	 */
	void UpdateMusicFadeOut()
	{
		
		// Same curves as the fade-in with the two times swapped: here the outgoing source fades
		// over audioOtherFadeTime. StopMusic leaves audioFadeIn null, so only the outgoing volume
		// changes.
		float fadeTime = Math.Max( audioOtherFadeTime, audioMainFadeTime );

		if( curSoundTime >= fadeTime )
		{
			curSoundTime = fadeTime;
		}

		float rate = curSoundTime;
		if(rate > audioMainFadeTime)
		{
			rate = audioMainFadeTime;
		}
		rate = rate / audioMainFadeTime;

		if(null != audioFadeIn)
			audioFadeIn.volume = audioMusic_Volumn *rate*rate;

		float rate2 = curSoundTime;
		if(rate2 > audioOtherFadeTime)
		{
			rate2 = audioOtherFadeTime;
		}
		rate2 = rate2 / audioOtherFadeTime;

		if(null != audioFadeOut)
			audioFadeOut.volume = audioMusic_Volumn * (1.0f - rate2*( 2.0f - rate2 ));

		if( curSoundTime >= fadeTime )
		{
			soundFadState = SoundFadeState.NONE;
			ClearFadeOut();
			return;
		}
		curSoundTime+=Time.deltaTime;
	}
	#endregion
	//---------------------------------------------------
	#region Music
	public void PlayBgMusic(string musicName, bool isLocal = false)
	{
		AudioClip music = Singleton<LocalAssetMgr>.Instance.Load_Music_Bg(musicName, isLocal);
		if( music == null)
		{
			Debug.LogError("Sound Clip Does Not Exists !");
			return;
		}
		audioBg.clip = music;
		audioBg.loop = true;
		audioBg.Play();

		#region can not hear local music

		// Runs the volume pass at once so the new background clip starts at the music volume
		// instead of waiting a frame.
		Update();
		#endregion
	}

	public void PauseBgMusic()
	{
		audioBg.Pause();
	}

	public void StopBgMusic()
	{
		audioBg.Stop();
	}

	public void PlayerMusic(string name,bool isFade=true)
	{
		AudioClip musicClip = Singleton<LocalAssetMgr>.Instance.Load_Music_Bg(name,false);
		if(musicClip == null)
		{
			Debug.LogError("Sound Clip Does Not Exists !");
			return;
		}
		// audioOther takes the old clip and fades out while audioMain plays the new one and fades
		// in.
		audioFadeOut = audioOther;
		audioFadeIn = audioMain;
		// When audioMain is muted or already holds this clip, audioOther keeps whatever it had.
		if(null != audioMain && !audioMain.mute)
		{
			if(audioMain.clip != musicClip)
			{
				audioOther.clip = audioMain.clip;
				audioOther.loop = true;
				if(isFade)
					audioOther.Play();
			}
		}
		audioMain.clip = musicClip;
		audioMain.loop = true;
		audioMain.Play();

		curSoundTime = 0;

		// Without a fade, audioMain starts at once and Update applies the music volume on the next
		// frame.
		if(!isFade)
		{
			return;
		}
		soundFadState = SoundFadeState.FADE_IN;
	}

	public void PauseMusic()
	{
		audioMain.Pause();
	}	

	public void StopMusic(bool _isFade=true)
	{
		// The fade lowers audioMain's volume but does not call Stop on it.
		audioFadeOut = audioMain;
		audioFadeIn = null;
		curSoundTime = 0;
		if(_isFade)
		{
			soundFadState = SoundFadeState.FADE_OUT;
		}
		else
		{
			audioMain.Stop();
		}
	}
	#endregion
	//---------------------------------------------------
	#region Sounds

	public void PlaySound(int soundId)
	{
	}

	/// <summary>
	/// Plays once on the scene source, replacing its current clip. An unknown name or a missing
	/// clip returns without logging.
	/// </summary>
	public void PlaySceneSound(string _soundName)
	{
		RefMusic music = RefMusic.GetRef(_soundName);
		if(music == null)
		{
			return;
		}

		string fileName = music.FileName;
		AudioClip newClip =  Singleton<LocalAssetMgr>.Instance.Load_Music(fileName, false);
		if(newClip == null)
		{
			return;
		}
		if(null != audioSound_scene)
		{
			audioSound_scene.clip = newClip;
			audioSound_scene.loop = false;
			audioSound_scene.Play();
		}
	}

	public void PlaySound(AudioClip _clip)
	{
		AudioClip ac = _clip;
		if(ac == null)
		{
			Debug.LogError("Sound Clip Does Not Exists !");
			return;
		}
		// PlayOneShot lets several UI sounds overlap on the one source.
		audioSound_ui.PlayOneShot(ac,audioSound_Volumn);
	}

	/// <summary>
	///创建金币音效节点，游戏开始时调用，可减少不可预估的时候创建AudioObj
	/// </summary>
	public void CreatGoldSoundGo()
    {
        // Each call appends maxGoldSound more objects.
        for (int i = 0; i < maxGoldSound; i++)
        {
            //先创建好gameObject，挂上AudioSource，包括clip
            GameObject _soundObj = new GameObject();
            _soundObj.name = "soundGo";

            AudioSource source = _soundObj.AddComponent<AudioSource>();
			source.clip = Singleton<LocalAssetMgr>.Instance.Load_Music("ui_goldget", false);

            goldSoundList.Add(_soundObj);
            source.Stop();
        }
    }

	/// <summary>
	/// 清空金币音效池
	/// </summary>
	public void ClearGoldSoundGo()
	{
		// Only empties the list; the sound objects themselves are not destroyed.
		goldSoundList.Clear();
	}
	
	/// <summary>
	/// 播放金币音效
	/// </summary>
    public void PlayGoldSound() // 把播放放入音效性能池，如果不够则实时创建
    {
        // Reuses the first idle source in the list. If all are playing and the list already holds
        // maxGoldSound entries, this sound is dropped; otherwise one more object is created and
        // played.
        AudioSource exit = null;
		
        int nowNum = goldSoundList.Count;

        for (int i = 0; i < nowNum; i++)
        {
	        GameObject _soundObj = goldSoundList[i];
	        AudioSource source = _soundObj.GetComponent<AudioSource>();
			if( source == null )
			{
				Debug.LogError("找不到AudioSource");
				continue;
			}
			if ( source.isPlaying )
			{
				continue;
			}
			exit = source;
			break;
        }

        if( exit != null )
		{
			exit.volume = audioSound_Volumn;
			exit.Play();
			return;
		}

		if (nowNum >= maxGoldSound)
        {
            return;
        }

		GameObject soundObj = new GameObject();
		soundObj.name = "soundGo";
        exit = soundObj.AddComponent<AudioSource>();
        exit.clip = Singleton<LocalAssetMgr>.Instance.Load_Music("ui_goldget", false);
		exit.volume = audioSound_Volumn;
		exit.Play();
        goldSoundList.Add(soundObj);
        
    }

	public void PlaySound(string _soundName,float forceDelay = 0 )
	{
		RefMusic music = RefMusic.GetRef(_soundName);
		if(music == null)
		{
			return;
		}

		string fileName = music.FileName;
		// A forceDelay of 0 means the table's delay is used. With forceDelay 0 and Delay 0.3, the
		// clip is loaded and played after 0.3 s; a negative forceDelay plays at once.
		float toDelay = forceDelay != 0 ? forceDelay:music.Delay ;
		if( toDelay <= 0)
		{
			AudioClip newClip = Singleton<LocalAssetMgr>.Instance.Load_Music(fileName, false);
			if(newClip == null)
				Debug.LogError(fileName +"is null");
			PlaySound(newClip);
			return;
		}
		CoDelegator.Coroutine(Co_PlaySound( fileName, toDelay ));
	}

    public void PlaySoundWithName(string fileName)
    {
        AudioClip newClip = Singleton<LocalAssetMgr>.Instance.Load_Music(fileName, false);
        if (newClip == null)
            Debug.LogError(fileName + "is null");
        PlaySound(newClip);
    }

	/// <summary>
	/// Loads the clip only after the wait.
	/// </summary>
	IEnumerator Co_PlaySound( string _fileName, float toDelay )
	{
		yield return new WaitForSeconds(toDelay);
		AudioClip clip = Singleton<LocalAssetMgr>.Instance.Load_Music(_fileName, false);
		if( null == clip )
		{
			Debug.LogError("Sound Clip Does Not Exists ! : "+_fileName);
			yield break;
		}
		PlaySound(clip);
	}

	#endregion
	//---------------------------------------------------
	#region music config

	void InitGameVoice()
	{
		Debug.Log("初始化音乐和音效");

		// A music or sound switch that is off forces that volume to 0 whatever the stored level.
		// With no keys saved, both switches count as on, music is 0.2 and sounds are 1.
		bool isOpenMusic = PlayerPrefs.GetInt(ConstValue.MUSIC_SWITCH_KEY,1)==1;
		audioMusic_Volumn = isOpenMusic? PlayerPrefs.GetFloat(ConstValue.MUSIC_VALUE_KEY,0.2f):0f;
		
		bool isOpenSound = PlayerPrefs.GetInt(ConstValue.SOUND_SWITCH_KEY,1)==1;
		audioSound_Volumn = isOpenSound? PlayerPrefs.GetFloat(ConstValue.SOUND_VALUE_KEY,1):0f;
	}

	#endregion
}
