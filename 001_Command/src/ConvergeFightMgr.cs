using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using c2g;

/// <summary>
/// 集火控制
/// </summary>
public class ConvergeFightMgr : Singleton<ConvergeFightMgr>
{
    /// <summary>
    /// Minimum lifetime of the ground marker; the longest child tween extends it.
    /// </summary>
    const float TARGET_IMAGE_LAST_SECONDS = 0.5f;       // 展示地面特效时间
    /// <summary>
    /// Delay from the click until units are switched to the target.
    /// </summary>
    const float ATTACK_ATFER_CONVERGE_SECONDS = 0.3f;  // 收拢时间，超过后就要集火攻击了
    const float NOTISE_IMAGE_LAST_SCEONDS = 0.8f;       // 抖动动画的持续时间
    BaseFightObj target;
    // 集火攻击目标特效
    FocusMobTarget focusTarget;
    // 集火攻击箭头指向
    FocusMobArrow focusArrow;
    bool isInited = false;
    /// <summary>
    /// Pool of four notices; own units past the fourth get no notice.
    /// </summary>
    List<FocusMobNotice> focustNoticeList = new List<FocusMobNotice> ();
    public void Init()
    {
        Req.RegisterMsg( ReqType.ReqMouseCastSkill, OnReqMouseCastSkill );
        Send.RegisterMsg( SendType.CmdDie, OnDie );
        Send.RegisterMsg( SendType.EndFight, OnEndFight );

        // The effect objects survive scene loads and are created once, although handlers are
        // registered on every Init.
        if (!isInited)
        {
            focusTarget = FocusMobTarget.CreateFocusObject();
            Object.DontDestroyOnLoad(focusTarget.gameObject);
            focusArrow = FocusMobArrow.CreateFocusArrow();
            Object.DontDestroyOnLoad(focusArrow.gameObject);
            NGUITools.SetActive(focusTarget.gameObject, false);
            NGUITools.SetActive(focusArrow.gameObject, false);

            for (int i = 0; i < 4;++i )
            {
                focustNoticeList.Add(FocusMobNotice.CreateFocusNotice());
                NGUITools.SetActive(focustNoticeList[i].gameObject, false);
                Object.DontDestroyOnLoad(focustNoticeList[i].gameObject);
            }
            isInited = true;
        }
    }

    public void Release()
    {
        Req.UnregisterMsg( ReqType.ReqMouseCastSkill, OnReqMouseCastSkill );
        Send.UnregisterMsg( SendType.CmdDie, OnDie );
        Send.UnregisterMsg(SendType.EndFight, OnEndFight);
        HideFocusNotices();
    }

    void OnEndFight(params object[] _objs)
    {
        HideFocusNotices();
    }

    public void HideFocusNotices()
    {
        if (isInited)
        {
            if (null != focusTarget)
            {
                NGUITools.SetActive(focusTarget.gameObject, false);
            }
            if (null != focusArrow)
            {
                NGUITools.SetActive(focusArrow.gameObject, false);
            }
            for (int i = 0; i < focustNoticeList.Count; ++i )
            {
                if (null != focustNoticeList[i])
                {
                    NGUITools.SetActive(focustNoticeList[i].gameObject, false);
                }
            }
        }
    }


    void OnReqMouseCastSkill( params object[] _objs )
    {
        // Cleared first so a failed lookup leaves no stale target for the pending coroutines.
        target = null;

        int nTargetId = (int)_objs[0];
        target = Singleton<ObjectControlMgr>.Instance.GetObject<BaseFightObj>(nTargetId);
        if (target == null)
        {
            return;
        }

        BaseObject baseObj = Singleton<ObjectViewMgr>.Instance.GetObject(nTargetId);
        if (null == baseObj)
        {
            return;
        }
            
        NGUITools.SetActive(focusTarget.gameObject, true);
        focusTarget.Init(baseObj);
        float tweenTime = TARGET_IMAGE_LAST_SECONDS;
        // The hide delay becomes the longest tween duration, never shorter than 0.5 s; each tween
        // restarts from the beginning.
        UITweener[] tweenList = focusTarget.gameObject.GetComponentsInChildren<UITweener>();
        foreach (UITweener temp in tweenList)
        {
            if (temp.duration > tweenTime)
            {
                tweenTime = temp.duration;
            }
            temp.ResetToBeginning();
            temp.Play(true);
        }
        // The arrow from an earlier focus is hidden until the notice phase ends.
        NGUITools.SetActive(focusArrow.gameObject, false);
        CoDelegator.Coroutine(FocusAttackMobAfterSeconds(ATTACK_ATFER_CONVERGE_SECONDS));
        CoDelegator.Coroutine(HideFocusTargetAfterSeconds(tweenTime));
    }

    IEnumerator FocusAttackMobAfterSeconds(float _seconds)
    {
        yield return new WaitForSeconds(_seconds);

        // The target may have died or been replaced during the delay; OnDie clears it.
        if (target == null)
        {
            yield break;
        }

        int nIndex = 0;

        foreach (BaseFightObj fightObj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            // Every unit selects the target, but only idle units switch their current attack;
            // units already fighting keep their attack target.
            fightObj.ai.selectTarget = target;
            if (fightObj.ai.attackTarget == null)
            {
                fightObj.ai.attackTarget = fightObj.ai.selectTarget;
            }

            BaseObject baseObj = Singleton<ObjectViewMgr>.Instance.GetObject(fightObj.sid);
            if (null != baseObj && nIndex < 4)
            {
                FocusMobNotice notice = focustNoticeList[nIndex];
                if (null != notice)
                {
                    notice.Init(baseObj);
                    NGUITools.SetActive(notice.gameObject, true);
                }
            }
            // Counts every unit, even those without a view object, so a missing view uses up one
            // notice slot.
            nIndex++;
            // Moving units that are not attacking drop their queued commands so they go after the
            // target.
            if (fightObj.InMove && !fightObj.InAttack)
            {
                fightObj.commandMng.Clear();
            }
        }
        BaseObject targetBaseObj = Singleton<ObjectViewMgr>.Instance.GetObject(target.sid);
        if (null != targetBaseObj)
        {
            ActorProjectorMgr.SetTargetLock(targetBaseObj);
        }
        CoDelegator.Coroutine(HideFocusNoticeAfterSeconds(NOTISE_IMAGE_LAST_SCEONDS));
    }

    IEnumerator HideFocusTargetAfterSeconds(float _seconds)
    {
        yield return new WaitForSeconds(_seconds);

        NGUITools.SetActive(focusTarget.gameObject, false);
    }

    IEnumerator HideFocusNoticeAfterSeconds(float _seconds)
    {
        yield return new WaitForSeconds(_seconds);
        // Hides every pooled notice, then the arrow points at the target: notices for 0.8 s, then
        // the arrow.
        int n = 0;
        while (n < focustNoticeList.Count)
        {
            NGUITools.SetActive(focustNoticeList[n].gameObject, false);
            n++;
        }
        ShowFocusArrow();
    }

    void ShowFocusArrow()
    {
        if (target == null)
        {
            return;
        }

        BaseObject targetBaseObj = Singleton<ObjectViewMgr>.Instance.GetObject(target.sid);
        if (null == targetBaseObj)
        {
            return;
        }

        // No arrow after the dungeon has ended; every effect is hidden instead.
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
        {
            HideFocusNotices();
            return;
        }

        NGUITools.SetActive(focusArrow.gameObject, true);
        focusArrow.Init(targetBaseObj);
    }

    void OnDie( params object[] _objs )
    {
        if (target == null)
        {
            return;
        }

        int targetId = (int)_objs[0];

        // Id 0 is never treated as the focused target.
        if (targetId != 0 && target.sid == targetId)
        {
            NGUITools.SetActive(focusTarget.gameObject, false);
            NGUITools.SetActive(focusArrow.gameObject, false);
            target = null;
        }
    }
}
