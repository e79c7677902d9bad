/*
 * Plays the attached AudioSource after each enable, muted when the sound manager's ActiveSound is
 * 0 and at its volume, either at once or after playDelayTime seconds counted in Update and scaled
 * by Speed.
 */
using UnityEngine;

public class AudioCtrl : MonoBehaviour
{
	private float cumulativeTime = 0;

	public float playDelayTime = 1f;

	private float speed = 1;
	
	bool start = false;
	
	private AudioSource audioSource;


	void OnEnable()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		if (null != audioSource)
		{
			audioSource.mute = SoundManager.instance.ActiveSound == 0 ? true : false;
			audioSource.volume = SoundManager.instance.audioSound_Volumn;
		}

		if (playDelayTime != 0)
		{
			start = true;
		}
		else
		{
			PlayAudio();
		}
	}

	
	
	void Update()
	{
		if (false == start) return;

		// Speed scales the countdown as well as the pitch: with playDelayTime 1 and Speed 2,
		// playback starts after about 0.5 s.
		cumulativeTime += Time.deltaTime * Speed;
		
		if (cumulativeTime >= playDelayTime)
		{
			start = false;
			cumulativeTime = 0;
			PlayAudio();
		}
	}	

	void Destroy()
	{
		start = false;		
	}
	
	void PlayAudio()
	{
		if (null != audioSource)
		{
			audioSource.Play();
		}
		else
		{
			Debug.LogError("音频缺失:" + gameObject.name);			
		}
	}

	public float Speed 
	{
		set 
		{
			speed = value;
			if(null != audioSource)
			{
				audioSource.pitch = value;
			}
		}
		get 
		{
			return speed;
		}
	}
}
