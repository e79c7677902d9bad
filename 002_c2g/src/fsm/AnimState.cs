using UnityEngine;

namespace fsm
{
	/// <summary>
	/// A state that plays the animation clip of its name; looping clips keep playing until a
	/// transition leaves the state.
	/// </summary>
	[System.Serializable]
	public class AnimState : State
	{
		public Animation animation;

		public AnimState(string _name, Animation _animation, State _parent = null)
			: base(_name, _parent)
		{
			animation = _animation;
		}

		public bool HasClip()
		{
			return animation != null && animation[name] != null;
		}

		/// <summary>
		/// True while the clip plays; a missing clip counts as finished.
		/// </summary>
		public bool IsPlaying()
		{
			return HasClip() && animation.IsPlaying(name);
		}

		public AnimTransition to(AnimState _target, float _duration)
		{
			AnimTransition transition = new AnimTransition(this, _target, _duration);
			transitionList.Add(transition);
			return transition;
		}
	}
}
