/*
 * Shows a card's model directly among NGUI widgets at a given transform, without a render texture.
 * CreatePreview adds or reuses this component on the target, fills the sound and effect tables,
 * then loads the model either in a coroutine or at once. The model, its shadow and click effects
 * go on the NGUI layer with a given renderer sorting order. DestroyPreview destroys the model and
 * shadow but leaves the component for reuse.
 */
using System;
using UnityEngine;

public class NGUIModelPreview : MonoBehaviour
{
	/// <summary>
	/// Positions match effectName and soundName; index 0 is the idle fallback.
	/// </summary>
	public static string[] animTypeArray = new string[] { "Idle_1", "Victory_1", "Skill_1", "Attack_1", "Attack_2", "Critical_1", "RandomIdle_1" };
	//#########################  model  ########################//
	GameObject model = null;
	public Animation anim = null;
	protected int animIndex = 0;
	/// <summary>
	/// Renderer sorting order given to the model, shadow and click effects.
	/// </summary>
	private int sorting = 0;

	//#########################  animation  ########################//
	private float size = 1;
	private GameObject blobShadow = null;
	private string[] effectName = new string[animTypeArray.Length];
	private string[] soundName = new string[animTypeArray.Length];

	/// <summary>
	/// Restarts Idle_1 whenever no clip is playing.
	/// </summary>
	void Update()
	{
		if (anim != null && !anim.isPlaying)
		{
			anim.Play(animTypeArray[0]);
		}
	}

	public void DragAvatar(GameObject _ob, Vector2 _delta)
	{
		if (model != null)
		{
			// Only the horizontal drag counts, one degree per unit: a drag x of 15 turns the model
			// -15 degrees about its local up.
			model.transform.Rotate(Vector3.up, -_delta.x, Space.Self);
		}
	}

	/// <summary>
	/// Same cycle as in ModelPreview, indices 1 to 6 wrapping to 1, but sound always plays and
	/// effects take the NGUI layer and this preview's sorting.
	/// </summary>
	public void ClickAvatar(GameObject _ob)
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

				string animName = animTypeArray[animIndex];
				string effName = effectName[animIndex];
				string soundName = this.soundName[animIndex];

				if (!string.IsNullOrEmpty(effName))
				{
					GameObject gameObject = Singleton<GFXPlay>.Instance.Play(model, effName, string.Empty,
						anim[animName].length + 1, 0, size / Singleton<GeneralDefine>.Instance.ModelScale);
					if (gameObject != null)
					{
						UnityEngine.Object.Destroy(gameObject, anim[animName].length + 1);
						NGUITools.SetLayer(gameObject, Layer.NGUILayer);
						Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>();
						foreach (Renderer render in renders)
						{
							render.sortingOrder = sorting;
						}
					}
				}

				if (!string.IsNullOrEmpty(soundName))
				{
					SoundManager.instance.PlaySound(soundName, 0);
				}

				anim.CrossFade(animName);
				anim[animName].wrapMode = WrapMode.Default;
			}
		}
	}

	public static NGUIModelPreview CreatePreview(RefCard _card, float _modelSize, Transform _point, int _sorting = 0, bool hasShadow = true, bool useAsyn = true)
	{
		// Repeated calls on one transform reuse the same component; a null card or unknown model
		// returns it without loading anything.
		var preview = NGUITools.AddMissingComponent<NGUIModelPreview>(_point);
		if (_card == null)
			return preview;

		RefModel refModel = RefModel.GetModel(_card.ModelID);
		if (refModel == null)
			return preview;

		preview.animIndex = 0;
		preview.size = _modelSize;
		preview.sorting = _sorting;

		// With a model already present nothing is reloaded; only the new size and sorting take
		// effect, for later click effects.
		if (preview.model == null)
		{
			preview.soundName[Array.IndexOf(animTypeArray, "Attack_1")] = refModel.AttackSound;
			preview.soundName[Array.IndexOf(animTypeArray, "Critical_1")] = refModel.CritSound;
			preview.soundName[Array.IndexOf(animTypeArray, "Skill_1")] = refModel.SkillSound;
			preview.soundName[Array.IndexOf(animTypeArray, "Victory_1")] = refModel.VictorySound;

			// Effects are cleared first, so entries whose skill lookups fail stay null and play
			// nothing.
			Array.Clear(preview.effectName, 0, preview.effectName.Length);
			// get skill effect
			RefSkillInfo rsi = RefSkillInfo.GetRefSkillInfo(_card.BaseSkillID);
			RefSkillEffect rse = null;
			if (rsi != null)
			{
				rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
				if (rse != null)
				{
					preview.effectName[Array.IndexOf(animTypeArray, "Attack_1")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
					preview.effectName[Array.IndexOf(animTypeArray, "Critical_1")] = rse.CritUseToUI ? rse.CritAttackPhase : string.Empty;
				}
			}
			if (_card.PassiveSkillID.Count > 0)
			{
				rsi = RefSkillInfo.GetRefSkillInfo(_card.PassiveSkillID[0]);
				if (rsi != null)
				{
					rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
					if (rse != null)
					{
						preview.effectName[Array.IndexOf(animTypeArray, "Attack_2")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
					}
				}
			}
			rsi = RefSkillInfo.GetRefSkillInfo(_card.ActiveSkillID);
			if (rsi != null)
			{
				rse = RefSkillEffect.GetSkillEffect(rsi.EffectId);
				if (rse != null)
				{
					preview.effectName[Array.IndexOf(animTypeArray, "Skill_1")] = rse.UseToUI ? rse.AttackPhase : string.Empty;
				}
			}

			// The synchronous path has the model ready when CreatePreview returns; the coroutine
			// path sets it later.
			if (useAsyn)
				WaitLoadMob(preview, refModel, _modelSize, _sorting, hasShadow);
			else
				LoadMob(preview, refModel, _modelSize, _sorting, hasShadow);
		}

		return preview;
	}

	/// <summary>
	/// The model is placed at the preview's world position and rotation rather than parented here,
	/// while the shadow is parented to the preview.
	/// </summary>
	private static void WaitLoadMob(NGUIModelPreview preview, RefModel refModel, float _modelSize, int _sorting, bool hasShadow)
	{
		preview.StartCoroutine(
			Singleton<LocalAssetMgr>.Instance.CO_LoadMob(
				delegate (GameObject ob)
			{
				GameObject mob = preview.model = ob;
				mob.name = refModel.Name;
				mob.transform.localScale = Vector3.one;
				mob.transform.Find(refModel.Name).localScale *= _modelSize;

				// Created without a parent and moved under the preview once scaled.
				GameObject shadow = preview.blobShadow = NGUITools.AddChild(null, Resources.Load<GameObject>("Prefab/BlobShadow"));
				var pbs = shadow.AddComponent<PlaneBlobShadow>();
				var pivot = CommonUtility.GetBone(mob, refModel.Name);
				CommonUtility.GetRunEffect(mob);
				if (pivot != null)
					pbs.SetPivot(pivot);
				
				Animation animation = preview.anim = mob.GetComponentInChildrenFast<Animation>();

				// The collider only supplies its radius and is disabled, so physics ignores it.
				// Radius 0.4 with size 2.5 gives a shadow scale of 1.
				CapsuleCollider cc = NGUITools.AddMissingComponent<CapsuleCollider>(preview.model);
				cc.enabled = false;
				shadow.transform.localScale = new Vector3(cc.radius * _modelSize, cc.radius * _modelSize, cc.radius * _modelSize);
				shadow.transform.parent = preview.transform;
				shadow.transform.localPosition = Vector3.zero;
				// change particle size
				ParticleSystem[] particles = mob.GetComponentsInChildren<ParticleSystem>(true);
				foreach (ParticleSystem ps in particles)
				{
					ps.Clear();
					ps.startSpeed *= _modelSize;
					ps.startSize *= _modelSize;
				}
				TrailRenderer[] trailRenderer = mob.GetComponentsInChildren<TrailRenderer>(true);
				foreach (TrailRenderer tR in trailRenderer)
				{
					tR.startWidth *= _modelSize;
					tR.endWidth *= _modelSize;
				}

				NGUITools.SetLayer(mob, Layer.NGUILayer);
				NGUITools.SetLayer(shadow, Layer.NGUILayer);
				// Model and shadow renderers take _sorting so they draw in step with the UI around
				// them.
				Renderer[] renders = mob.GetComponentsInChildren<Renderer>();
				foreach (Renderer render in renders)
				{
					render.sortingOrder = _sorting;
				}
				if (shadow != null)
				{
					renders = shadow.GetComponentsInChildren<Renderer>();
					foreach (Renderer render in renders)
					{
						render.sortingOrder = _sorting;
					}
					// The shadow is always created; hasShadow only hides it.
					shadow.SetActive(hasShadow);
				}
				shadow.transform.localEulerAngles = Vector3.zero;
				mob.transform.eulerAngles = preview.transform.eulerAngles;
				mob.transform.position = preview.transform.position;
				animation = mob.GetComponentInChildrenFast<Animation>();

				animation.cullingType = AnimationCullingType.AlwaysAnimate;
				animation.Play(animTypeArray[0]);
				animation.wrapMode = WrapMode.Loop;
			},
			refModel.Name, true)
		);
	}

	/// <summary>
	/// Synchronous counterpart of WaitLoadMob: the model is parented under the preview at local
	/// zero with zero local rotation, and its named child is scaled after the sorting setup.
	/// </summary>
	private static void LoadMob(NGUIModelPreview preview, RefModel refModel, float _modelSize, int _sorting, bool hasShadow)
	{
		GameObject mob = preview.model = Singleton<LocalAssetMgr>.Instance.Load_Mob(refModel.Name, true);
		mob.name = refModel.Name;
		mob.transform.localScale = Vector3.one;
		mob.transform.parent = preview.transform;
		mob.transform.localPosition = Vector3.zero;

		GameObject shadow = preview.blobShadow = NGUITools.AddChild(null, Resources.Load<GameObject>("Prefab/BlobShadow"));
		var pbs = shadow.AddComponent<PlaneBlobShadow>();
		var pivot = CommonUtility.GetBone(mob, refModel.Name);
		CommonUtility.GetRunEffect(mob);
		if (pivot != null)
			pbs.SetPivot(pivot);
		Animation animation = preview.anim = mob.GetComponentInChildrenFast<Animation>();

		CapsuleCollider cc = NGUITools.AddMissingComponent<CapsuleCollider>(preview.model);
		cc.enabled = false;
		shadow.transform.localScale = new Vector3(cc.radius * _modelSize, cc.radius * _modelSize, cc.radius * _modelSize);
		shadow.transform.parent = preview.transform;
		shadow.transform.localPosition = Vector3.zero;
		// change particle size
		ParticleSystem[] particles = mob.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem ps in particles)
		{
			ps.Clear();
			ps.startSpeed *= _modelSize;
			ps.startSize *= _modelSize;
		}
		TrailRenderer[] trailRenderer = mob.GetComponentsInChildren<TrailRenderer>(true);
		foreach (TrailRenderer tR in trailRenderer)
		{
			tR.startWidth *= _modelSize;
			tR.endWidth *= _modelSize;
		}

		NGUITools.SetLayer(mob, Layer.NGUILayer);
		NGUITools.SetLayer(shadow, Layer.NGUILayer);

		if (mob != null)
		{
			Renderer[] renders = mob.GetComponentsInChildren<Renderer>();
			foreach (Renderer render in renders)
			{
				render.sortingOrder = _sorting;
			}
			if (shadow != null)
			{
				renders = shadow.GetComponentsInChildren<Renderer>();
				foreach (Renderer render in renders)
				{
					render.sortingOrder = _sorting;
				}
				shadow.SetActive(hasShadow);
			}

			mob.transform.Find(refModel.Name).localScale *= _modelSize;

			shadow.transform.localEulerAngles = Vector3.zero;
			mob.transform.localEulerAngles = Vector3.zero;

			animation = mob.GetComponentInChildrenFast<Animation>();
			animation.cullingType = AnimationCullingType.AlwaysAnimate;
			animation.Play(animTypeArray[0]);
			animation.wrapMode = WrapMode.Loop;
		}
	}

	/// <summary>
	/// Stops coroutines on the preview, including a pending WaitLoadMob, then destroys the model
	/// and shadow and nulls them so a later CreatePreview loads again.
	/// </summary>
	public static void DestroyPreview(Transform _point)
	{
		if (_point == null) return;

		NGUIModelPreview preview = _point.GetComponent<NGUIModelPreview>();
		if (preview != null)
		{
			preview.StopAllCoroutines();
			if (preview.model != null)
			{
				UnityEngine.Object.Destroy(preview.model);
				preview.model = null;
			}
			if (preview.blobShadow != null)
			{
				UnityEngine.Object.Destroy(preview.blobShadow);
				preview.blobShadow = null;
			}
		}
	}
}
