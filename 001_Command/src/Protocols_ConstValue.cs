/*
 * Unit animation state data: StateInfo bundles an animation name, state and StateName with a bool
 * predicate for the transition, and StateChangeHandle picks an immediate or a waiting change.
 */
using System;

public struct StateInfo
{
    public string animName;
    public fsm.AnimState animState;
    public StateName stateName;
    public System.Func<bool> animTransitonFunc;
};

public enum StateName
{
    idle = 0,
    rest = 1,
    run = 2,
    attack = 3,
    critical = 4,
    injury = 5,
    castSkill = 6,
    death = 7,
    victory = 8,
    knockBack = 9,
    knockDown = 10,
    skillOnePre = 11,
    skillTwoPre = 12,
    castSkillOne = 13,
    castSkillTwo = 14,
    none = 15,
}

public enum StateChangeHandle
{
    none = 0,
    immdediate = 1,
    wait = 2,
}
