/*
 * Bundles an animation name, state, state name and transition predicate.
 */
using System;

public struct StateInfo
{
    public string animName;
    public fsm.AnimState animState;
    public StateName stateName;
    public Func<bool> animTransitonFunc;
}
