/*
 * A transition whose check passes once after its public trigger flag is set, consuming the flag,
 * or else whenever an optional predicate supplied through when() returns true.
 */
using System;

public class CardAwakeEffectTransition : fsm.Transition
{
    public bool trigger = false;

    private System.Func<bool> onDoCheck;

    public CardAwakeEffectTransition()
    {
        base.onCheck = new System.Func<bool>(OnCheck);
    }

    /// <summary>
    /// Returns this for chaining; passing null clears the predicate, so only the trigger can fire
    /// the transition.
    /// </summary>
    public CardAwakeEffectTransition when(Func<bool> _onCheck = null)
    {
        onDoCheck = _onCheck;
        return this;
    }

    bool OnCheck()
    {
        if (trigger)//外部触发
        {
            // Resetting the flag here makes one trigger fire the transition only once.
            trigger = false;
            return true;
        }

        if (onDoCheck != null)
        {
            return onDoCheck();
        }
        return false;
    }
}
