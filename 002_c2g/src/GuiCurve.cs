/*
 * Runs named GUI tweens driven by curve assets: each caller key owns one animation unit that maps
 * elapsed time through an easing function or animation curve and reports a value to callbacks.
 * StartCurve loads and caches the curve asset, resets the key's unit through
 * RegistrationEndnotify, sets the value type and endpoints, starts the unit and reports its first
 * value at once. UpdateCurveInfo must be called every frame to step each unit and drop finished
 * ones. PauseCurve, ResumeCurve and RemoveCurve act on the same key table, and both tables are
 * static, so all callers share them.
 */
using System.Collections.Generic;
using UnityEngine;

#region == GUI Animation ==

public class GuiCurve
{
	#region -- Gui Animation --

	//////////////////////////////////////////////////////////////

	/// /////////////////////////////////////////////////////////////
	/// 曲线信息与数据
	private static Dictionary<string, exTimebasedCurveInfo> curveInfos = 
	new Dictionary<string, exTimebasedCurveInfo>();
	
	/// /////////////////////////////////////////////////////////////
	/// 曲线要通知的信息
	private static Dictionary<string, GUIexTimebasedCurve> curveNotifyInfo = 
	new Dictionary<string, GUIexTimebasedCurve>();
	
	/// /////////////////////////////////////////////////////////////
	/// 加载曲线
	private static exTimebasedCurveInfo loadCurveInfo( string name )
	{
		// A cached asset returns without touching Resources again. A failed load is not cached, so
		// a missing name retries the load on every call.
		if( curveInfos.ContainsKey(name) ) return curveInfos[name];
		// Assets are looked up under the Resources "Curves/" folder, e.g. name "fade" loads
		// "Curves/fade"; an asset of another type yields null.
		exTimebasedCurveInfo curves =  Resources.Load("Curves/"+name,typeof(exTimebasedCurveInfo)) as exTimebasedCurveInfo;
		
		if( curves != null )
		{
			curveInfos.Add( name, curves );
			return curveInfos[name];
		}
		return null;
	}
	
	/// /////////////////////////////////////////////////////////////
	/// 开始曲线 - 为了实现通知机制
	public static void StartCurve(string userName, string curvesName, float start, float end, float length,
	                              GUIAnimationDelegate<float> notify,  EndAnimationDelegate endnotify )
	{
		// An unknown curve name makes the call do nothing: no unit is created and neither callback
		// fires.
		if( loadCurveInfo( curvesName ) != null )
		{
			// Must run first: it creates the unit if needed, clears all earlier subscribers and
			// sets data, which Start reads.
			RegistrationEndnotify(userName, curvesName, endnotify);
			
			curveNotifyInfo[userName].floatAnimationDelegate += notify;
			curveNotifyInfo[userName].dateType = GUIexTimebasedCurve.DateType.Float;
			curveNotifyInfo[userName].startfloat = start;
			curveNotifyInfo[userName].endfloat = end;
			curveNotifyInfo[userName].startfloat = start;
			
			// Rewind is false, so a unit reused while still running keeps its current time, and a
			// new unit starts at 0. A length of 0 or less uses the asset's own length.
			curveNotifyInfo[userName].Start(false, length);
			// Reports the first value at once; Start has just stamped lastTime, so almost no time
			// has elapsed.
			curveNotifyInfo[userName].GUIStep();
		}
	}
	
	public static void StartCurve(string userName, string curvesName, Rect start, Rect end, float length,
	                              GUIAnimationDelegate<Rect> notify,  EndAnimationDelegate endnotify )
	{
		if( loadCurveInfo( curvesName ) != null )
		{
			RegistrationEndnotify(userName, curvesName, endnotify);
			
			curveNotifyInfo[userName].rectAnimationDelegate += notify;
			curveNotifyInfo[userName].dateType = GUIexTimebasedCurve.DateType.Rect;
			curveNotifyInfo[userName].startRect = start;
			curveNotifyInfo[userName].endRect = end;
			
			curveNotifyInfo[userName].Start(false, length);
			curveNotifyInfo[userName].GUIStep();
		}
	}
	public static void StartCurve(string userName, string curvesName, Vector2 start, Vector2 end, float length,
	                              GUIAnimationDelegate<Vector2> notify,  EndAnimationDelegate endnotify )
	{
		if( loadCurveInfo( curvesName ) != null )
		{
			RegistrationEndnotify(userName, curvesName, endnotify);
			
			curveNotifyInfo[userName].vector2AnimationDelegate += notify;
			curveNotifyInfo[userName].dateType = GUIexTimebasedCurve.DateType.Vector2;
			curveNotifyInfo[userName].startVector = start;
			curveNotifyInfo[userName].endVector = end;
			
			curveNotifyInfo[userName].Start(false, length);
			curveNotifyInfo[userName].GUIStep();
		}
	}
	public static void StartCurve(string userName, string curvesName, Color start, Color end, float length,
	                              GUIAnimationDelegate<Color> notify,  EndAnimationDelegate endnotify )
	{
		if( loadCurveInfo( curvesName ) != null )
		{
			RegistrationEndnotify(userName, curvesName, endnotify);
			
			curveNotifyInfo[userName].colorAnimationDelegate += notify;
			curveNotifyInfo[userName].dateType = GUIexTimebasedCurve.DateType.Color;
			curveNotifyInfo[userName].startColor = start;
			curveNotifyInfo[userName].endColor = end;
			
			curveNotifyInfo[userName].Start(false, length);
			curveNotifyInfo[userName].GUIStep();
		}
	}
	
	/// <summary>
	/// Original mode hands the raw eased value to the float callback without interpolating any
	/// endpoints.
	/// </summary>
	public static void StartCurve(string userName, string curvesName, float length,
	                              GUIAnimationDelegate<float> notify,  EndAnimationDelegate endnotify )
	{
		if( loadCurveInfo( curvesName ) != null )
		{
			RegistrationEndnotify(userName, curvesName, endnotify);
			
			curveNotifyInfo[userName].floatAnimationDelegate += notify;
			curveNotifyInfo[userName].dateType = GUIexTimebasedCurve.DateType.Original;
			
			curveNotifyInfo[userName].Start(false, length);
			curveNotifyInfo[userName].GUIStep();
		}
	}
	
	/// /////////////////////////////////////////////////////////////
	public static void RemoveCurve( string userName)
	{
		// Removing a unit stops its updates without firing its end callback.
		if ( curveNotifyInfo.ContainsKey(userName))
			curveNotifyInfo.Remove(userName);
	}
	
	// 暂停一个允许的曲线
	public static void PauseCurve( string _name )
	{
		if( curveNotifyInfo.ContainsKey( _name ) )
		{
			curveNotifyInfo[_name].Pause();
		}
	}
	// 继续一个允许的曲线
	public static void ResumeCurve( string _name )
	{
		if( curveNotifyInfo.ContainsKey( _name ) )
		{
			curveNotifyInfo[_name].Resume();
		}
	}

	//////////////////////////////////////////////////////////////
	/// 内部实现的注册通知回调函数
	/// GUIexTimebasedCurve_event
	public delegate void GUIAnimationDelegate<T>( T value );
	/// EndAnimationDelegate_event
	public delegate void EndAnimationDelegate();
	/// <summary>
	/// Each start gives the key a fresh subscriber set: events from an earlier StartCurve on that
	/// key are dropped, even those of another value type.
	/// </summary>
	private static void RegistrationEndnotify(string userName, string curvesName, EndAnimationDelegate endnotify)
	{
		GUIexTimebasedCurve notifyinfo;
		if ( !curveNotifyInfo.TryGetValue( userName, out notifyinfo) ) 
		{
			notifyinfo = new GUIexTimebasedCurve();
			curveNotifyInfo[userName] = notifyinfo;
		}
		
		notifyinfo.RemoveEvent();
		notifyinfo.data = loadCurveInfo(curvesName);
		notifyinfo.endAnimationDelegate += endnotify;
		
	}
	/// UpdateCurveInfo_NativeFunction
	public static void UpdateCurveInfo()
	{
		if( curveNotifyInfo != null )
		{
			if (curveNotifyInfo.Count > 0)
			{
				// Keys are copied first because callbacks fired inside GUIStep may add or remove
				// entries, which would break enumerating the dictionary directly.
				string[] temp = new string[curveNotifyInfo.Count];
				curveNotifyInfo.Keys.CopyTo(temp,0);
				for( int i = 0; i < temp.Length; i++ )
				{
					GUIexTimebasedCurve entry;
					// Skips keys that a callback removed earlier in this pass.
					if( !curveNotifyInfo.TryGetValue( temp[i], out entry ) ) continue;
					entry.GUIStep();
					GUIexTimebasedCurve current;
					// Removes the key only if it still maps to the same unit, so a new unit that a
					// callback placed under that key during this step survives.
					if( entry.IsTimeUp() && curveNotifyInfo.TryGetValue( temp[i], out current ) && current == entry ) curveNotifyInfo.Remove( temp[i] );
				}
			}
		}
	}
	

	//////////////////////////////////////////////////////////////
	/// 曲线动画单元
	private class GUIexTimebasedCurve
	{		
		#region == fields ==
		/// <summary>
		/// Chooses which endpoints GUIStep interpolates and which event receives the value.
		/// </summary>
		public enum DateType{ Original, Float, Rect, Vector2, Color }
		
		// default exTimebasedCurveInfo, we need set "data" officer
		public exTimebasedCurveInfo data = null;

		public event GUIAnimationDelegate<float> 	 floatAnimationDelegate;
		public event GUIAnimationDelegate<Rect> 	 rectAnimationDelegate;
		public event GUIAnimationDelegate<Vector2> 	 vector2AnimationDelegate;
		public event GUIAnimationDelegate<Color> 	 colorAnimationDelegate;
		public event EndAnimationDelegate 			 endAnimationDelegate;
		// animation speed, use negative speed to inverse the animation
		public float speed = 1.0f;
		
		// current time for animation
		[System.NonSerialized]
		public float time = 0.0f;
		
		// internal states value, user ignore
		private exEase.easeCallback callback;
		/// <summary>
		/// Time.time at the previous Step, used to measure the elapsed time of each call.
		/// </summary>
		private float lastTime = 0.0f;
		private bool timeup = false;
		private bool started = false;
		/// <summary>
		/// Seconds for one full run, set by Start from its argument or the asset length.
		/// </summary>
		private float duration = 0f;
		private bool pause = false;
		//--------1---------	
		public float startfloat = 1.0f;
		public float endfloat;
		//--------2---------
		public Rect startRect = new Rect();
		public Rect endRect = new Rect(1,1,1,1);
		//--------3---------
		public Vector2 startVector = new Vector2(0.0f, 0.0f);
		public Vector2 endVector = new Vector2(1.0f, 1.0f);
		//--------4---------
		public Color startColor = new Color(0f,0f,0f,0f);
		public Color endColor = UnityEngine.Color.white;
		
		//--------- other ---------
		// 动画数据类型
		public DateType dateType = DateType.Original;

		
		#endregion

		#region == method ==

		/// Start -  starts the curve animation
		/// this function takes two arguments
		/// _rewind indiates that the curve should rewind on call to Start or not
		/// _duration sets the duration of the animation curve
		///					if not set, the duration will be determined by the curve data
			
		public void Start( bool _rewind = false, float _duration = -1f )
		{
			pause = false;
			// Example: a _duration of 0.5 gives 0.5 s, while -1 or 0 falls back to data.length.
			duration = _duration <= 0 ? data.length : _duration;
			
			// set easing callback to correct function
			callback = data.useEaseCurve ?  exEase.TypeToFunction( data.easeCurveType ) : data.animationCurve.Evaluate;
		
			lastTime = Time.time;
			// A unit that has already started keeps its time unless rewinding; a negative speed
			// starts at duration so time counts down.
			if( _rewind  || started == false )
			{	if( speed < 0 ) time = duration;
				else time = 0f;
			}
			
			timeup = false;
			started = true;
		}
		public void Inverse( bool _enable )
		{
			if( _enable )
				speed = Mathf.Abs( speed ) * -1f;
			else speed = Mathf.Abs( speed );
		}
		
		// returns true if animation curve has reached its end
		public bool IsTimeUp()
		{
			return timeup;
		}
		
		// Pause动画
		public void Pause()
		{
			pause = true;
		}
		
		// 继续动画
		public void Resume()
		{	
			pause = false;
		}
		
		public bool IsPlaying()
		{
			return started == true;
		}
		
		/// <summary>
		/// Returns the eased progress for the current time; with the asset's Default wrap mode it
		/// also ends the run once time passes an end.
		/// </summary>
		public float Step ()
		{
			bool inverse = speed < 0;
			
			// return early if the curve animation time has elapsed
			if( timeup == true )
			{
				// return correct value if inverse is true
				if( inverse ) return 0f;
				// After the end, the raw 1 or 0 is returned without going through the easing
				// callback.
				return 1f;
			}
			
			if( !started ) 
			{
				Debug.LogWarning( "the curve didn't started, please call curve.Start() first"  );
				if( inverse ) return 1f;
				return 0f;
			}
			
			float now = Time.time;
			float deltaTime = now - lastTime;
			lastTime = now;
			
			// lastTime is updated even while paused, so the paused interval is never added to time
			// after Resume.
			if( !pause )	// 暂停时不计算时间
				time += deltaTime * speed;
			
			float curtime = data.WrapSeconds(time, duration, data.wrapMode);
			
			// force animation to start at 0 seconds after rewind
			if( data.wrapMode == WrapMode.Default )
			{
				// Only the Default wrap mode ends a run; under other modes the unit keeps stepping
				// until removed. Forward runs end at time >= duration and reversed runs at time <=
				// 0, where time is clamped and the eased end value returned.
				if( ( inverse == false && time >= duration )
				   || ( inverse == true  && time <= 0f ) )
				{
					timeup = true;
					started = false;
					if( inverse ){
						time = 0;
						return callback( 0 );
					}else{
						time = duration;
						return callback( 1f );
					}
				}
			}
			// normalize our progress scalar to 0...1
			// to use with Lerp and Slerp
			float scale = Mathf.Clamp( curtime / duration, 0f, 1f );
			return callback( scale );
		}
		
		public void GUIStep()
		{
			// Calls after the end or before Start report nothing, so the end callback fires only
			// once per run.
			if (timeup || started == false) 
				return;
			float lerp = Step();

			switch ( dateType )
			{
			case DateType.Original:
				if ( floatAnimationDelegate != null ) floatAnimationDelegate(lerp);
				break;
				
			case DateType.Float:
				// Example: startfloat 10, endfloat 20 and lerp 0.25 give 12.5.
				if ( floatAnimationDelegate != null ) floatAnimationDelegate(Mathf.Lerp(startfloat, endfloat, lerp));
				break;
				
			case DateType.Rect:
				if ( rectAnimationDelegate != null ) rectAnimationDelegate(exEase.Lerp(startRect, endRect, lerp));
				break;
				
			case DateType.Vector2:
				if ( vector2AnimationDelegate != null ) vector2AnimationDelegate(Vector2.Lerp(startVector, endVector, lerp));
				break;
				
			case DateType.Color:
				if ( colorAnimationDelegate != null ) colorAnimationDelegate(Color.Lerp(startColor, endColor, lerp));
				break;
				
			default:
				break;
				
			}
			
			// Step clears started on the step that reaches the end, so the end callback fires
			// right after that final value is reported.
			if (started == false && endAnimationDelegate != null) endAnimationDelegate();

		}
		
		/// <summary>
		/// Clears every subscriber, the end callback included, so a reused unit reports only to its
		/// newest caller.
		/// </summary>
		public void RemoveEvent()
		{
			floatAnimationDelegate = null;
			rectAnimationDelegate = null;
			vector2AnimationDelegate = null;
			colorAnimationDelegate = null;
			endAnimationDelegate = null;
		}
		
		
		#endregion
	}
	#endregion

}

#endregion
