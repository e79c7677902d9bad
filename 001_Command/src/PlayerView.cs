/*
 * Actor view for players. It builds a PlayerAnimFSM, passes a victory request to its Victory
 * trigger after the base playback, and removes the CharGen_1 clip when it is present.
 */
using UnityEngine;

public class PlayerView : ActorView
{
    public PlayerView(GameObject _gameObject, BaseObject _baseObject)
        : base(_gameObject, _baseObject)
	{
		
	}
	
	protected override void InitAnimFsm()
	{
        animFsm = new PlayerAnimFSM(animation);
	}
	
	public override void PlayAnim(StateName _state)
	{
		base.PlayAnim(_state);
		if(_state == StateName.victory)
		{
			((PlayerAnimFSM)(animFsm)).Victory();
		}
	}
	
	protected override void RemoveUnuseAnim()
	{
		AnimationClip _resetClip = animation.GetClip("CharGen_1");
		if(_resetClip != null)
		{
			animation.RemoveClip(_resetClip);	
		}
	}
}
