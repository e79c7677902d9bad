/*
 * Holds the actor the player focuses on; setting a non-null target also aims the orbit-follow
 * camera at it, except in tower-defense dungeons, where the camera is left alone.
 */
using UnityEngine;

public class FocusActor : Singleton<FocusActor>
{
    private Actor target;

    public Actor Target
    {
        get { return target; }
        set { SetTarget(value); }
    }

    public void SetTarget(Actor _target)
    {
        target = _target;

        if (target == null)
            return;

        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
            return;

        OrbitFollowCameraCtrl.inst.SetTraceTarget(_target.transform);
    }
}
