using System.Collections.Generic;

namespace fsm
{
	/// <summary>
	/// A node of a state machine: its outgoing transitions and the enter, exit and per-tick
	/// callbacks that the owning Machine calls.
	/// </summary>
	[System.Serializable]
	public class State
	{
		public string name;
		public State parent;
		public List<Transition> transitionList = new List<Transition>();

		// callbacks
		public System.Action<State, State> onEnter;
		public System.Action<State, State> onExit;
		public System.Action<State> onAction;

		public State(string _name, State _parent = null)
		{
			name = _name;
			parent = _parent;
		}

		/// <summary>
		/// The nearest Machine among the parents, or null for a state that has none.
		/// </summary>
		public Machine machine
		{
			get
			{
				for (State s = parent; s != null; s = s.parent)
				{
					Machine m = s as Machine;
					if (m != null) return m;
				}
				return null;
			}
		}
	}
}
