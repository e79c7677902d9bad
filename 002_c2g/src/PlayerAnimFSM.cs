/*
 * Adds a looping victory state to the actor animation state machine, entered from idle once
 * Victory sets the transition trigger.
 */
using fsm;
using UnityEngine;

public class PlayerAnimFSM : ActorAnimFSM
{
    //胜利待机
    AnimState victory;

    AnimTransition toVictory;

    string victoryName = "Victory_1";

    public PlayerAnimFSM(Animation _animation)
        : base(_animation)
    {
        // Loop mode is set only when the clip exists on the Animation component.
        if (animation[victoryName] != null)
        {
            animation[victoryName].wrapMode = WrapMode.Loop;
        }
    }

    protected override void InitStateMachine()
    {
        base.InitStateMachine();
        victory = new AnimState(victoryName, animation, stateMachine);
    }

    protected override void InitTransiTion()
    {
        toVictory = idle.to(victory, ANIM_CHANGE_DURATION);
        // Registers the victory state with a condition that reads the trigger flag.
        AddStateInfo(victoryName, StateName.victory, victory, delegate() { return toVictory.trigger; });
        base.InitTransiTion();
    }

    public void Victory()
    {
        toVictory.trigger = true;
    }
}
