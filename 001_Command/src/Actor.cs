/*
 * Connects an actor's animation, movement and bullet-time events to the Req and Send message
 * channels, and drives its actorView for animation, navigation and attack speed. The one-shot
 * delegates effectPlayAction and forceStopEvent each run once and are then cleared, and
 * bullet-time start and end are a pair of calls that switch the same settings on and back off.
 */
using System;
using UnityEngine;

public class Actor : BaseObject
{
    protected int lv;
    [NonSerialized]
    public float atkSpeedRate = 1f;
    public float SpeedUpRate = 1f;
    protected bool isAlive = true;
    GameObject warningRange;
    #region Anim Event
    public void OnAnimStart()
    {
        if (effectPlayAction != null)
        {
            effectPlayAction();
            // Clearing the action after it runs keeps a later animation start from replaying the
            // same effect.
            effectPlayAction = null;
        }
    }

    public void OnCast()
    {
        Req.SendMsg(ReqType.NotifyCastSkillSuccess, this.sid);
    }

    public void OnAnimEnd()
    {
        // A dead actor only asks for its own destruction, so the cast-end notification and
        // AnimEndHandle are skipped.
        if (isDead)
        {
            Send.SendMsg(SendType.DestroyActor, this.sid);
            return;
        }
        Req.SendMsg(ReqType.NotifyCastSkillEnd, this.sid);

        AnimEndHandle();
    }

    protected virtual void AnimEndHandle()
    {

    }
    #endregion

    /// <summary>
    /// Each step here is undone by OnBulletTimeEnd: the effect camera, the layer, the health bars
    /// and the dungeon pause.
    /// </summary>
    public void OnBulletTimeStart(float _timer)
    {
        ((DungeonStage)StageMgr.Instance.inst).GetEffectCamera().SetActive(true);

        NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("CameraEffect"));
        Send.SendMsg(SendType.BulletTimeStart, this.sid, _timer);

        HeadUpBloodMgr.ToggleBloodDisplay(false);
        DungeonMgr.Instance.CurDungeon.Pause();
    }

    public void OnBulletTimeEnd()
    {
        ((DungeonStage)StageMgr.Instance.inst).GetEffectCamera().SetActive(false);

        NGUITools.SetLayer(this.gameObject, Layer.TeamMember);
        Send.SendMsg(SendType.BulletTimeEnd);

        HeadUpBloodMgr.ToggleBloodDisplay(true);
        DungeonMgr.Instance.CurDungeon.ReStart();
    }

    public void SetAtkAnimSpeed(float value)
    {
        // The value is a bonus on top of normal speed: 0.25 stores atkSpeedRate 1.25 and plays
        // Attack_1 and Attack_2 at 1.25x. Clips the animation lacks are skipped, but the rate is
        // still stored.
        atkSpeedRate = 1f + value;

        if (actorView.GetAnimation()["Attack_1"] != null)
        {
            Unity.ChangeAnimationSpeed(actorView.GetAnimation(), "Attack_1", 1f + value);
        }

        if (actorView.GetAnimation()["Attack_2"] != null)
        {
            Unity.ChangeAnimationSpeed(actorView.GetAnimation(), "Attack_2", 1f + value);
        }
    }

    public void SetWarningRange(float range)
    {
        warningRange = ActorProjectorMgr.SetWarningRange(this.gameObject, range);
    }

    public void HideWarningRange()
    {
        if (warningRange != null)
        {
            ActorProjectorMgr.HideWarningRange(warningRange);
            warningRange = null;
        }
    }

    #region Server Callback
    public override void OnMoveEnd()
    {
        base.OnMoveEnd();
        // forceStopEvent runs on the first move end after it is set and is then cleared.
        if (forceStopEvent != null)
        {
            forceStopEvent();
            forceStopEvent = null;
        }

        actorView.GetNavMeshAgent().ResetPath();
        actorView.StopAnim(StateName.run);
        Req.SendMsg(ReqType.NotifyStop,  this.sid);
    }
    #endregion

    #region Client Interface
    public void PlayMoveTo(Vector3 pos, float stopDis, int trackSid, bool _changePositionByStandId)
    {
        actorView.PlayAnim(StateName.run);
        actorView.MoveTo(pos, stopDis, trackSid, _changePositionByStandId);
        inMove = true;
        actorView.GetNavMeshAgent().updateRotation = true;

        ShowRunEffect();
    }

    public void PlayStopMove()
    {
        actorView.GetNavMeshAgent().updateRotation = false;
        // The agent is stopped by routing it to its own position with a tiny stop distance; inMove
        // is left unchanged here.
        actorView.MoveTo(transform.position, 0.01f, 0, false);
    }

    public void PlayAnim(StateName state)
    {
        actorView.PlayAnim(state);
    }

    public void PlaySpecAtk()
    {
        actorView.PlaySpecAtk();
    }

    public void PlayAttackThree()
    {
        actorView.PlayThreeAtk();
    }
    #endregion
}
