/*
 * Plays UI particle effects loaded by name and cleans them up afterwards. An effect is either held
 * at a position for a fixed time or tweened to a destination. Each Play method instantiates the
 * prefab on the NGUI layer, optionally enables the shade collider, then hands off to a coroutine
 * or a position tween that ends in ProcessCallBack. That step turns the shade off and runs the
 * caller's callback. It also either destroys the effect at once or stops its particles looping and
 * queues it, and LateUpdate later destroys each queued effect once its particles have died,
 * reporting its name through effectFinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEffectControl : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake as well as by the lazy getter, so the component that woke last is the one
	/// Instance returns.
	/// </summary>
	static UIEffectControl instance;
	
	public delegate void EffectFinished(string _effectName);
	/// <summary>
	/// Receives the GameObject name, which the Play methods set to the effect name they were given.
	/// </summary>
	public EffectFinished effectFinished;
	
	public static UIEffectControl Instance
	{
		get
		{
			if(instance == null)
			{
				instance = NGUITools.AddChild<UIEffectControl>(WindowManager.uiRoot);
			}
			return instance;
		}
	}
	
	[SerializeField]
	Collider shade;
	/// <summary>
	/// Holds effects waiting for their particles to finish; each entry is nulled once its effect is
	/// destroyed.
	/// </summary>
	List<GameObject> recycleEffect = new List<GameObject>();
	
	void Awake()
	{
		instance = this;
		shade = this.GetComponentInChildrenFast<Collider>();
		if(shade != null)
		{
			shade.enabled = false;
		}
		// Gives the control its own UIPanel at depth -2000.
		NGUITools.AddMissingComponent<UIPanel>(this).depth = -2000;
	}
	
	void LateUpdate()
	{
		for(int i = 0; i < recycleEffect.Count; ++i)
		{
			// An effect with no ParticleSystem counts as not playing, so it is destroyed on the
			// first LateUpdate after being queued.
			if(recycleEffect[i] != null && !ParticleIsPlaying(recycleEffect[i]))
			{
				if(effectFinished != null)
				{
					effectFinished(recycleEffect[i].name);
				}
				recycleEffect[i].Destroy();
				recycleEffect[i] = null;
			}
		}
		recycleEffect.RemoveAll(GameObjectPool.Predicate);
	}
	
	public void ShadeNGUI(bool _shade = true)
	{
		if(shade == null)
			return;
		shade.enabled = _shade;
	}
	
	public bool GetShade()
	{
		return shade.enabled;
	}
	
	void ProcessCallBack(GameObject _effect, EventDelegate.Callback _call, float _delay, bool _immediately)
	{
		if(_immediately && _effect != null)
		{
			Destroy(_effect);
		}
		else if(_effect != null)
		{
			//粒子结束时停止播放
			ParticleSystem[] particle = _effect.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i != particle.Length; ++i)
			{
				// Turning off looping lets the particles die out, so IsAlive can eventually return
				// false and LateUpdate can remove the effect.
				particle[i].loop = false;
			}
			
			//粒子播放完毕后删除.
			recycleEffect.Add(_effect);
		}

		// The shade is turned off here whether or not the Play call enabled it.
		ShadeNGUI(false);
		
		if(_call != null)
		{
			_call();
		}
	}
	
	void MoveEffectCallBack(GameObject _effect, EventDelegate.Callback _call, Vector3 _dstPos, float _delay, bool _immediately)
	{
		// The delay doubles as the tween duration, and from is the current position, so the effect
		// starts where it was instantiated.
		TweenPosition tween = UITweener.Begin<TweenPosition>(_effect, _delay);
		tween.from = tween.value;
		tween.to = _dstPos;
		// A zero or negative duration snaps the effect to the destination and finishes
		// synchronously instead of waiting for onFinished.
		if(_delay <= 0f)
		{
			tween.Sample(1f, true);
			tween.enabled = false;
			ProcessCallBack(_effect, _call, _delay, _immediately);
			return;
		}
		EventDelegate.Add(tween.onFinished, delegate() { ProcessCallBack(_effect, _call, _delay, _immediately); }, true);
	}
	
	IEnumerator DelayCallBack(GameObject _effect, EventDelegate.Callback _call, float _delay, bool _immediately)
	{
		yield return new WaitForSeconds(_delay);
		ProcessCallBack(_effect, _call, _delay, _immediately);
	}
	
	protected bool ParticleIsPlaying(GameObject _ob)
	{
		//判断particle播放完毕.
		ParticleSystem particle = _ob.GetComponentInChildrenFast<ParticleSystem>();
		if(particle != null)
		{
			// Passing true makes child particle systems count as well.
			return particle.IsAlive(true);
		}
		return false;
	}

	/// <summary>
	/// 播放移动特效
	/// </summary>
	/// <param name="_effectName">_effect 名字</param>
	/// <param name="_duration">持续时间</param>
	/// <param name="_call">回调函数</param>
	/// <param name="_shade">是否激活阴影</param>
	public void PlayMovingEffect(string _effectName, float _duration, EventDelegate.Callback _call, Vector3 _dstPos, bool _shade = false, bool _immediately = false)
	{
		//加载资源到游戏中
		GameObject uiEffect1 = Singleton<LocalAssetMgr>.Instance.Load_UIEffect(_effectName); 
		GameObject effect1 = null;
		if (uiEffect1 != null)
		{
			effect1 = GameObject.Instantiate(uiEffect1) as GameObject;
			effect1.name = _effectName;
			NGUITools.SetLayer(effect1, Layer.NGUILayer);
		}
		else
			return;
		ShadeNGUI(_shade); //是否阴影
		MoveEffectCallBack(effect1, _call, _dstPos, _duration, _immediately);
	}

	/// <summary>
	/// 播放某位置停留特效
	/// </summary>
	/// <param name="_effectName">_effect 名字</param>
	/// <param name="_duration">持续时间</param>
	/// <param name="_call">回调函数</param>
	/// <param name="_shade">是否激活阴影</param>
	public void PlayLocateEffect(string _effectName, float _duration, EventDelegate.Callback _call, Vector3 _srcPos, bool _shade = false, bool _immediately = false)
	{
		//加载资源到游戏中
		GameObject uiEffect = Singleton<LocalAssetMgr>.Instance.Load_UIEffect(_effectName);
        GameObject effect = null;
        if (uiEffect != null)
            effect = GameObject.Instantiate(uiEffect) as GameObject;
        else
            return;
		
		effect.transform.position = _srcPos;
		effect.name = _effectName;
		NGUITools.SetLayer(effect, Layer.NGUILayer);
		ShadeNGUI(_shade);
		// With a _duration of 2, the callback runs about two seconds later; the coroutine runs on
		// this component, so deactivating its GameObject stops the callback.
		StartCoroutine(DelayCallBack(effect, _call, _duration, _immediately));
	}
	
	/// <summary>
	/// 默认在当前位置播放特效
	/// </summary>
	/// <param name="_effectName">_effect 名字</param>
	/// <param name="_duration">播放时间</param>
	/// <param name="_call">回调函数</param>
	/// <param name="_shade">是否激活阴影</param>
	public void PlayEffect(string _effectName, float _duration, EventDelegate.Callback _call = null, bool _shade = false, bool _immediately = false)
	{
		// Uses this component's own world position as the spawn point.
		PlayLocateEffect(_effectName, _duration, _call, transform.position, _shade, _immediately);
	}
}
