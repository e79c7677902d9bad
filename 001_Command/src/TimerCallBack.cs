/*
 * Runs named countdown timers that fire EventDelegate callbacks. StartTimer builds a
 * TimerCallBack, and its constructor registers it in the static TimerList. TickAll must be called
 * each frame to advance every registered timer. A finished one-shot timer is removed, a looping
 * one restarts, and StopTimer removes a timer by name without running its callbacks.
 */
using System.Collections.Generic;

public class TimerCallBack{
	private string timerName;
	private float time;
	private float duration;
	private bool ignoreTimeScale;
	private bool loop;
	private List<EventDelegate> callback = new List<EventDelegate>();
	/// <summary>
	/// Keyed by timer name. Names must be unique, because Dictionary.Add in the constructor throws
	/// ArgumentException on a duplicate.
	/// </summary>
	static Dictionary<string,TimerCallBack> TimerList = new Dictionary<string,TimerCallBack>();
	
	private TimerCallBack(){
	}
	
	private TimerCallBack(string _timerName,float _delay,bool _ignoreTimeScale,bool _loop,EventDelegate.Callback[] _call){
		timerName=_timerName;
		time=0.0f;
		duration=_delay;
		ignoreTimeScale=_ignoreTimeScale;
		loop=_loop;
		for(int i=0;i<_call.Length;i++){
			EventDelegate.Add(callback,_call[i]);
		}
		TimerList.Add(_timerName,this);
	}
	
	/// <summary>
	/// A TimeCallBack Schedule operation executes every from Time.deltaTime(chagable), please call it in Update in MoBehaviour
	/// </summary>
	/// <returns>return whether the clock on completion!</returns>
	public bool Tick(){
		// With ignoreTimeScale set, the unscaled delta from RealTime is used instead of the scaled
		// Time.deltaTime.
		time+=ignoreTimeScale?RealTime.deltaTime:UnityEngine.Time.deltaTime;
		if(time>=duration){
			EventDelegate.Execute(callback);
			if(loop){
				// Keeps the overshoot: with duration 1 and time 1.3, the next cycle starts at 0.3.
				// Callbacks still fire at most once per tick.
				time-=duration;
				return false;
			}
			return true;
		}else{
			return false;
		}
	}
	
	public static void TickAll(){
		// Iterates a copy, so removals here and StopTimer or StartTimer calls made from callbacks
		// don't change the collection being enumerated.
		List<TimerCallBack> list=new List<TimerCallBack>(TimerList.Values);
		foreach(TimerCallBack timer in list){
			if(timer.Tick()){
				TimerList.Remove(timer.timerName);
			}
		}
	}
	
	public static void StartTimer(string _timerName,float _duration,bool _ignoreTimeScale,bool _loop,params EventDelegate.Callback[] _call){
		new TimerCallBack(_timerName,_duration,_ignoreTimeScale,_loop,_call);
	}
	
	public static void StartTimer(string _timerName,float _duration,params EventDelegate.Callback[] _call){
		// Defaults to ignoring time scale and running once.
		StartTimer(_timerName,_duration,true,false,_call);
	}
	
	public static void StartTimer(string _timerName,float _duration,bool _ignoreTimeScale,params EventDelegate.Callback[] _call){
		StartTimer(_timerName,_duration,_ignoreTimeScale,false,_call);
	}
	
	public static void StopTimer(string _timerName){
		TimerList.Remove(_timerName);
	}
}
