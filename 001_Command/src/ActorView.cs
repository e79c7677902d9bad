using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a fighter looks like on the field: its animation state machine, its NavMeshAgent moves,
/// its life bar and head buffs. BaseObject ticks it every frame.
/// </summary>
public class ActorView
{
    protected GameObject gameObject;
    protected BaseObject baseObject;
    protected Animation animation;
    protected ActorAnimFSM animFsm;
    protected NavMeshAgent navMeshAgent;

    public string actorName = string.Empty;
    public LifeBar lifeBar;
    public GameObject groupRing;
    public GameObject runDust;
    public GameObject headBuffGo;

    // Keys of the buff effects shown over the head.
    List<string> headBuffList = new List<string>();

    // Current move: the point, the distance to stop short of it, and the fighter it follows.
    bool inMove;
    Vector3 moveDest;
    float moveStopDis;
    int moveTrackSid;

    public ActorView(GameObject _gameObject, BaseObject _baseObject)
    {
        gameObject = _gameObject;
        baseObject = _baseObject;
        animation = gameObject.GetComponentInChildren<Animation>();
        if (animation == null)
        {
            animation = gameObject.AddComponent<Animation>();
        }
        navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        if (navMeshAgent == null)
        {
            navMeshAgent = gameObject.AddComponent<NavMeshAgent>();
        }
        RemoveUnuseAnim();
        InitAnimFsm();
    }

    protected virtual void InitAnimFsm()
    {
        animFsm = new ActorAnimFSM(animation);
    }

    protected virtual void RemoveUnuseAnim()
    {
    }

    public void Init(string _name)
    {
        actorName = _name;
        lifeBar = LifeBarMgr.ShowActorLifeBar(baseObject);
        if (lifeBar != null)
        {
            lifeBar.ShowLifeBar(false);
        }
    }

    public void OnDestroy()
    {
        if (lifeBar != null)
        {
            lifeBar.Recycle();
            lifeBar = null;
        }
        HideAllHeadBuff();
    }

    public void Tick()
    {
        if (animFsm != null)
        {
            animFsm.Tick();
        }
        TickMove();
    }

    #region 动画
    public Animation GetAnimation()
    {
        return animation;
    }

    public ActorAnimFSM GetAnim()
    {
        return animFsm;
    }

    public virtual void PlayAnim(StateName _state)
    {
        if (animFsm != null)
        {
            animFsm.PlayAnim(_state);
        }
    }

    public void StopAnim(StateName _state)
    {
        if (animFsm != null)
        {
            animFsm.StopAnim(_state);
        }
    }

    public void PlaySpecAtk()
    {
        if (animFsm != null)
        {
            animFsm.PlaySpecAtk();
        }
    }

    public void PlayThreeAtk()
    {
        if (animFsm != null)
        {
            animFsm.PlayThreeAtk();
        }
    }

    public void CastToIdle()
    {
        if (animFsm != null)
        {
            animFsm.ToIdle();
        }
    }

    public bool GetIsInIdle()
    {
        return animFsm == null || animFsm.IsInState(StateName.idle);
    }

    public bool GetIsInInjury()
    {
        return animFsm != null && animFsm.IsInState(StateName.injury);
    }
    #endregion

    #region 移动
    public NavMeshAgent GetNavMeshAgent()
    {
        return navMeshAgent;
    }

    /// <summary>
    /// Speeds are kept in hundredths of a unit per second, as the card table gives them.
    /// </summary>
    public void SetSpeed(int _speed)
    {
        navMeshAgent.speed = _speed / 100f;
    }

    /// <summary>
    /// The run clip plays faster by the same rate as the move.
    /// </summary>
    public void SetSpeedUp(float _rate)
    {
        if (animation != null && animation["Run_1"] != null)
        {
            animation["Run_1"].speed = _rate;
        }
    }

    /// <summary>
    /// Walks to _pos, or keeps following the fighter _trackSid, until it is _stopDis away; then
    /// the actor gets OnMoveEnd. A move to the actor's own place ends on the next frame.
    /// </summary>
    public void MoveTo(Vector3 _pos, float _stopDis, int _trackSid, bool _changePositionByStandId)
    {
        moveDest = _pos;
        moveStopDis = _stopDis;
        moveTrackSid = _trackSid;
        inMove = true;
        navMeshAgent.stoppingDistance = _stopDis;
        navMeshAgent.SetDestination(_pos);
    }

    void TickMove()
    {
        if (!inMove)
        {
            return;
        }
        if (moveTrackSid != 0)
        {
            BaseObject target = Singleton<ObjectViewMgr>.Instance.GetObject(moveTrackSid);
            if (target != null && target.position != moveDest)
            {
                moveDest = target.position;
                navMeshAgent.SetDestination(moveDest);
            }
        }
        Vector3 pos = gameObject.transform.position;
        if (Vector3.Distance(Unity.SetY(pos, 0), Unity.SetY(moveDest, 0)) > moveStopDis)
        {
            return;
        }
        inMove = false;
        navMeshAgent.ResetPath();
        baseObject.OnMoveEnd();
    }

    public void SetNextPosition(Vector3 _pos)
    {
        gameObject.transform.position = _pos;
    }

    public ActorView SetPosX(float _x)
    {
        gameObject.transform.position = Unity.SetX(gameObject.transform.position, _x);
        return this;
    }

    public ActorView SetPosZ(float _z)
    {
        Vector3 pos = gameObject.transform.position;
        gameObject.transform.position = new Vector3(pos.x, pos.y, _z);
        return this;
    }

    public void FaceTo(Quaternion _rotation)
    {
        gameObject.transform.rotation = _rotation;
    }

    /// <summary>
    /// Turns on the ground plane toward _target; a target on the same spot leaves the facing.
    /// </summary>
    public void FaceTo(Transform _target, bool _immediately)
    {
        Vector3 dir = Unity.SetY(_target.position - gameObject.transform.position, 0);
        if (dir == Vector3.zero)
        {
            return;
        }
        FaceTo(Quaternion.LookRotation(dir));
    }

    public float GetRadius()
    {
        return navMeshAgent.radius;
    }

    public float GetHeight()
    {
        return navMeshAgent.height;
    }
    #endregion

    #region 血条和头顶
    public void SetHeadUpHeight()
    {
        if (lifeBar != null)
        {
            lifeBar.ResetOffset(new Vector3(0f, GetHeight(), 0f));
        }
    }

    public void RefreshLifeBar(int _hp, int _maxHp)
    {
        if (lifeBar == null)
        {
            return;
        }
        lifeBar.SetMaxLenth(_maxHp);
        lifeBar.SetLenth(_hp);
    }

    public void HideLifeBar()
    {
        if (lifeBar != null)
        {
            lifeBar.ShowLifeBar(false);
        }
    }

    public void AddBuff(string _key)
    {
        if (!headBuffList.Contains(_key))
        {
            headBuffList.Add(_key);
        }
    }

    public void RemoveBuff(string _key)
    {
        headBuffList.Remove(_key);
    }

    public void HideAllHeadBuff()
    {
        headBuffList.Clear();
        if (headBuffGo != null)
        {
            headBuffGo.SetActive(false);
        }
    }
    #endregion
}
