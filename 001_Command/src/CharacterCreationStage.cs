/*
 * Drives the character-creation scene as a single-instance Stage. On wake it finds four character
 * and look-at placeholders by name and lowers the music; on run it swaps the entry window for the
 * role window after spawning four model previews. Picking a slot calls SwitchCamera, which tweens
 * this object's rotation toward that slot's look-at point; when the tween ends, CameraRotEnd plays
 * the model's intro clip, the scene animator trigger, particles and a voice line. preIndex carries
 * the last settled slot between these calls, so the old slot's light and effects can be reset
 * while the new one starts. Destroying the stage fades the music back to the saved volume.
 */
#define MJ_DEBUG
using UnityEngine;
using System.Collections;

public class CharacterCreationStage : Stage
{
    public static CharacterCreationStage inst = null;
    public Transform[] placeholderCharacter = new Transform[4];
    public Transform[] paceholderLookat = new Transform[4];
    public NGUIModelPreview[] preview = new NGUIModelPreview[4];
    public float rotationTime = 0.8f;
    public int[] startsCharIDs;
    public string[] startAudioName;
    public Animator[] sceneAnimation = new Animator[4];
	public Light[] lightParent = new Light[4];
	
	/// <summary>
	/// Slot the camera last settled on; -1 until the first CameraRotEnd, which makes MoveCamera and
	/// CameraRotEnd skip resetting an old slot.
	/// </summary>
	private int preIndex = -1;
	private float savedMusicVolume;
	
    /// <summary>
    /// True from the start of a camera tween until CameraRotEnd runs.
    /// </summary>
    public bool isCameraMoving;

    private void Awake()
    {
        // A second instance only asserts and returns, so it never becomes inst nor looks up
        // placeholders.
        mgDebug.Assert(inst == null, string.Empty, true, null);
        if (inst != null)
            return;

        base.Awake();
        inst = this;

        for (int i = 0; i < 4; ++i)
        {
            // Scene placeholders are numbered 1 to 4, so slot 0 maps to "PlaceholderCharacter_1";
            // a missing one is logged and its slot left as it was.
            GameObject placeholderObj = GameObject.Find("PlaceholderCharacter_" + (i + 1));
            if (placeholderObj != null)
            {
                placeholderCharacter[i] = placeholderObj.transform;
            }
            else
            {
                Debug.LogError("Can not find PlaceholderCharacter" + (i + 1));
            }

            GameObject lookatObj = GameObject.Find("PlaceholderLookat_" + (i + 1));
            if (lookatObj != null)
            {
                paceholderLookat[i] = lookatObj.transform;
            }
            else
            {
                Debug.LogError("Can not find PlaceholderLookat" + (i + 1));
            }
        }
        FadeOutMusic();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        FadeInMusic();
    }

    protected override IEnumerator OnPreRun()
    {
        base.OnPreRun();
        yield return null;

        BaseWindowWrapper<EnterGameWindow>.Close();
        CharacterSetup();
        BaseWindowWrapper<CreateRoleWindow>.Open();
    }

	protected override void OnPrePause()
	{
	}

    protected override void OnPreResume()
    {
    }

    private void CharacterSetup()
    {
        startsCharIDs = new int[] { 1030, 1029, 1031, 1032 };
        startAudioName = new string[] { "Race_325@Voice_Skill", "Race_337@Voice_Skill", "Race_114@Voice_Skill", "Race_346@Voice_Skill" };

        for (int i = 0; i < 4; ++i)
        {
            // A card id with no card data leaves that slot without a new preview or portrait.
            RefCard cardData = RefCard.GetCardData(startsCharIDs[i]);
            if (cardData == null)
                continue;

            int index = i;
            preview[i] = NGUIModelPreview.CreatePreview(cardData, 1.8f, placeholderCharacter[i].transform, 0, false, false);
            NGUITools.SetLayer(preview[index].gameObject, LayerMask.NameToLayer("Default"));
            BaseWindowWrapper<CreateRoleWindow>.instance.SetPortrait(index, startsCharIDs[index]);
        }
    }

    //镜头切换
    public void SwitchCamera(int _index)
    {
        // Only the yaw of the direction from this object to the look-at point is kept, so the
        // tween turns about the vertical axis alone.
        Vector3 fwd = paceholderLookat[_index].position - transform.position;
		
		Quaternion rotation = Quaternion.LookRotation(fwd, Vector3.up);
		
		Vector3 to = new Vector3(0, rotation.eulerAngles.y, 0);
        Vector3 from = transform.eulerAngles;

        // Euler angles read back in 0 to 360, so a move between 270 and 0 would sweep three
        // quarters of a turn; writing 270 as -90 keeps it to 90 degrees, e.g. from 270 to 0 tweens
        // -90 to 0, and from 0 to 270 tweens 0 to -90.
        if (Mathf.Approximately((from.y), 270) && Mathf.Approximately((to.y), 0))
        {
            from = new Vector3(0, -90, 0);
        }
        else if (Mathf.Approximately((from.y), 0) && Mathf.Approximately((to.y), 270))
        {
            to = new Vector3(0, -90, 0);
        }

        MoveCamera(from, to, rotationTime, _index);
    }

    //摄像机移动
    private void MoveCamera(Vector3 _from, Vector3 _to, float timer, int _index)
    {
        isCameraMoving = true;
        // Slot toggles stay off until CameraRotEnd turns them back on, so no new switch can start
        // mid-tween.
        BaseWindowWrapper<CreateRoleWindow>.instance.SetToggleState(false);
        TweenEuler te = TweenEuler.Begin(gameObject, timer, _to);
        te.from = _from;
        te.to = _to;
        te.method = UITweener.Method.EaseInOut;

        // The finish callback is added as one-shot, so it fires once for this tween and then
        // CameraRotEnd receives the captured slot.
        EventDelegate.Add(te.onFinished, () => { CameraRotEnd(_index); }, true);

        // The old slot's animator gets "reset" and its particles are stopped, cleared and muted
        // before the new slot starts.
        if (preIndex != -1 && sceneAnimation.Length > preIndex && sceneAnimation[preIndex] != null)
        {
            sceneAnimation[preIndex].SetTrigger("reset");
			
			ParticleSystem[] particlePre = sceneAnimation[preIndex].GetComponentsInChildren<ParticleSystem>();
			
			foreach (ParticleSystem p in particlePre)
			{
				if (p != null)
				{
					p.Stop(true);
					p.Clear(true);
					p.enableEmission = false;
				}
			}
        }
		
		//光效处理
		for (int i = 0; i < lightParent.Length; ++i)
		{
			if (lightParent[i] != null)
			{
				if (i == _index || i == preIndex)
				{
					lightParent[i].enabled = true;
				}
				else
				{
					lightParent[i].enabled = false;
				}
			}
		}
    }

    //摄像机移动结束
    private void CameraRotEnd(int _index)
    {
        if (preIndex != -1 && lightParent[preIndex] != null)
            lightParent[preIndex].enabled = false;
        preIndex = _index;

        isCameraMoving = false;
        if (preview[_index].anim["CharGen_1"] != null)
        {
            preview[_index].anim["CharGen_1"].wrapMode = WrapMode.Once;
            preview[_index].anim.Rewind();
            preview[_index].anim.CrossFade("CharGen_1");
        }

        if (sceneAnimation[_index] != null)
        {
            sceneAnimation[_index].SetTrigger("into");
        }
        if (sceneAnimation.Length > _index && sceneAnimation[_index] != null)
        {
            // Stopping other coroutines drops a pending Wait from an earlier switch, so only the
            // newest slot's particles start.
            StopAllCoroutines();
            StartCoroutine(Wait(_index));
        }
        SoundManager.instance.PlaySound(startAudioName[_index], 0f);

        BaseWindowWrapper<CreateRoleWindow>.instance.SetToggleState(true);
    }

    /// <summary>
    /// Waits one frame after the "into" trigger, then plays and re-enables emission on every child
    /// particle system, inactive ones included, undoing the stop done in MoveCamera.
    /// </summary>
    IEnumerator Wait(int _index)
    {
        yield return null;

        ParticleSystem[] _particleSystem = sceneAnimation[_index].GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem _p in _particleSystem)
        {
            if (_p != null)
            {
                _p.Play();
                _p.enableEmission = true;

            }
        }
    }

    void FadeOutMusic()
    {
        float from = SoundManager.instance.audioMusic_Volumn;
        // The current volume is saved so FadeInMusic can return to it, then the music eases down
        // to 0.2 along the curve.
        savedMusicVolume = from;
        float to = 0.2f;
        GuiCurve.StartCurve("CC_Music_FadeOut", "MusicFadeOut", from, to, 1, (f) =>
        {
            SoundManager.instance.audioMusic_Volumn = f;
        }, null);
    }

    void FadeInMusic()
    {
        // Fades from whatever volume is current back to the value FadeOutMusic saved.
        float from = SoundManager.instance.audioMusic_Volumn;
        float to = savedMusicVolume;
        GuiCurve.StartCurve("CC_Music_FadeOut", "MusicFadeOut", from, to, 1, (f) =>
        {
            SoundManager.instance.audioMusic_Volumn = f;
        }, null);
    }
}
