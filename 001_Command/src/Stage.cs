/*
 * Base MonoBehaviour for a game stage: it registers itself with StageMgr on Awake and unregisters
 * on destroy, runs an overridable OnPreRun coroutine before raising onStart, and keeps paused and
 * running flags with hook methods and events for pause and resume.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阶段.
/// </summary>
public class Stage : MonoBehaviour {
	/// <summary>
	/// 开始.
	/// </summary>
	public System.Action onStart;
	
	/// <summary>
	/// 暂停.
	/// </summary>
	public System.Action onPaused;
	
	/// <summary>
	/// 继续.
	/// </summary>
	public System.Action onResume;
	
	/// <summary>
	/// 是否已暂停.
	/// </summary>
	private bool paused_ = false;
	
	/// <summary>
	/// 阶段是否在运行.
	/// </summary>
	private bool running_ = false;

    public bool paused {
        get { return paused_; }
    }

    public bool running {
        get { return running_; }
    }

    #region runtime
    protected virtual void Awake() {
		Singleton<StageMgr>.Instance.RegistInst( this );
		running_ = false;
		CamUtilty.AdjustScreen();
	}
	
	/// <summary>
	/// Outside unit-test mode Start does not run the stage, so it stays not running until something
	/// starts Run.
	/// </summary>
	void Start() {
		if( Launch.IsUnitTest() )
			StartCoroutine( Run() );
	}
	
	protected void Update() {
	}
	
	protected virtual void OnDestroy() {
		Singleton<StageMgr>.Instance.UnRegistInst();
	}
	#endregion
	
	/// <summary>
	/// 阶段重置.
	/// </summary>
	public void Reset() {
		paused_ = false;
		running_ = false;
		// StopAllCoroutines stops coroutines started on this component, such as Run when Start
		// launched it.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// 阶段进行.
	/// </summary>
	public System.Collections.IEnumerator Run() {
		// running is already true while OnPreRun is still under way and stays true until Reset.
		running_ = true;
		// onStart fires only after the OnPreRun coroutine, yielded through CoDelegator.Coroutine,
		// completes.
		yield return CoDelegator.Coroutine( OnPreRun() );
		if( null != onStart ) onStart();
	}
	
	protected virtual System.Collections.IEnumerator OnPreRun() {
		yield return null;
	}
	
	/// <summary>
	/// 阶段暂停.
	/// </summary>
	public void Pause() {
		// The flag changes before the subclass hook and the event run, so handlers see the new
		// value; the flag itself halts nothing.
		paused_ = true;
		OnPrePause();
		if( null != onPaused ) onPaused();
	}
	
	protected virtual void OnPrePause() {
	}
	
	/// <summary>
	/// 阶段继续.
	/// </summary>
	public void Resume() {
		paused_ = false;
		OnPreResume();
		if( null != onResume ) onResume();
	}
	
	protected virtual void OnPreResume() {
	}
}
