/*
 * Renders one card's 3D model into a render texture shown on a UI texture, and cycles its
 * animations with matching skill effects and sounds when tapped. CreateModelPreview fills per-clip
 * sound and effect name tables from the card's reference data, starts an asynchronous model load
 * and points this object's camera at a temporary render texture. The load callback then parents
 * and scales the model, adds a blob shadow and hands the texture to the canvas, either directly or
 * through CreateEffectView. Update keeps Idle_1 looping whenever nothing plays and, if enabled,
 * fires RandomIdle_1 at random intervals. Click and drag handlers do nothing until the model has
 * loaded.
 */
using System;
using UnityEngine;

public class ModelPreview : MonoBehaviour
{
	/// <summary>
	/// Positions here are shared with effectName and soundName, so reordering this array shifts
	/// which sound and effect each clip gets. Index 0 is the fallback idle; ClickAvatar cycles
	/// indices 1 through 6.
	/// </summary>
	public static readonly string[] animTypeArray = new string[] { "Idle_1", "Victory_1", "Skill_1", "Attack_1", "Attack_2", "Critical_1", "RandomIdle_1" };
	//#########################  model  ########################//
	GameObject model = null;
	/// <summary>
	/// Parent of the model and blob shadow; if it is not set in the inspector, Awake takes the
	/// child named StandPoint.
	/// </summary>
	public GameObject standPoint;
	GameObject blobShadow = null;

	//#########################  effect  ########################//
	GameObject frontEffect = null;
	GameObject behindEffect = null;
	GameObject background = null;

	/// <summary>
	/// Model ID set by CreateModelPreview and read back by CreateEffectView to look the model up
	/// again.
	/// </summary>
	[System.NonSerialized]
	public int Id;

	//#########################  animation  ########################//
	Animation anim = null;
	/// <summary>
	/// Position in animTypeArray of the clip last started by ClickAvatar; 0 means idle.
	/// </summary>
	protected int animIndex = 0;
	private bool autoRandomIdle = false;

	private float size = 1;
	/// <summary>
	/// Seconds since the last random idle or click, compared in Update with interval, a whole
	/// number of seconds drawn from minRndTime up to but not including maxRndTime.
	/// </summary>
	private float timeCounter = 0;
	private float interval = 0;
	/// <summary>
	/// Effect and sound names per clip, indexed like animTypeArray; a null or empty entry means
	/// that clip plays without it.
	/// </summary>
	private string[] effectName = new string[animTypeArray.Length];
	private string[] soundName = new string[animTypeArray.Length];

	//########################  canvas  ###########################//
	UITexture canvas = null;
	UITexture bg = null;
	/// <summary>
	/// When true, CreateEffectView decides when the canvas gets the texture; otherwise it is
	/// assigned as soon as the model exists.
	/// </summary>
	[System.NonSerialized]
	public bool useEffect = false;

	//######################### Random ##########################//
	private int minRndTime = 2;
	private int maxRndTime = 6;

	void Awake()
	{
		if (standPoint == null)
			standPoint = transform.Find("StandPoint").gameObject;

		Camera[] cameras = NGUITools.FindActive<Camera>();
		float lastCameraDepth = -1;
		for (int i = 0; i < cameras.Length; ++i)
		{
			Camera cam = cameras[i];
			lastCameraDepth = Mathf.Max(lastCameraDepth, cam.depth);
		}
	}

	void Start()
	{
		if (autoRandomIdle)
		{
			// The int overload of Random.Range excludes the maximum, so bounds 2 and 6 give 2 to 5
			// seconds. If auto idle is not on here, interval stays 0 and the first random idle
			// fires on the first frame with a loaded model.
			interval = UnityEngine.Random.Range(minRndTime, maxRndTime);
		}
	}

	void Update()
	{
		// When a clip played without looping ends, nothing is playing and this puts Idle_1 back.
		if (anim != null && !anim.isPlaying)
		{
			anim.Play(animTypeArray[0]);
		}

		if ( autoRandomIdle && anim != null )
		{
			timeCounter += Time.deltaTime;
			if ( timeCounter > interval )
			{
				// anim is assigned only once the model finishes loading, so auto idle waits for
				// it.
				anim["RandomIdle_1"].wrapMode = WrapMode.Once;
				// With wrap mode Once the clip stops at its end, and the idle check at the top of
				// Update then restarts Idle_1.
				anim.CrossFade("RandomIdle_1");
				timeCounter = 0;
				interval = UnityEngine.Random.Range(minRndTime, maxRndTime);
			}
		}
	}
		
	/// <summary>
	/// The new bounds only apply from the next interval drawn; the current interval runs out first.
	/// </summary>
	public void EnableAutoRndIdle(bool _open, int _min, int _max)
	{
		autoRandomIdle = _open;
		minRndTime = _min;
		maxRndTime = _max;
	}
		
	public void SetModelRotationAngle(Vector3 _value)
	{
		if (model != null) {
			model.transform.localEulerAngles = _value;
		}
	}

	/// <summary>
	/// On a repeat call with a model already loaded, the tables and model are left as they are, but
	/// the camera still gets a fresh render texture and the canvas is assigned in the branch at the
	/// end.
	/// </summary>
	public void CreateModelPreview(RefCard _card, Vector2 _rtSize, UITexture _canvas, UITexture _bg, float _size, bool _useEffect, bool _defaultAnim, bool _defaultSound)
	{
		// This local shadows the model field; this.model below means the loaded GameObject.
		RefModel model = RefModel.GetModel(_card.ModelID);
		Id = model.ID;
		autoRandomIdle = false;
		size = _size;

		// set texture
		canvas = _canvas;
		bg = _bg;
		useEffect = _useEffect;

		if (bg != null)
			bg.color = Color.white;

		if (this.model == null)
		{
			// Only these four clips get sounds; the other entries keep whatever soundName already
			// holds.
			soundName[Array.IndexOf(animTypeArray, "Attack_1")] = model.AttackSound;
			soundName[Array.IndexOf(animTypeArray, "Critical_1")] = model.CritSound;
			soundName[Array.IndexOf(animTypeArray, "Skill_1")] = model.SkillSound;
			soundName[Array.IndexOf(animTypeArray, "Victory_1")] = model.VictorySound;

			// get skill effect
			RefSkillInfo rsi = RefSkillInfo.GetRefSkillInfo(_card.BaseSkillID);
			RefSkillEffect rse = null;
			if (rsi != null)
			{
				rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
				if (rse != null)
				{
					// Base skill effects go to Attack_1 and Critical_1, each only when its UI flag
					// is set, else empty. If a skill or effect lookup returns null, the entries
					// keep their earlier values.
					effectName[Array.IndexOf(animTypeArray, "Attack_1")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
					effectName[Array.IndexOf(animTypeArray, "Critical_1")] = rse.CritUseToUI ? rse.CritAttackPhase : string.Empty;
				}
			}
			// Only the first passive skill is used, and only for Attack_2.
			if (_card.PassiveSkillID.Count > 0)
			{
				rsi = RefSkillInfo.GetRefSkillInfo(_card.PassiveSkillID[0]);
				if (rsi != null)
				{
					rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
					if (rse != null)
					{
						effectName[Array.IndexOf(animTypeArray, "Attack_2")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
					}
				}
			}
			rsi = RefSkillInfo.GetRefSkillInfo(_card.ActiveSkillID);
			if (rsi != null)
			{
				rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
				if (rse != null)
				{
					effectName[Array.IndexOf(animTypeArray, "Skill_1")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
				}
			}
			LoadMob(model, _size, _defaultAnim, _defaultSound);
		}

		// Size is scaled by the manager's RtModifier: 512 by 512 with a modifier of 1.5 gives 768
		// by 768, with a 16-bit depth buffer.
		RenderTexture rt = RenderTexture.GetTemporary((int)(_rtSize.x * ModelPreviewManager.Instance.RtModifier), (int)(_rtSize.y * ModelPreviewManager.Instance.RtModifier), 16);
		// Any texture from an earlier call is released before the new one replaces it.
		if (camera.targetTexture != null)
		{
			camera.targetTexture.Release();
		}
		camera.targetTexture = rt;

		// The aspect follows the unscaled canvas shape, e.g. 1024 by 512 gives 2.
		camera.aspect = _rtSize.x / _rtSize.y;
		// Alpha 0 lets the UI behind show through; CreateEffectView sets it back to 1.
		camera.backgroundColor = camera.backgroundColor.SetAlpha(0);

		// Only true when the model was already loaded; on a first call the LoadMob callback hands
		// over the texture instead.
		if (this.model != null)
		{
			if (useEffect)
			{
				CreateEffectView();
			}
			else if (canvas != null)
			{
				canvas.mainTexture = camera.targetTexture;
				if (bg != null)
					bg.color = Color.black;
			}
		}
	}

	/// <summary>
	/// Everything after the load, including setting anim, runs in the callback, so until it fires
	/// anim is null and the input handlers do nothing.
	/// </summary>
	private void LoadMob(RefModel refModel, float _modelSize, bool _defaultAnim, bool _defaultSound)
	{
		StartCoroutine(
			Singleton<LocalAssetMgr>.Instance.CO_LoadMob(
				delegate (GameObject ob)
			{
				model = ob;
				model.name = refModel.Name;
				model.transform.parent = standPoint.transform;
				model.transform.localPosition = Vector3.zero;
				model.transform.localScale = Vector3.one;
				// Only the child named like the model is scaled by _modelSize; the root stays at
				// 1. Transform.Find returns null if the model has no such child.
				model.transform.Find(refModel.Name).localScale *= _modelSize;

				blobShadow = NGUITools.AddChild(standPoint, Resources.Load<GameObject>("Prefab/BlobShadow"));
				var pbs = NGUITools.AddMissingComponent<PlaneBlobShadow>(blobShadow);
				var pivot = CommonUtility.GetBone(model, refModel.Name);
				CommonUtility.GetRunEffect(model);
				if (pivot != null)
					pbs.SetPivot(pivot);

				CapsuleCollider cc = NGUITools.AddMissingComponent<CapsuleCollider>(model);
				// Shadow scale is the collider radius times the model size, e.g. radius 0.5 and
				// size 2 give 1 on each axis; a default collider is added if the model has none.
				blobShadow.transform.localScale = new Vector3(cc.radius * _modelSize, cc.radius * _modelSize, cc.radius * _modelSize);

				// change particle size
				ParticleSystem[] particles = model.GetComponentsInChildren<ParticleSystem>(true);
				// Existing particles are cleared, and particle speed and size and trail widths are
				// multiplied by the same factor as the model.
				foreach (ParticleSystem ps in particles)
				{
					ps.Clear();
					ps.startSpeed *= _modelSize;
					ps.startSize *= _modelSize;
				}
				TrailRenderer[] trailRenderer = model.GetComponentsInChildren<TrailRenderer>(true);
				foreach (TrailRenderer tR in trailRenderer)
				{
					tR.startWidth *= _modelSize;
					tR.endWidth *= _modelSize;
				}

				// PreviewLayer is the layer this file gives to everything the preview shows,
				// including click effects.
				NGUITools.SetLayer(model, Layer.PreviewLayer);
				NGUITools.SetLayer(blobShadow, Layer.PreviewLayer);

				if (model != null)
				{
					// Y 180 turns the model and shadow around; DragAvatar and
					// SetModelRotationAngle change the model's angle later.
					blobShadow.transform.localEulerAngles = new Vector3(0, 180, 0);
					model.transform.localEulerAngles = new Vector3(0, 180, 0);

					anim = model.GetComponentInChildrenFast<Animation>();
					// AlwaysAnimate keeps the animation running even when no camera sees the
					// renderers.
					anim.cullingType = AnimationCullingType.AlwaysAnimate;
					anim.Play(animTypeArray[0]);
					anim.wrapMode = WrapMode.Loop;
				}
			
				// With animIndex still 0 this advances straight to Victory_1, so the preview opens
				// on that clip.
				if (_defaultAnim)
					ClickAvatar(_defaultSound);

				// With effects on, CreateEffectView assigns the canvas, after the background
				// effect loads if there is one.
				if (useEffect)
				{
					CreateEffectView();
				}
				else if (canvas != null)
				{
					canvas.mainTexture = camera.targetTexture;
					if (bg != null)
						bg.color = Color.black;
				}

			},
			refModel.Name, true)
		);
	}

	/// <summary>
	/// Effect of Avatar
	/// </summary>
	public void CreateEffectView()
	{
		// Alpha 1 makes the camera clear to an opaque colour behind the effects. Each of the
		// front, behind and background effects is loaded only if the model names one and it is not
		// loaded yet.
		RefModel refModel = RefModel.GetModel(Id);
		camera.backgroundColor = camera.backgroundColor.SetAlpha(1);

		if (refModel.FrontEffect.Length > 0 && frontEffect == null)
		{
			StartCoroutine(Singleton<LocalAssetMgr>.Instance.CO_LoadUIEffect(
				delegate (GameObject prefab)
			{
				// Effects are children of this object, not of the model, so they do not turn with
				// DragAvatar.
				frontEffect = NGUITools.AddChild(gameObject, prefab);

				NGUITools.SetLayer(frontEffect, Layer.PreviewLayer);
				frontEffect.transform.localScale = Vector3.one;
			},
			refModel.FrontEffect)
			);
		}

		if (refModel.BehindEffect.Length > 0 && behindEffect == null)
		{
			StartCoroutine(Singleton<LocalAssetMgr>.Instance.CO_LoadUIEffect(
				delegate (GameObject prefab)
			{
				behindEffect = NGUITools.AddChild(gameObject, prefab);

				NGUITools.SetLayer(behindEffect, Layer.PreviewLayer);
				behindEffect.transform.localScale = Vector3.one;
			},
			refModel.BehindEffect)
			);
		}

		// Only the background load decides when the canvas gets the texture; the front and behind
		// effects may still be loading when it shows.
		if (refModel.ModelBackGround.Length > 0 && background == null)
		{
			StartCoroutine(Singleton<LocalAssetMgr>.Instance.CO_LoadUIEffect(
				delegate (GameObject prefab)
			{
				background = NGUITools.AddChild(gameObject, prefab);
				NGUITools.SetLayer(background, Layer.PreviewLayer);
				background.transform.localScale = Vector3.one;

				// Without a ModelBackGround entry the branch below assigns the canvas instead.
				if (canvas != null)
				{
					canvas.mainTexture = camera.targetTexture;
					if (bg != null)
						bg.color = Color.black;
				}
			},
			refModel.ModelBackGround)
			);
		}
		else if (canvas != null)
		{
			canvas.mainTexture = camera.targetTexture;
			if (bg != null)
				bg.color = Color.black;
		}
	}

	/// <summary>
	/// Turns the model about Y by the drag projected onto _ob's right axis: with right (1,0,0), a
	/// drag of (10,3) subtracts 10 degrees.
	/// </summary>
	public void DragAvatar(GameObject _ob, Vector2 _delta)
	{
		if (model != null)
		{
			Vector3 angle = model.transform.localEulerAngles;
			angle.y -= _delta.x * _ob.transform.right.x + _delta.y * _ob.transform.right.y;
			SetModelRotationAngle(angle);
		}
	}

	/// <summary>
	/// UI click handler; this path always plays the sound.
	/// </summary>
	public void ClickAvatar(GameObject _ob)
	{
		ClickAvatar(true);
	}

	/// <summary>
	/// Advances only from idle or once the current clip has stopped, so clicks during a clip are
	/// ignored. Indices wrap from 6 back to 1, skipping Idle_1: Critical_1 (5), RandomIdle_1 (6),
	/// then Victory_1 (1).
	/// </summary>
	public void ClickAvatar(bool _playSound)
	{
		if (anim != null)
		{
			if (animIndex == Array.IndexOf(animTypeArray, "Idle_1") || !anim.IsPlaying(animTypeArray[animIndex]))
			{
				animIndex++;

				if (animIndex > animTypeArray.Length - 1)
				{
					animIndex = 1;
				}

                // Resetting the counter holds off the next random idle so it does not cut into
                // this clip.
                timeCounter = 0;

				string animName = animTypeArray[animIndex];
				string effName = effectName[animIndex];
				string soundName = this.soundName[animIndex];

				if (!string.IsNullOrEmpty(effName))
				{
					// The effect gets the clip length plus one second and a scale of size over the
					// shared ModelScale, e.g. size 2 with ModelScale 1 gives 2; it is destroyed
					// after the same delay.
					GameObject gameObject = Singleton<GFXPlay>.Instance.Play(model, effName, string.Empty,
						anim[animName].length + 1, 0, size / Singleton<GeneralDefine>.Instance.ModelScale);
					if (gameObject != null)
					{
						UnityEngine.Object.Destroy(gameObject, anim[animName].length + 1);
						NGUITools.SetLayer(gameObject, Layer.PreviewLayer);
					}
				}

				if (!string.IsNullOrEmpty(soundName) && _playSound)
				{
					SoundManager.instance.PlaySceneSound(soundName);
				}

				anim.CrossFade(animName);
				// Once the clip ends and nothing is playing, Update returns to Idle_1.
				anim[animName].wrapMode = WrapMode.Default;
			}
		}
	}
		
	/// <summary>
	/// Out-of-range indices are ignored, and nothing happens until the model has loaded. Unlike
	/// ClickAvatar it leaves animIndex unchanged and plays no sound; an effect plays only when
	/// _effectName is given. A looping _mode keeps Update from returning to idle.
	/// </summary>
	public void PlayerDesignatedAnim(int _animIdx, WrapMode _mode, string _effectName = "")
	{
		if (_animIdx < 0 || _animIdx >= animTypeArray.Length)
			return;

		if (model != null && anim != null)
		{
			string animName = animTypeArray[_animIdx];

			if (!string.IsNullOrEmpty(_effectName))
			{
				GameObject gameObject = Singleton<GFXPlay>.Instance.Play(model, _effectName, string.Empty,
					anim[animName].length + 1, 0, size / Singleton<GeneralDefine>.Instance.ModelScale);
				if (gameObject != null)
				{
					UnityEngine.Object.Destroy(gameObject, anim[animName].length + 1);
					NGUITools.SetLayer(gameObject, Layer.PreviewLayer);
				}
			}

			anim.CrossFade(animName);
			anim[animName].wrapMode = _mode;
			anim.cullingType = AnimationCullingType.AlwaysAnimate;
		}
	}
}
