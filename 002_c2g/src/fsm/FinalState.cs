/*
 * A state that, on construction, subscribes an empty handler to its own onEnter event.
 */
using UnityEngine;

namespace fsm
{
	[System.Serializable]
	public class FinalState : State
	{
		public FinalState( string _name, State _parent = null)
		:base( _name, _parent ) 
		{
			this.onEnter += OnFinished;
		}
		
		void OnFinished( State _from, State _to )
		{
		}
	}
}
