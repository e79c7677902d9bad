using UnityEngine;

/// <summary>
/// A component that owns one state machine; subclasses build their states in Init and tick the
/// machine themselves.
/// </summary>
public class FSMBase : MonoBehaviour
{
    protected fsm.Machine stateMachine;

    public virtual void Init()
    {
        stateMachine = new fsm.Machine(GetType().Name);
    }

    public void RestartFSM()
    {
        stateMachine.Restart();
    }

    public void StopFSM()
    {
        stateMachine.Stop();
    }
}
