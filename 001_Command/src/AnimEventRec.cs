/*
 * Receives animation event callbacks on a child object and forwards them to the Actor component on
 * its parent, which is looked up once and cached. Start and multi-cast events also send messages
 * tagged with the actor's sid. Cast and end events are skipped while the actor has a non-empty
 * CurAttackName and NotInFusion() holds, with living bosses exempt. Bullet-time events turn
 * PlayerInputListener.canInput off and back on and place or hide the shared precast flash, but do
 * nothing in Arena and TDDefense dungeons or for Defender-group fight objects.
 */
using UnityEngine;
public class AnimEventRec : MonoBehaviour
{
    private Actor actor;
    /// <summary>
    /// The Actor is found on the parent transform and cached. If the parent has no Actor, the
    /// lookup runs again on every call and returns null.
    /// </summary>
    private Actor GetActor()
    {
        if( actor == null )
        {
            actor = gameObject.transform.parent.GetComponent<Actor>();
        }
        return actor;
    }
    void OnAnimStart()
    {
        var _actor = GetActor();
        if (_actor != null)
        {
            _actor.OnAnimStart();

            // The CastStart message is sent only after the actor's own OnAnimStart has run.
            Send.SendMsg(SendType.CastStart, _actor.sid);
        }
    }

    void OnCast()
    {
        Actor _actor = GetActor();
        if (_actor != null)
        {
            // A non-empty CurAttackName with NotInFusion() true skips OnCast for every object type
            // except Boss.
            if (_actor.CurAttackName != string.Empty && _actor.GetObjectType() != ObjectType.Boss && _actor.NotInFusion())
            {
                return;
            }
            _actor.OnCast();
        }
    }

    /// <summary>
    /// _index comes from the animation event's parameter and is passed on unchanged, together with
    /// the actor's sid.
    /// </summary>
    void OnMultiCast(int _index)
    {
        Actor _actor = GetActor();
        if (_actor == null)
        {
            return;
        }

        Req.SendMsg(ReqType.NorifyMultiCast, _actor.sid, _index);
    }

    void OnAnimEnd()
    {
        var _actor = GetActor();
        if (_actor != null)
        {
            // Dead actors use the same rule without the boss exemption, so a dead boss with a
            // current attack outside fusion also skips OnAnimEnd.
            if (_actor.isDead)
            {
                if (_actor.CurAttackName != string.Empty && _actor.NotInFusion())
                {
                    return;
                }
            }
            else
            {
                if (_actor.CurAttackName != string.Empty && _actor.GetObjectType() != ObjectType.Boss && _actor.NotInFusion())
                {
                    return;
                }
            }
            _actor.OnAnimEnd();
        }

    }
    void OnBulletTimeStart(float _timer)
    {
        var _actor = GetActor();
        if (_actor == null) return;

        //竞技场不进行子弹时间驱动
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense) return;

        // The fight object is looked up by the actor's sid; if there is none, bullet time does not
        // start.
        BaseFightObj baseObj = Singleton<ObjectControlMgr>.Instance.GetObject(_actor.sid);
        if (baseObj == null)
        {
            return;
        }

        if (baseObj.fightGroupType == FightGroupType.Defender)
        {
            return;
        }

        // Bullet time starts only for an object that is not under control and is casting its
        // active skill. For example, castSkillId 3 with activeSkillId 5 returns here.
        if (baseObj.InBeControlled || baseObj.skillInfoMng.castSkillId != baseObj.activeSkillId)
        {
            return;
        }

        // Arena and TDDefense have already returned above, so this check only exempts WorldBoss
        // and Teach. OnBulletTimeEnd re-enables input under the same condition.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Arena && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.WorldBoss && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Teach && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.TDDefense)
        {
            PlayerInputListener.canInput = false;
        }

        // The flash is positioned before the actor starts its own bullet time.
        PrecastFlash();
        _actor.OnBulletTimeStart(_timer);
    }

    public void OnAmlifyMotion(float time)
    {
        var _actor = GetActor();
        if (_actor == null) return;

        BaseFightObj baseObj = Singleton<ObjectControlMgr>.Instance.GetObject(_actor.sid);
        if (baseObj == null)
        {
            return;
        }
        if (baseObj.fightGroupType == FightGroupType.Defender)
        {
            return;
        }
    }

    public void OnBulletTimeEnd()
    {
        var _actor = GetActor();
        if (_actor == null) return;

        //竞技场不进行子弹时间驱动
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense) return;

        // The flash is hidden before the fight-object checks, so it turns off even when those
        // checks return early. Input is restored only after they pass.
        ActorProjectorMgr.PreCastFlash.gameObject.SetActive(false);
        BaseFightObj baseObj = Singleton<ObjectControlMgr>.Instance.GetObject(_actor.sid);
        if (baseObj == null)
        {
            return;
        }

        if (baseObj.fightGroupType == FightGroupType.Defender)
        {
            return;
        }

        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Arena && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.WorldBoss && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Teach && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.TDDefense)
        {
            PlayerInputListener.canInput = true;
        }
        _actor.OnBulletTimeEnd();
    }

    /// <summary>
    /// Copies the parent's world position, and its world rotation as the local rotation, onto the
    /// shared flash object. This method does not call SetActive itself.
    /// </summary>
    private void PrecastFlash()
    {
        GameObject original = ActorProjectorMgr.PreCastFlash;
        original.transform.position = this.transform.parent.position;
        original.transform.localRotation = this.transform.parent.rotation;
    }
}
