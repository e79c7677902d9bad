namespace fsm
{
	/// <summary>
	/// Cross-fades into the target clip over duration. It is taken when trigger is set, which the
	/// start clears, or when the check given to when passes.
	/// </summary>
	[System.Serializable]
	public class AnimTransition : Transition
	{
		public bool trigger = false;
		public float duration;

		System.Func<bool> onDoCheck;

		public AnimTransition(AnimState _source, AnimState _target, float _duration)
		{
			source = _source;
			target = _target;
			duration = _duration;
			onCheck = () => trigger || (onDoCheck != null && onDoCheck());
			onStart = () =>
			{
				trigger = false;
				AnimState to = (AnimState)target;
				if (!to.HasClip()) return;
				// Rewinds the clip, so entering a state again plays it from its start.
				to.animation[to.name].time = 0f;
				if (duration > 0f)
					to.animation.CrossFade(to.name, duration);
				else
					to.animation.Play(to.name);
			};
		}

		public AnimTransition when(System.Func<bool> _onCheck)
		{
			onDoCheck = _onCheck;
			return this;
		}
	}
}
