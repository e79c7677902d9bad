/*
 * InitStateMachine creates the states, and InitTransiTion links each one to idle in both
 * directions. PlayAnim only marks a state's entry from idle as pending, so the state actually
 * changes on a later Tick, when the machine checks its transitions. StopAnim and a pending request
 * for another state make CanLeave let the current state go. ToIdle skips the machine's conditions
 * and changes state at once. stateInfoList maps each StateName to its state, and every lookup by
 * name goes through it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animation state machine of one actor. Idle is the hub: every other state is entered from idle
/// when its trigger is set by PlayAnim, and goes back to idle when its clip has ended, when it is
/// stopped, or when another state is asked for. Run, death and knock-down hold until stopped.
/// </summary>
public class ActorAnimFSM
{
    /// <summary>
    /// This cross-fade time is used for every transition into and out of idle, and also for
    /// ToIdle's CrossFade.
    /// </summary>
    protected const float ANIM_CHANGE_DURATION = 0.1f;

    protected Animation animation;
    protected fsm.Machine stateMachine;

    protected fsm.AnimState idle;
    protected fsm.AnimState run;
    protected fsm.AnimState attack;
    protected fsm.AnimState specAttack;
    protected fsm.AnimState threeAttack;
    protected fsm.AnimState critical;
    protected fsm.AnimState injury;
    protected fsm.AnimState castSkill;
    protected fsm.AnimState castSkillOne;
    protected fsm.AnimState castSkillTwo;
    protected fsm.AnimState skillOnePre;
    protected fsm.AnimState skillTwoPre;
    protected fsm.AnimState death;
    protected fsm.AnimState knockDown;

    /// <summary>
    /// States registered with StateName.none (specAttack, threeAttack) have no entry here.
    /// PlayAnim, StopAnim and IsInState cannot reach them; only PlaySpecAtk and PlayThreeAtk can.
    /// </summary>
    protected Dictionary<StateName, StateInfo> stateInfoList = new Dictionary<StateName, StateInfo>();

    // The transition out of idle into each state, and the states asked to go back to idle.
    Dictionary<fsm.AnimState, fsm.AnimTransition> enterList = new Dictionary<fsm.AnimState, fsm.AnimTransition>();
    /// <summary>
    /// CanLeave checks this set first. A state is taken out of it when its way back to idle starts,
    /// so an old stop request does not linger.
    /// </summary>
    HashSet<fsm.AnimState> stopList = new HashSet<fsm.AnimState>();

    /// <summary>
    /// The order matters: InitTransiTion uses the state fields that InitStateMachine sets, and
    /// initState has to be set before Start.
    /// </summary>
    public ActorAnimFSM(Animation _animation)
    {
        animation = _animation;
        stateMachine = new fsm.Machine("ActorAnim");
        InitStateMachine();
        InitTransiTion();
        SetWrapMode(idle, WrapMode.Loop);
        SetWrapMode(run, WrapMode.Loop);
        stateMachine.initState = idle;
        stateMachine.Start();
        // Idle's clip is played here directly so the actor shows it from the start; nothing plays
        // when idle has no clip.
        if (idle.HasClip())
        {
            animation.Play(idle.name);
        }
    }

    /// <summary>
    /// Each state's name is also its clip name, which IsLoop, SetWrapMode and PlayState look up in
    /// animation.
    /// </summary>
    protected virtual void InitStateMachine()
    {
        idle = new fsm.AnimState("Idle_1", animation, stateMachine);
        run = new fsm.AnimState("Run_1", animation, stateMachine);
        attack = new fsm.AnimState("Attack_1", animation, stateMachine);
        specAttack = new fsm.AnimState("Attack_2", animation, stateMachine);
        threeAttack = new fsm.AnimState("Attack_3", animation, stateMachine);
        critical = new fsm.AnimState("Critical_1", animation, stateMachine);
        injury = new fsm.AnimState("Hit_1", animation, stateMachine);
        castSkill = new fsm.AnimState("Skill_1", animation, stateMachine);
        castSkillOne = new fsm.AnimState("Skill_2_F", animation, stateMachine);
        castSkillTwo = new fsm.AnimState("Skill_3_F", animation, stateMachine);
        skillOnePre = new fsm.AnimState("Skill_2_Pre", animation, stateMachine);
        skillTwoPre = new fsm.AnimState("Skill_3_Pre", animation, stateMachine);
        death = new fsm.AnimState("Death_1", animation, stateMachine);
        knockDown = new fsm.AnimState("KnockDown_1", animation, stateMachine);
    }

    /// <summary>
    /// Subclasses add their own states from idle first and then call this, so that their states
    /// also get the way back to idle.
    /// </summary>
    protected virtual void InitTransiTion()
    {
        AddEnter(run, StateName.run);
        AddEnter(attack, StateName.attack);
        // StateName.none still adds the entry from idle but keeps the state out of stateInfoList.
        AddEnter(specAttack, StateName.none);
        AddEnter(threeAttack, StateName.none);
        AddEnter(critical, StateName.critical);
        AddEnter(injury, StateName.injury);
        AddEnter(castSkill, StateName.castSkill);
        AddEnter(castSkillOne, StateName.castSkillOne);
        AddEnter(castSkillTwo, StateName.castSkillTwo);
        AddEnter(skillOnePre, StateName.skillOnePre);
        AddEnter(skillTwoPre, StateName.skillTwoPre);
        AddEnter(death, StateName.death);
        AddEnter(knockDown, StateName.knockDown);
        // Idle has no entry trigger, so its StateInfo has no function.
        AddStateInfo(idle.name, StateName.idle, idle, null);

        // This goes through every transition out of idle, including those a subclass added before
        // calling this method. Transitions that are not AnimTransition are skipped.
        foreach (fsm.Transition transition in idle.transitionList)
        {
            fsm.AnimTransition enter = transition as fsm.AnimTransition;
            if (enter == null)
            {
                continue;
            }
            fsm.AnimState state = (fsm.AnimState)enter.target;
            enterList[state] = enter;
            // state is declared inside the loop, so each back condition tests its own state.
            fsm.AnimTransition back = state.to(idle, ANIM_CHANGE_DURATION).when(delegate() { return CanLeave(state); });
            back.onStart += delegate() { stopList.Remove(state); };
        }
    }

    /// <summary>
    /// The delegate captures enter, so the StateInfo function reports whether this state is
    /// pending.
    /// </summary>
    void AddEnter(fsm.AnimState _state, StateName _stateName)
    {
        fsm.AnimTransition enter = idle.to(_state, ANIM_CHANGE_DURATION);
        if (_stateName != StateName.none)
        {
            AddStateInfo(_state.name, _stateName, _state, delegate() { return enter.trigger; });
        }
    }

    /// <summary>
    /// A second call with the same StateName replaces the earlier entry.
    /// </summary>
    protected void AddStateInfo(string _animName, StateName _stateName, fsm.AnimState _state, System.Func<bool> _func)
    {
        StateInfo info = new StateInfo();
        info.animName = _animName;
        info.stateName = _stateName;
        info.animState = _state;
        info.animTransitonFunc = _func;
        stateInfoList[_stateName] = info;
    }

    /// <summary>
    /// The checks run in order: a stop request, then death, then any pending state, then holding
    /// states, then whether the clip has ended. For example, while attack plays and injury is
    /// pending, attack leaves at once, and injury can then be entered from idle.
    /// </summary>
    bool CanLeave(fsm.AnimState _state)
    {
        if (stopList.Contains(_state))
        {
            return true;
        }
        // A dead actor only leaves death when it is stopped, that is when it is revived.
        if (_state == death)
        {
            return false;
        }
        // A pending trigger for this same state does not count as a reason to leave.
        foreach (fsm.AnimTransition enter in enterList.Values)
        {
            if (enter.trigger && enter.target != _state)
            {
                return true;
            }
        }
        // A looping clip never ends, so these states wait for a stop or for another pending state.
        if (_state == run || _state == knockDown || IsLoop(_state))
        {
            return false;
        }
        return !_state.IsPlaying();
    }

    bool IsLoop(fsm.AnimState _state)
    {
        return _state.HasClip() && animation[_state.name].wrapMode == WrapMode.Loop;
    }

    void SetWrapMode(fsm.AnimState _state, WrapMode _mode)
    {
        if (_state.HasClip())
        {
            animation[_state.name].wrapMode = _mode;
        }
    }

    /// <summary>
    /// An unknown name gives null, which PlayState, StopAnim and IsInState treat as nothing to do.
    /// </summary>
    fsm.AnimState GetState(StateName _stateName)
    {
        StateInfo info;
        if (!stateInfoList.TryGetValue(_stateName, out info))
        {
            return null;
        }
        return info.animState;
    }

    public void Tick()
    {
        stateMachine.Tick();
    }

    public void PlayAnim(StateName _stateName)
    {
        PlayState(GetState(_stateName));
    }

    public void PlaySpecAtk()
    {
        PlayState(specAttack);
    }

    public void PlayThreeAtk()
    {
        PlayState(threeAttack);
    }

    /// <summary>
    /// Idle is handled at once, and asking for the current state restarts its clip. Any other known
    /// state is only marked pending, and a state missing from enterList is ignored.
    /// </summary>
    void PlayState(fsm.AnimState _state)
    {
        if (_state == null)
        {
            return;
        }
        if (_state == idle)
        {
            ToIdle();
            return;
        }
        fsm.AnimState cur = stateMachine.currentState as fsm.AnimState;
        if (cur == _state)
        {
            // The same state again plays its clip again from the start.
            stopList.Remove(_state);
            if (_state.HasClip())
            {
                animation[_state.name].time = 0f;
                animation.Play(_state.name);
            }
            return;
        }
        fsm.AnimTransition enter;
        if (enterList.TryGetValue(_state, out enter))
        {
            enter.trigger = true;
        }
    }

    /// <summary>
    /// This clears the pending entry. If the state is the current one, it is marked so that
    /// CanLeave lets it go on the next Tick.
    /// </summary>
    public void StopAnim(StateName _stateName)
    {
        fsm.AnimState state = GetState(_stateName);
        if (state == null)
        {
            return;
        }
        fsm.AnimTransition enter;
        if (enterList.TryGetValue(state, out enter))
        {
            enter.trigger = false;
        }
        if (stateMachine.currentState == state)
        {
            stopList.Add(state);
        }
    }

    /// <summary>
    /// Drops every pending state and goes back to idle at once.
    /// </summary>
    public void ToIdle()
    {
        // Triggers are cleared before changing state, so idle does not re-enter a dropped state
        // straight away.
        foreach (fsm.AnimTransition enter in enterList.Values)
        {
            enter.trigger = false;
        }
        stopList.Clear();
        if (stateMachine.currentState != idle)
        {
            stateMachine.ChangeState(idle);
            if (idle.HasClip())
            {
                animation.CrossFade(idle.name, ANIM_CHANGE_DURATION);
            }
        }
    }

    public bool IsInState(StateName _stateName)
    {
        fsm.State state = GetState(_stateName);
        return state != null && stateMachine.currentState == state;
    }

    public void ChangeAnimationSpeed(float _speed)
    {
        if (animation == null)
        {
            return;
        }
        // The speed covers every state with an entry from idle, subclass states included, plus
        // idle itself.
        List<fsm.AnimState> states = new List<fsm.AnimState>(enterList.Keys);
        states.Add(idle);
        foreach (fsm.AnimState state in states)
        {
            if (state.HasClip())
            {
                animation[state.name].speed = _speed;
            }
        }
    }
}
