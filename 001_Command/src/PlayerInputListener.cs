/*
 * Turns mouse clicks on the ground and on objects into request messages, choosing the behaviour by
 * the current dungeon type. In tower-defense dungeons, a press and release sends a team move,
 * while dragging past a threshold pans the camera instead. In other dungeons except arena, world
 * boss and teach, holding the button sends move requests and a quick second press sends a
 * double-click request. Releasing over a fight object asks to cast a skill on it. Move and
 * double-click requests pause held moves for 0.25 seconds through the shared canInput flag.
 */
using System;
using UnityEngine;
using System.Collections;

public class PlayerInputListener : InputListener
{
    /// <summary>
    /// Static, so the 0.25-second pause set by ResetDelayInput applies to every listener instance.
    /// </summary>
    [NonSerialized]
    public static bool canInput = true;

    private const float DelayInput = 0.25f;
    private const float DoubleClickTime = 0.3f;
    /// <summary>
    /// Time of the last first press; it is reset to 0 after a double-click, so a third quick press
    /// starts a new pair.
    /// </summary>
    private float lastClickTime;
    private bool isMouseDown = false;
    /// <summary>
    /// Set once a tower-defense drag passes the threshold; the rest of that press then pans the
    /// camera, and no move is sent on release.
    /// </summary>
    private bool isMouseMove = false;
    private Vector3 lastMouseDest = Vector3.zero;

    protected override void OnClick_Ground(Vector3 _dest)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
        {
            TdClickGroundHandle(_dest);
            return;
        }

        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.WorldBoss ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach)
        {
            return;
        }

        Actor _actor = Singleton<FocusActor>.Instance.Target;
        if (null == _actor)
        {
            return;
        }

        // Double-click example: presses at 1.00 and 1.20 seconds differ by 0.20, under 0.3, so a
        // double-click is sent instead of a move; a third press at 1.35 compares against 0 and
        // only records its time.
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = true;
            if (Time.time - lastClickTime < DoubleClickTime)
            {
                lastClickTime = 0;
                Singleton<IndicatorMgr>.Instance.Play(_dest);
                Req.SendMsg(ReqType.ReqDoubleClick, _dest);
                StartCoroutine(ResetDelayInput());
                return;
            }
            else
                lastClickTime = Time.time;
        }
        
        // While the button is held after a press, move requests repeat at most once per 0.25
        // seconds, because each one clears canInput for that long.
        if (Input.GetMouseButton(0) && isMouseDown && canInput)
        {
            Singleton<IndicatorMgr>.Instance.Play(_dest);
            Req.SendMsg(ReqType.ReqMove, _dest);
            StartCoroutine(ResetDelayInput());
        }
    }

    private void TdClickGroundHandle(Vector3 _dest)
    {
        // Release is checked first: a press that never became a drag sends a tower team move, and
        // a drag ends without one.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            if (isMouseMove) return;
            Req.SendMsg(ReqType.ReqTowerTeamMove, _dest);
            Singleton<IndicatorMgr>.Instance.Play(_dest);
        }

        // The first held frame records the anchor point and clears the drag state.
        if (Input.GetMouseButton(0))
        {
            if (!isMouseDown)
            {
                lastMouseDest = _dest;
                isMouseMove = false;
                isMouseDown = true;
            }

            if (!isMouseMove)
            {
                // The threshold compares positions with height zeroed, so only distance on the
                // ground plane counts.
                if (Vector3.Distance(lastMouseDest.SetY(0), _dest.SetY(0)) > Singleton<GeneralDefine>.Instance.TDMouseMoveDis)
                {
                    isMouseMove = true;
                }
            }
            else
            {
                // The camera target mirrors the drag around the anchor: anchor (0,0,0) and pointer
                // (2,0,1) give (-2,0,-1), so the camera moves opposite to the pointer.
                Req.SendMsg(ReqType.ReqTowerCameraMove, lastMouseDest - (_dest - lastMouseDest));
            }
        }
    }

    protected override void OnClick_Object(GameObject _object, Vector3 _dest)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
        {
            TdClickGroundHandle(_dest);
            return;
        }

        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.WorldBoss ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
        {
            return;
        }

        // On release, the clicked object's sid must match a fight object tracked by
        // ObjectControlMgr; that object is outlined, and the cast request carries its sid and
        // RefreshId.
        if (Input.GetMouseButtonUp(0))
        {
            BaseObject baseObj = _object.GetComponent<BaseObject>();
            BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject<BaseFightObj>(baseObj.sid);
            if (baseFightObj == null)
                return;
            ActorProjectorMgr.SetTargetOutLine(baseObj);
            Req.SendMsg(ReqType.ReqMouseCastSkill, baseObj.sid, baseFightObj.RefreshId);
        }
    }

    IEnumerator ResetDelayInput()
    {
        canInput = false;
        yield return new WaitForSeconds(DelayInput);
        canInput = true;
    }

    protected override void OnTest()
    {
        base.OnTest();
    }

}
