/*
 * Health and cast bar widget that follows an actor in NGUI space. LifeBarMgr takes one from a pool
 * and calls ResetActorLifeBar. SetMaxLenth and SetLenth set the fill ratio that UpdateFollow
 * writes to the progress bar. ShowLifeBar shows the bar and starts a coroutine that waits
 * hideLifeBarTime, fades over hideLifeBarLastTime and hides it, unless health is below the
 * always-show fraction. StartCastBar and BreakCast drive cast and interrupt coroutines by name,
 * stopping any earlier run first.
 */
using UnityEngine;
using System.Collections;

public class LifeBar : FollowGameObject {
	
	/// <summary>
	/// length / maxLength is the fill ratio; with both at 100 the bar starts full. maxLength is the
	/// divisor, so 0 gives a non-finite float.
	/// </summary>
	int maxLength = 100;
	int length = 100;
	
	UISprite lifeBar;
	UISprite lifeBack;
	UISprite icon;
	
	UISprite castBar;
	UISprite castBack;
	UILabelEx lblCastTime;
	UISprite sptSkillIcon;
	UISprite sptIconBg;
	UISprite sptBreak;
	TweenScale tweenScale;
	
	UILabelEx lblAttribute;
	TweenPosition tweenPos;
	
	/// <summary>
	/// Time.time at which fading begins; 0 means no hide is pending.
	/// </summary>
	private float hideWaitTime;
	/// <summary>
	/// Set by SetLenth when health is below the AlwaysShowHpPer fraction; it stops or prevents
	/// auto-hiding.
	/// </summary>
	private bool isAlwaysShow;
	private float castTime;
	
	private BaseObject lockActor;
	public BaseObject LockActor
	{
		get
		{
			if(lockActor == null)
			{
				// Looked up under followObj on first access and then kept.
				lockActor = followObj.GetComponentInChildrenFast<BaseObject>();
			}
			return lockActor;
		}
	}
	private UIProgressBar lifeProgressBar;
	public UIProgressBar LifeProgressBar
	{
		get
		{
			if(lifeProgressBar == null)
			{
				lifeProgressBar = gameObject.GetComponentInChildrenFast<UIProgressBar>();
			}
			return lifeProgressBar;
		}
	}	
	
	private UIProgressBar castProgressBar;
	public UIProgressBar CastProgressBar
	{
		get
		{
			if(castProgressBar == null)
			{
				castProgressBar = gameObject.GetChildControl<UIProgressBar>("UIPrg_SkillProgress");
			}
			return castProgressBar;
		}
	}
	
	protected override void OnAwake()
	{
		// Each child path must exist in the prefab, because the lookup result is dereferenced
		// directly.
		lifeBar = transform.FindChild("lifeBar").GetComponent<UISprite>();
		lifeBack = transform.FindChild("lifeBack").GetComponent<UISprite>();
		icon = transform.FindChild("icon").GetComponent<UISprite>();
	
		castBar = transform.FindChild("UIPrg_SkillProgress/ForeGround").GetComponent<UISprite>();
		castBack = transform.FindChild("UIPrg_SkillProgress").GetComponent<UISprite>();
		lblCastTime = transform.FindChild("UIPrg_SkillProgress/Lbl_Content").GetComponent<UILabelEx>();
		sptSkillIcon = transform.FindChild("UIPrg_SkillProgress/Spt_Skill").GetComponent<UISprite>();
		sptIconBg = transform.FindChild("UIPrg_SkillProgress/Spt_Skill/Spt_Bg").GetComponent<UISprite>();
		sptBreak = transform.FindChild("UIPrg_SkillProgress/Spt_Interrupt").GetComponent<UISprite>();
		lblAttribute = transform.FindChild("Lbl_Attribute").GetComponent<UILabelEx>();
		tweenPos = transform.FindChild("Lbl_Attribute").GetComponent<TweenPosition>();
		tweenScale = sptBreak.gameObject.GetComponent<TweenScale>();
		
		// The attribute label, icon and cast bar start hidden; the icon appears only after
		// SetSprite(string).
		tweenPos.enabled = false;
		lblAttribute.gameObject.SetActive(false);
		icon.gameObject.SetActive(false);
		
		ShowCastBar(false);
	}
	
	protected override void UpdateFollow()
	{
		if(followObj != null)
		{
			transform.position = UI3DWidgetManager.WorldToNgui(followObj.transform.position + offset);
			transform.localPosition += localOffset;
			
			// The fill updates only when a BaseObject is found under the followed object.
			if(LockActor != null)
			{
				if(LifeProgressBar != null)
				{
					// Example: length 30 with maxLength 120 gives 0.25.
					LifeProgressBar.value = (float)length/(float)maxLength;	
				}
			}
		}
	}
	
	public void Recycle()
	{
		LifeBarMgr.Recycle(this);
	}
	
	protected override void OnDestroy()
	{
		Recycle();
	}
	
	
	public void ResetActorLifeBar(GameObject _obj,Vector3 _offset)
	{
		ResetObject(_obj);
		ResetOffset(_offset);
		UpdateFollow();
		
		ShowCastBar(false);
		tweenPos.enabled = false;
		lblAttribute.gameObject.SetActive(false);
	}
	
	
	public void ResetObject(GameObject _obj)
	{
		followObj = _obj;
		name = _obj.name;
	}
	
	public void ResetOffset(Vector3 _offset)
	{
		offset = _offset;
	}
	
	public void SetColor(Color _color,Color _backColor)
	{
		lifeBar.color = _color;
		lifeBack.color = _backColor;
	}
	
    public void SetSprite(string check, string back)
	{
        RefIcon.SetSprite(lifeBar, check);
        RefIcon.SetSprite(lifeBack, back);
	}
    public void SetSprite(string value)
    {
        icon.gameObject.SetActive(true);
        RefIcon.SetSprite(icon, value);
    }
	
	public void SetMaxLenth(int _length)
	{
		maxLength = _length;
	}
	
	public void SetLenth(int _length)
	{
		length = _length;
		
		// Example: with AlwaysShowHpPer 0.3, 25/100 = 0.25 is below it, so the bar stays shown.
		isAlwaysShow = (float)length/(float)maxLength < Singleton<GeneralDefine>.Instance.AlwaysShowHpPer;
	}
	
	public void ShowLifeBar(bool _isShow)
	{
		lifeBack.gameObject.SetActive(_isShow);
		lifeBar.gameObject.SetActive(_isShow);
		if(_isShow == false)
			return;
		
		// A zero deadline means no hide is running, so alpha is restored and a fresh coroutine
		// starts. Otherwise only hideWaitTime is moved.
		if(hideWaitTime == 0)
		{
			hideWaitTime = Time.time + Singleton<GeneralDefine>.Instance.hideLifeBarTime;	
			lifeBack.alpha = 1;
			lifeBar.alpha = 1;
			// Coroutines are started by name so StopCoroutine(string) can stop them; stopping
			// first leaves at most one hide run.
			StopCoroutine("HideLifeBar");
			if(isAlwaysShow == false)
				StartCoroutine("HideLifeBar");	
		}
		else
		{
			hideWaitTime = Time.time + Singleton<GeneralDefine>.Instance.hideLifeBarTime;	
		}
	}
	
	IEnumerator HideLifeBar()
	{
		// The deadline is read once, when the coroutine starts.
		float waitTime = hideWaitTime;		
		while(Time.time < waitTime)
		{
			if(isAlwaysShow == true)
				yield break;
			yield return null;
		}
		
		// Cleared before fading, so a ShowLifeBar during the fade takes the restart branch and
		// resets alpha.
		hideWaitTime = 0;
		while(Time.time < waitTime + Singleton<GeneralDefine>.Instance.hideLifeBarLastTime)
		{
			if(isAlwaysShow == true)
			{
				lifeBack.alpha = 1;
				lifeBar.alpha = 1;
				yield break;
			}
			// Example: with hideLifeBarLastTime 1 s, at 0.25 s past waitTime the alpha is 0.75.
			float nowAlpha = 1f - (Time.time - waitTime)/Singleton<GeneralDefine>.Instance.hideLifeBarLastTime;
			lifeBack.alpha = nowAlpha;
			lifeBar.alpha = nowAlpha;
			yield return null; 
		}
		
		ShowLifeBar(false);
	}
	
	
	void ShowCastBar(bool isShow)
	{
		castBack.gameObject.SetActive(isShow);
	}
	
	public void ShowAttribute(string desc)
	{
		lblAttribute.gameObject.SetActive(true);
		lblAttribute.text = desc;
		tweenPos.ResetToBeginning();
		tweenPos.enabled = true;
		// The final true adds the handler as one-shot, so each call fires OnHideAttribute once.
		EventDelegate.Add(tweenPos.onFinished, OnHideAttribute, true);
	}
	
	void OnHideAttribute()
	{
		lblAttribute.gameObject.SetActive(false);
		tweenPos.enabled = false;
	}
	
	public void StartCastBar(float _castTime,string iconId)
	{
		ShowCastBar(true);	
		CastProgressBar.value = 0f;
		castTime = _castTime;
		lblCastTime.text = castTime.ToString("F2");
		castBack.alpha = 1;
		sptBreak.enabled = false;
		
        RefIcon.SetSprite(sptSkillIcon, iconId);
        RefIcon.SetSprite(castBar, "NormalSkillBar");
        RefIcon.SetSprite(castBack, "NormalSkillBarFrame");
        RefIcon.SetSprite(sptIconBg, "NormalSkillIconFrame");
		
		// Stops a pending interrupt fade so it cannot hide the new bar, then restarts progress
		// from 0.
		StopCoroutine("HideBreak");
		StopCoroutine("StartCastBarCO");
		StartCoroutine("StartCastBarCO");
	}
	
	public void BreakCast()
	{
		// Interrupts only a visible cast bar.
		if(castBack.gameObject.activeSelf == false)
			return;
		
		StopCoroutine("StartCastBarCO");
		sptBreak.enabled = true;
        RefIcon.SetSprite(castBar, "BreakSkillBar");
        RefIcon.SetSprite(castBack, "BreakSkillBarFrame");
        RefIcon.SetSprite(sptIconBg, "BreakSkillIconFrame");
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
		StopCoroutine("HideBreak");
		StartCoroutine("HideBreak");
	}
	
	IEnumerator StartCastBarCO()
	{
		float nowTime = 0;
		while(nowTime < castTime)
		{
			// Progress is scaled by the actor's time speed. Example: castTime 2 at speed 0.5 takes
			// 4 real seconds.
			nowTime += Time.deltaTime * LockActor.timeScaleBehaviour.GetTimeSpeed();
			CastProgressBar.value = nowTime/castTime;
			yield return null;
		}
		ShowCastBar(false);
	}
	
	IEnumerator HideBreak()
	{
		// The interrupt look holds for 0.5 s, then castBack fades over 0.5 s and the bar hides.
		yield return new WaitForSeconds(0.5f);
		float startTime = Time.time;
		while(Time.time < startTime + 0.5f)
		{
			float nowAlpha = 1f - (Time.time - startTime)/0.5f;
			castBack.alpha = nowAlpha;
			yield return null;
		}
		ShowCastBar(false);
	}
}
