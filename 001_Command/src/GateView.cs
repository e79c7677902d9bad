/*
 * Actor view whose animation state machine is left null, so gates get no animation FSM.
 */
using UnityEngine;

public class GateView : ActorView 
{
	public GateView(GameObject _gameObject,BaseObject _baseObject) : base(_gameObject,_baseObject)
	{
		
	}
	
	protected override void InitAnimFsm()
	{
		base.animFsm = null;
	}
}
