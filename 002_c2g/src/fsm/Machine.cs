namespace fsm
{
	/// <summary>
	/// Runs one state at a time. Each Tick finishes a running transition, or starts the first
	/// transition of the current state whose check passes, then calls the current state's action.
	/// </summary>
	[System.Serializable]
	public class Machine : State
	{
		public State initState;

		State curState;
		Transition curTransition;

		public Machine(string _name = "", State _parent = null)
			: base(_name, _parent)
		{
		}

		public State currentState
		{
			get { return curState; }
		}

		public bool isRunning
		{
			get { return curState != null; }
		}

		/// <summary>
		/// Enters initState; a machine that is already running is left as it is.
		/// </summary>
		public void Start()
		{
			if (curState != null || initState == null) return;
			curTransition = null;
			curState = initState;
			if (curState.onEnter != null) curState.onEnter(null, curState);
		}

		public void Stop()
		{
			if (curState == null) return;
			State last = curState;
			curState = null;
			curTransition = null;
			if (last.onExit != null) last.onExit(last, null);
		}

		public void Restart()
		{
			Stop();
			Start();
		}

		/// <summary>
		/// Leaves the current state for _to at once, without checking any transition.
		/// </summary>
		public void ChangeState(State _to)
		{
			if (curState == null || _to == null) return;
			curTransition = null;
			Switch(curState, _to);
		}

		public void Tick()
		{
			if (curState == null) return;

			if (curTransition != null)
			{
				if (!curTransition.onTransition()) return;
				Finish(curTransition);
			}
			else
			{
				for (int i = 0; i < curState.transitionList.Count; i++)
				{
					Transition t = curState.transitionList[i];
					if (!t.onCheck()) continue;
					if (t.onStart != null) t.onStart();
					curTransition = t;
					if (t.onTransition()) Finish(t);
					break;
				}
			}

			if (curState != null && curTransition == null && curState.onAction != null)
				curState.onAction(curState);
		}

		void Finish(Transition _t)
		{
			curTransition = null;
			Switch(_t.source, _t.target);
			if (_t.onEnd != null) _t.onEnd();
		}

		void Switch(State _from, State _to)
		{
			if (_from.onExit != null) _from.onExit(_from, _to);
			curState = _to;
			if (_to.onEnter != null) _to.onEnter(_from, _to);
		}
	}
}
