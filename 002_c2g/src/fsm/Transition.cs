using UnityEngine;

namespace fsm
{
	[System.Serializable]
	public class Transition 
	{
		public State source;
		public State target; // we need access to our target state to setup our transitions
		
		public Machine machine {
			get {
				return source != null ? source.machine : null;
			}
		}

		// callbacks
		public System.Func< bool > 	onCheck = ()=>{ return false; };
		public System.Func< bool > 	onTransition = ()=>{ return true; };
		public System.Action 		onStart;
		public System.Action 		onEnd;
	}
	
	// Default transition - works after timer expires
	[System.Serializable]
	public class TimerTransition : Transition
	{
		public TimerTransition()
		{
			// Each start resets the timer to zero.
			onStart += ()=>{ timer = 0f; };
			// Replaces the default; passes once summed frame time reaches duration, e.g. duration
			// 1 at 0.3 s frames passes on the fourth call, ticking 1.2.
			onTransition = ()=>{ 
				timer += Time.deltaTime;
				if( onTick != null ) onTick( timer/duration );
				
				if( timer >= duration ) return true;
				return false;
			};
		}
		
		// tick callback
		public System.Action< float >	onTick;
		
		// tick timer
		float timer = 0f;
		
		// our duration before transition starts
		public float duration = 1f;
	}
}
