/*
 * Player animation state machine that adds a victory state named Victory_1, reachable from idle
 * and set to loop when the clip exists. The transition is added before the base transitions and
 * fires once Victory sets its trigger.
 */
using UnityEngine;

public class PlayerAnimFSM : ActorAnimFSM {
	
	fsm.AnimState victory;
	fsm.AnimTransition toVictory;
	
	string victoryName = "Victory_1";
	
	public PlayerAnimFSM(Animation _animation) : base(_animation)
	{
		if(animation[victoryName] != null)
		{
			animation[victoryName].wrapMode = WrapMode.Loop;
		}
	}
	
	protected override void InitStateMachine()
	{
		base.InitStateMachine();
		
        victory = new fsm.AnimState(victoryName, animation, stateMachine);
	}
	
	protected override void InitTransiTion()
	{
		toVictory = idle.to(victory,ANIM_CHANGE_DURATION);
		
		AddStateInfo(victoryName,StateName.victory,victory,delegate(){
			return toVictory.trigger;
		});
		base.InitTransiTion();
	}
	
	public void Victory()
	{
		toVictory.trigger = true;
	}
}
