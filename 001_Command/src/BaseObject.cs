/*
 * Builds and runs a battle actor. A static Create loads a prefab and fills in the model, bone,
 * run-effect and renderer references; Init then builds the ActorView, records particle sizes,
 * applies scale and adds a TimeScaleBehaviour. Create must come before Init, because Init reads
 * actorGo. Each frame Update forwards to Tick, which drives the view, may correct the navmesh
 * agent's height and turns the head buff toward the camera. Outline, tint, blink and the freezing
 * material swap all write to the one matRenderer, so the stored tint and the replaceMaterial flag
 * decide what the others do.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class BaseObject : MonoBehaviour {
	/// <summary>
	/// Faction that ObjectViewMgr.GetGroupList filters on.
	/// </summary>
	[NonSerialized]
	public FightGroupType groupType;
	[NonSerialized]
	public bool inMove;
	[NonSerialized]
	public bool isDead;

	[NonSerialized]
	public ActorView actorView;
	/// <summary>
	/// Registry key in ObjectViewMgr; it stays -1 until Create sets it.
	/// </summary>
	public int sid = -1;
	protected ObjectType objectType;
	[NonSerialized]
	public int cardId;								//记录英雄或者怪物的cardid

	[NonSerialized]
	public bool inForceMove = false;				//外界控制时的移动状态，例如：击飞buff
	/// <summary>
	/// Time of the last navmesh height correction. Awake seeds it, so the first correction waits
	/// one full interval.
	/// </summary>
	[NonSerialized]
	private float lastAdjustNavmeshTime;
	[NonSerialized]
	public System.Action effectPlayAction = null;
	[NonSerialized]
	public System.Action forceStopEvent = null;

	//变色相关
	[NonSerialized]
	public Renderer matRenderer;					//变色相关

	Material originalMaterial;
	Material replaceMaterial;
	Material[] originalMaterialsList;
	Material[] outLineMats;

	/// <summary>
	/// Current tint per channel. A value of 1 in all three means untinted, and Outline and Blink_CO
	/// test for that.
	/// </summary>
	private float nowR = 1;
	private float nowG = 1;
	private float nowB = 1;

	[NonSerialized]
	public TimeScaleBehaviour timeScaleBehaviour;	//时间缩放行为脚本

	GameObject actorGo;								//模型
	Transform runEffectGo;							//是否有跑的特效
	Transform bone;									//是否有头部的骨骼
	private string _curAtackName;					
	[NonSerialized]
	public string LastAttackName;
	[NonSerialized]
	public float normalBonePosY;					//正常的头部位置
	/// <summary>
	/// Buff-driven size multiplier, combined in SetScale with defaultScale and the global
	/// ModelScale.
	/// </summary>
	[NonSerialized]
	public float scaleValue = 1.0f;					//收到技能buff影响的变化大小倍率

	/// <summary>
	/// The model's own local scale, captured in Init before SetScale overwrites it.
	/// </summary>
	[NonSerialized]
	public float defaultScale = 1.0f;
	/// <summary>
	/// Parallel lists: index i of particleSystemScaleList holds the recorded start size of
	/// particleSystemList[i], so SetScale scales from the originals instead of compounding.
	/// </summary>
	List<ParticleSystem> particleSystemList = new List<ParticleSystem>();
	List<float> particleSystemScaleList = new List<float>();
    #region Property
    public ObjectType GetObjectType() { return objectType; }
    /// <summary>
    /// Setting a new name moves the previous one into LastAttackName; setting A and then B leaves
    /// CurAttackName B and LastAttackName A.
    /// </summary>
    public string CurAttackName
    {
        get { return _curAtackName; }
        set
        {
            LastAttackName = _curAtackName;
            _curAtackName = value;
        }
    }

    public Vector3 position { get { return transform.position; } }
    #endregion

    /// <summary>
    /// Loads the prefab for a card id and looks up the model child at path modelName and the
    /// renderer at modelName/modelName. It logs and returns null when loading fails. The outline
    /// arrays are built only when a renderer is found, and normalBonePosY becomes the baseline for
    /// GetBoneOffset.
    /// </summary>
    public static T Create<T>(int _sid, int _dataID) where T : BaseObject
	{
		string modelName = GetModelName(_dataID);
		GameObject go = Singleton<LocalAssetMgr>.Instance.Load_Mob(modelName, true);
		if(null == go)
		{
			Debug.LogError("ob null");
			return null;
		}

		T script = go.GetComponent<T>(true);
		script.sid = _sid;
		script.cardId = _dataID;
		script.actorGo = go.GetChildControl<Transform>(modelName).gameObject;
		script.runEffectGo = CommonUtility.GetRunEffect(go);
		script.bone = CommonUtility.GetBone(go, modelName);
		script.matRenderer = go.GetChildControl<Renderer>(modelName + "/" + modelName);
		if(script.matRenderer != null)
		{
			script.InitOutLine();
		}
		if(script.bone != null)
		{
			script.normalBonePosY = script.bone.localPosition.y;
		}
		return script;
	}

	/// <summary>
	/// Sets only sid and actorGo, so renderer, bone and run effect stay null. The tint and outline
	/// methods then return early, and GetBoneOffset yields 0.
	/// </summary>
	public static T Create<T>(int _sid, string prefabName) where T : BaseObject
	{
		GameObject go = Singleton<LocalAssetMgr>.Instance.Load_Mob(prefabName, true);
		if(null == go)
		{
			Debug.LogError("ob null");
			return null;
		}

		T script = go.GetComponent<T>(true);
		script.sid = _sid;
		script.actorGo = go.GetChildControl<Transform>(prefabName).gameObject;
		return script;
	}

	public static void Destroy( BaseObject view )
	{
		UnityEngine.Object.Destroy(view);
	}

	/// <summary>
	/// Keeps the renderer's shared material array for later restores, and its first entry as the
	/// base material that ResetReplaceMaterial puts back.
	/// </summary>
	public void InitOutLine()
	{
		if(matRenderer == null)
		{
			return;
		}
		originalMaterialsList = matRenderer.sharedMaterials;
		originalMaterial = originalMaterialsList[0];
		InitOutlineMat();
	}

	protected void Awake()
	{
		lastAdjustNavmeshTime = Time.time;
		AddBirthEffect();
	}

	void AddBirthEffect()
	{
		//为战斗出生添加一个特效
		GameObject go = Singleton<LocalAssetMgr>.Instance.Load_Effect("E_HeroAppear");
		// Places the effect at the actor's origin and sizes it by the global ModelScale; an
		// EffectCtrl is added when the effect prefab lacks one.
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
        go.transform.localScale =  new Vector3(Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale);
		var comp = go.GetComponent<EffectCtrl>();
		if(comp == null)
		{
			comp = go.AddComponent<EffectCtrl>();
		}
	}

	/// <summary>
	/// Resolves the card id to a model name through the card and model tables; if either lookup
	/// fails it logs and returns an empty string.
	/// </summary>
	static string GetModelName(int _cardId)
	{
		RefCard cardData = RefCard.GetCardData(_cardId);
		if(cardData == null)
		{
			Debug.LogError("error card id :" + _cardId);
			return string.Empty;
		}

		RefModel modelData = RefModel.GetModel(cardData.ModelID);
		if(modelData == null)
		{
			Debug.LogError("error model id :" + cardData.ModelID);
			return string.Empty;
		}
		return modelData.Name;
	}

	/// <summary>
	/// Order matters. defaultScale is read before SetScale changes the model scale, and the view
	/// must exist before SetScale calls it. Particle sizes must be collected before SetScale uses
	/// them, and the TimeScaleBehaviour comes last because it needs the view's Animation.
	/// </summary>
	public virtual void Init(Vector3 _pos, int _speed, string _name, float _scale = 1.0f)
	{
		defaultScale = actorGo.transform.localScale.x;
		scaleValue = _scale;
		InitActorView();
		gameObject.transform.position = _pos;
		actorView.Init(_name);
		actorView.SetSpeed(_speed);
		GetParticleSystemInfo();
		SetScale(scaleValue);
		timeScaleBehaviour = gameObject.AddComponent<TimeScaleBehaviour>();
		timeScaleBehaviour.Init(actorView.GetAnimation(), this);
	}

    public virtual void InitActorView()
    {
        actorView = new ActorView(gameObject, this);
    }

	void GetParticleSystemInfo()
	{
		ParticleSystem[] particleSystems = actorGo.GetComponentsInChildren<ParticleSystem>(true);
		foreach(var item in particleSystems)
		{
			if(item != null)
			{
				particleSystemList.Add(item);
				particleSystemScaleList.Add(item.startSize);
			}
		}
	}
		
	/// <summary>
	/// Example: defaultScale 1, _scaleValue 1.5 and ModelScale 2 give a model scale of 3, and a
	/// particle recorded at start size 0.2 becomes 0.6.
	/// </summary>
	public void SetScale(float _scaleValue)
	{
		actorView.SetHeadUpHeight();
		float _realScale = defaultScale * _scaleValue * Singleton<GeneralDefine>.Instance.ModelScale;
		actorGo.transform.localScale = new Vector3(_realScale, _realScale, _realScale);
		int leng = particleSystemList.Count;
		for(int i = 0; i < leng; i++)
		{
			ParticleSystem system = particleSystemList[i];
			float originalScale = particleSystemScaleList[i];
			system.startSize = originalScale * actorGo.transform.localScale.x;
		}
	}

	protected void Start()
	{
	}
	
	//自动计帧函数，主循环
	protected void Update()
	{
		Tick();
	}

	protected virtual void Tick()
	{
		actorView.Tick();
		// Height correction runs only when it is switched on globally, and UpdateHeightOffset
		// throttles it further.
		if(Singleton<GeneralDefine>.Instance.AdjustNavmeshBaseOffset)
		{
			UpdateHeightOffset();
		}

		if(actorView.headBuffGo != null && OrbitFollowCameraCtrl.inst.cam != null)
        {
            actorView.headBuffGo.transform.LookAt(OrbitFollowCameraCtrl.inst.cam.transform);
        }
		
	}
	
	
	/// <summary>
	/// Casts straight down from one agent height above the actor, at most 10 units, against the
	/// ground mask. It shifts the base offset by the hit distance minus the agent height. Example:
	/// height 2 and a hit 2.5 away lower the offset by 0.5, while a hit 1.8 away raises it by 0.2.
	/// Without a hit nothing changes, but the timer has already been reset.
	/// </summary>
	void UpdateHeightOffset()
	{
		if(Time.time - lastAdjustNavmeshTime < Singleton<GeneralDefine>.Instance.AdjustNavmeshInterval )	return;

		lastAdjustNavmeshTime = Time.time;
		RaycastHit _rh;
        NavMeshAgent agent = actorView.GetNavMeshAgent();
		Vector3 _rayposition = position.SetY(position.y + agent.height);
        if (Physics.Raycast(_rayposition, Vector3.down, out _rh, 10.0f, Layer.GroundMask))
        {
			agent.baseOffset -= (Vector3.Distance(_rh.point,_rayposition) - agent.height); 
        }
	}
		
	/// <summary>
	/// Stops effects playing on this object and releases the view, then destroys the whole
	/// GameObject.
	/// </summary>
	protected void OnDestroy()
	{
		Singleton<GFXPlay>.Instance.Stop(this.gameObject);
		actorView.OnDestroy();
		actorGo = null;
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	#region Event
	#region 主循环
	public virtual void OnMoveEnd()
    {
        HideRunEffect();
		inMove = false;
	}
	
	public virtual void OnAnimaFrame(string animaName, string frameName)
    {
	}
	#endregion

	public virtual void OnClick()
	{
	}

	public virtual void OnHoverIn()
	{
	}
	
	public virtual void OnHoverOut()
	{
	}

	public virtual void OnHoverStay()
	{
	}

	/// <summary>
	/// Stops any running blink first, so at most one runs; the string form of StartCoroutine is
	/// what lets the string StopCoroutine reach it.
	/// </summary>
	public void Blink(float _duration)
	{
		StopCoroutine("Blink_CO");
		StartCoroutine("Blink_CO", _duration);
	}

	public void StopBlink()
	{
		StopCoroutine("Blink_CO");
		ResetOutLineMaterials();
	}
	
	/// <summary>
	/// Blinks each non-outline material in turn, ramping brightness from 1 to 4 over _duration
	/// seconds, and any channel with an active tint keeps that tint. Example: with _duration 0.5,
	/// timer 0.25 gives ratio 0.5 and value 2.5. Each material ends on the stored tint.
	/// </summary>
	protected IEnumerator Blink_CO(float _duration)
	{
		if(matRenderer == null)
		{
			yield break;
		}
		foreach(Material _mat in matRenderer.materials)
		{
			if(_mat.name.Contains("Outline"))
			{
				continue;
			}
			float timer = 0;
			while (timer <= _duration)
            {
				float ratio = timer / _duration;
				float _value = Mathf.Lerp(1.0f, 4.0f, ratio);
				float r = nowR == 1 ? _value : nowR;
				float g = nowG == 1 ? _value : nowG;
				float b = nowB == 1 ? _value : nowB;
				_mat.SetVector("_echoRGBA", new Vector4(r, g, b, 1));
                timer += Time.deltaTime;
                yield return null;
            }
			_mat.SetVector("_echoRGBA", new Vector4(nowR, nowG, nowB, 1)); 
		}
	}

	public void ResetOutLineMaterials()
	{
		if(matRenderer != null)
		{
			matRenderer.materials = originalMaterialsList;
		}
	}

	/// <summary>
	/// Appends the shared outline material after the actor's own materials. The outline gets render
	/// queue 2448 and the rest 2449, so the outline draws first; two materials give a three-slot
	/// array with slot 2 at 2448.
	/// </summary>
	public void InitOutlineMat()
	{
		if(matRenderer == null)
		{
			return;
		}
		outLineMats = new Material[matRenderer.sharedMaterials.Length + 1];
		matRenderer.sharedMaterials.CopyTo(outLineMats, 0);
		outLineMats[matRenderer.sharedMaterials.Length] = ActorProjectorMgr.OutlineMat;
		for(int i = 0; i < outLineMats.Length; i++)
		{
			if(i == outLineMats.Length - 1)
			{
				outLineMats[i].renderQueue = 2448;
			}
			else
			{
				outLineMats[i].renderQueue = 2449;
			}
		}
	}


	/// <summary>
	/// Does nothing while a replacement material is stored, so the frozen look is not overwritten.
	/// After swapping arrays it writes the stored tint again, unless all three channels are 1.
	/// </summary>
	public void Outline(bool flag)
	{
		if(matRenderer == null)
		{
			return;
		}
		if(replaceMaterial != null)
		{
			return;
		}
		if(flag)
		{
			matRenderer.materials = outLineMats;
		}
		else
		{
			ResetOutLineMaterials();
		}
		if(nowR != 1 || nowG != 1 || nowB != 1)
		{
			foreach(var mat in matRenderer.materials)
			{
				mat.SetVector("_echoRGBA", new Vector4(nowR, nowG, nowB, 1));
			}
		}

	}

	/// <summary>
	/// Writes the tint to every material instance and remembers it, so later outline swaps and
	/// blinks can restore it.
	/// </summary>
	public void ChangeColor(float _r, float _g, float _b)
	{
		if(matRenderer == null)
		{
			return;
		}
		foreach(var mat in matRenderer.materials)
		{
			mat.SetVector("_echoRGBA", new Vector4(_r, _g, _b, 1));
		}
		nowR = _r;
		nowG = _g;
		nowB = _b;
	}
	#endregion
	#region Condition
	/// <summary>
	/// Ignored once the current dungeon has ended. It puts the given material into slot 0 of the
	/// saved array and halts animation at speed 0; ResetReplaceMaterial restores the base material
	/// and speed 1.
	/// </summary>
	public void ReplaceMaterial(Material _mat)
	{
        if(Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
        {
            return;
        }
		replaceMaterial = _mat;
        if(matRenderer != null)
        {
		    originalMaterialsList[0] = replaceMaterial;
		    matRenderer.materials = originalMaterialsList;
        }
		actorView.GetAnim().ChangeAnimationSpeed(0);
	}

	public void ResetReplaceMaterial()
	{
		if(matRenderer == null)
		{
			return;
		}
		replaceMaterial = null;
		originalMaterialsList[0] = originalMaterial;
		matRenderer.materials = originalMaterialsList;
		actorView.GetAnim().ChangeAnimationSpeed(1);
	}

	/// <summary>
	/// True while a replacement material is stored.
	/// </summary>
	public bool InReplaceMaterial()
	{
		return replaceMaterial != null;
	}

	#endregion
	#region 依赖通过状态机驱动的效果
	//手动震动 Manual shaking
	public void Shake()
	{
		// Restarts a 0.3-second jitter, stopping any jitter already running.
		StopCoroutine("StartShake");
		StartCoroutine("StartShake", 0.3f);
	}

	/// <summary>
	/// Each frame it moves the model's local x and z by random amounts up to 0.2, then returns the
	/// model to its local origin.
	/// </summary>
	IEnumerator StartShake(float _duration)
	{
		float timer = 0;
		while (timer <= _duration)
		{
			actorGo.transform.localPosition = new Vector3(UnityEngine.Random.value / 5, 0, UnityEngine.Random.value / 5);
			timer += Time.deltaTime;
			yield return null;
		}
		actorGo.transform.localPosition = Vector3.zero;
	}

	//是否不处于变身状态 判断条件是主动技能动画权重不为1
	public bool NotInFusion()
	{
		// An empty attack name counts as not fused. Otherwise the result is false only when the
		// named state's weight is exactly 1.
		if(CurAttackName == string.Empty)
		{
			return true;
		}
		Animation anim = actorView.GetAnimation();
		// Any exception from the state lookup is caught and logged with the name, and the method
		// then returns true.
		try
		{
			AnimationState state = anim[CurAttackName];
			return state.weight != 1;
		}
		catch
		{
			Debug.LogError(CurAttackName);
		}
		return true;
	}
	#endregion
	#region 个人相关
	//骨骼之间相关
	public float GetBoneOffset()
	{
		if(bone == null)
		{
			return 0;
		}
		// A rise under 1.5 counts as none. Example: baseline 2.0 and current 3.0 give 1.0,
		// reported as 0; current 4.0 gives 2.0.
		float offset = bone.localPosition.y - normalBonePosY;
		offset = offset < 1.5f ? 0 : offset;
		return offset;
	}


	//显示或关闭动画行走时的特效
	public void ShowRunEffect()
	{
		if(runEffectGo != null)
		{
			runEffectGo.gameObject.SetActive(true);
		}
	}

	public void HideRunEffect()
	{
		if(runEffectGo != null)
		{
			runEffectGo.gameObject.SetActive(false);
		}
	}
	#endregion
}
