/*
 * Turns battle messages into what is shown on screen. Init subscribes one handler per message type
 * on the Send bus, plus one on the WinMsg bus. Each handler unpacks its positional object[]
 * arguments by casting. It finds the view by sid in ObjectViewMgr and, where rules are needed, the
 * fight object with the same sid in ObjectControlMgr. It then drives animation, effects, life
 * bars, camera and time scale. Handlers stay subscribed until Clear, and they share state through
 * the actors (SpeedUpRate, effectPlayAction, forceStopEvent), the FocusActor target and the
 * camera's skillResetHandle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no fields of its own, so every piece of state it reads or writes lives in other singletons
/// or on the actor objects it looks up by sid.
/// </summary>
public class ActorMgr : Singleton<ActorMgr>
{
    /// <summary>
    /// Only subscribes the handlers; views are created later, when CreatPlayer, CreatMob or
    /// CreatGate messages arrive.
    /// </summary>
    public void Init()
    {
        InitMsg();
    }

    /// <summary>
    /// Unsubscribes before clearing the focus target, so no handler of this class can set a new
    /// target after the reset.
    /// </summary>
    public void Clear()
    {
        DestoryMsg();
        Singleton<FocusActor>.Instance.SetTarget(null);
    }

    /// <summary>
    /// Each message type is paired with one handler. DestoryMsg lists the same pairs with the same
    /// method groups, so keep the two lists in step when a message is added or removed.
    /// </summary>
    void InitMsg()
    {
        Send.RegisterMsg(SendType.CreatPlayer, OnCreatPlayer);
        Send.RegisterMsg(SendType.CreatMob, OnCreatMob);
        Send.RegisterMsg(SendType.CreatGate, OnCreatGate);
        Send.RegisterMsg(SendType.DestroyActor, OnDisAppear);
        Send.RegisterMsg(SendType.CmdMoveTo, OnMoveTo);
        Send.RegisterMsg(SendType.CmdStopMove, OnStopMove);
        Send.RegisterMsg(SendType.CmdInjury, OnInjury);
        Send.RegisterMsg(SendType.CmdHeal, OnHeal);
        Send.RegisterMsg(SendType.CmdShowEnergyEffect, OnShowEnergyEffect);
        Send.RegisterMsg(SendType.CmdCastSkill, OnCastSkill);
        Send.RegisterMsg(SendType.CmdCastPassiveSkill, OnCastPassiveSkill);
        Send.RegisterMsg(SendType.CmdDie, OnDie);
        Send.RegisterMsg(SendType.CmdReBirth, OnReBirth);
        Send.RegisterMsg(SendType.CmdVictory, OnVictory);
        Send.RegisterMsg(SendType.CmdKnockDown, OnKnockDown);
        Send.RegisterMsg(SendType.CmdShowKillBoss, OnShowKillBoss);
        Send.RegisterMsg(SendType.CmdShowActiveSkill, OnShowActiveSkill);
        Send.RegisterMsg(SendType.CmdCharge, OnCharge);
        Send.RegisterMsg(SendType.CmdSetRotation, OnSetRotation);
        Send.RegisterMsg(SendType.CmdCastToIdle, OnCastToIdle);
        Send.RegisterMsg(SendType.CmdPreSkill, OnPreSkill);
        Send.RegisterMsg(SendType.CmdShowWinTeam, OnShowWinTeam);
        Send.RegisterMsg(SendType.CmdBeControlled, OnBeControlled);
        Send.RegisterMsg(SendType.EndFight, OnEndFight);
        
        Send.RegisterMsg(SendType.ChangeToLeader, OnChangeToLeader);
        Send.RegisterMsg(SendType.CmdAnimSpeedChange, OnAnimSpeedChange);
        Send.RegisterMsg(SendType.SpeedChange, OnSpeedChange);
        Send.RegisterMsg(SendType.AtkSpeedChange, OnAtkSpeedChange);
        Send.RegisterMsg(SendType.ScaleChange, OnScaleChange);
        Send.RegisterMsg(SendType.HpChange, OnHpChange);
        Send.RegisterMsg(SendType.SpeedUp, OnSpeedUp);
        Send.RegisterMsg(SendType.SpeedAddUp, OnSpeedAddUp);
        Send.RegisterMsg(SendType.CreatBullet, OnCreatBullet);
        Send.RegisterMsg(SendType.PlayEffect, OnPlayEffect);
        Send.RegisterMsg(SendType.PlayBuffEffect, OnPlayBuffEffect);
        Send.RegisterMsg(SendType.StopEffect, OnStopEffect);
        Send.RegisterMsg(SendType.ChangeColor, OnChangeColor);
        Send.RegisterMsg(SendType.ReplaceMat, OnReplaceMat);
        Send.RegisterMsg(SendType.ShowGoldCoin, OnShowGoldCoin);
        Send.RegisterMsg(SendType.ShowBlood, OnShowBlood);
        Send.RegisterMsg(SendType.ShowEnergy, OnShowEnergy);
        Send.RegisterMsg(SendType.CastStart, OnCastStart);

        Send.RegisterMsg(SendType.BossDungeonStart, OnBossDungeonStart);
        Send.RegisterMsg(SendType.BossAppear, OnBossAppear);

        Send.RegisterMsg(SendType.DrawSkillRange, OnDrawSkillRange);
        Send.RegisterMsg(SendType.ShowTeamSkillDesc, OnShowTeamSkillDesc);

        //win
        WinMsg.RegisterMsg(WinMsgType.BeginCombat, OnBeginCombat);
    }

    /// <summary>
    /// Mirror of InitMsg: every pair registered there is unregistered here, in the same order.
    /// </summary>
    void DestoryMsg()
    {
        Send.UnregisterMsg(SendType.CreatPlayer, OnCreatPlayer);
        Send.UnregisterMsg(SendType.CreatMob, OnCreatMob);
        Send.UnregisterMsg(SendType.CreatGate, OnCreatGate);
        Send.UnregisterMsg(SendType.DestroyActor, OnDisAppear);
        Send.UnregisterMsg(SendType.CmdMoveTo, OnMoveTo);
        Send.UnregisterMsg(SendType.CmdStopMove, OnStopMove);
        Send.UnregisterMsg(SendType.CmdInjury, OnInjury);
        Send.UnregisterMsg(SendType.CmdHeal, OnHeal);
        Send.UnregisterMsg(SendType.CmdShowEnergyEffect, OnShowEnergyEffect);
        Send.UnregisterMsg(SendType.CmdCastSkill, OnCastSkill);
        Send.UnregisterMsg(SendType.CmdCastPassiveSkill, OnCastPassiveSkill);
        Send.UnregisterMsg(SendType.CmdDie, OnDie);
        Send.UnregisterMsg(SendType.CmdReBirth, OnReBirth);
        Send.UnregisterMsg(SendType.CmdVictory, OnVictory);
        Send.UnregisterMsg(SendType.CmdKnockDown, OnKnockDown);
        Send.UnregisterMsg(SendType.CmdShowKillBoss, OnShowKillBoss);
        Send.UnregisterMsg(SendType.CmdShowActiveSkill, OnShowActiveSkill);
        Send.UnregisterMsg(SendType.CmdCharge, OnCharge);
        Send.UnregisterMsg(SendType.CmdSetRotation, OnSetRotation);
        Send.UnregisterMsg(SendType.CmdCastToIdle, OnCastToIdle);
        Send.UnregisterMsg(SendType.CmdPreSkill, OnPreSkill);
        Send.UnregisterMsg(SendType.CmdShowWinTeam, OnShowWinTeam);
        Send.UnregisterMsg(SendType.CmdBeControlled, OnBeControlled);
        Send.UnregisterMsg(SendType.EndFight, OnEndFight);

        Send.UnregisterMsg(SendType.ChangeToLeader, OnChangeToLeader);
        Send.UnregisterMsg(SendType.CmdAnimSpeedChange, OnAnimSpeedChange);
        Send.UnregisterMsg(SendType.SpeedChange, OnSpeedChange);
        Send.UnregisterMsg(SendType.AtkSpeedChange, OnAtkSpeedChange);
        Send.UnregisterMsg(SendType.ScaleChange, OnScaleChange);
        Send.UnregisterMsg(SendType.HpChange, OnHpChange);
        Send.UnregisterMsg(SendType.SpeedUp, OnSpeedUp);
        Send.UnregisterMsg(SendType.SpeedAddUp, OnSpeedAddUp);
        Send.UnregisterMsg(SendType.CreatBullet, OnCreatBullet);
        Send.UnregisterMsg(SendType.PlayEffect, OnPlayEffect);
        Send.UnregisterMsg(SendType.PlayBuffEffect, OnPlayBuffEffect);
        Send.UnregisterMsg(SendType.StopEffect, OnStopEffect);
        Send.UnregisterMsg(SendType.ChangeColor, OnChangeColor);
        Send.UnregisterMsg(SendType.ReplaceMat, OnReplaceMat);
        Send.UnregisterMsg(SendType.ShowGoldCoin, OnShowGoldCoin);
        Send.UnregisterMsg(SendType.ShowBlood, OnShowBlood);
        Send.UnregisterMsg(SendType.ShowEnergy, OnShowEnergy);
        Send.UnregisterMsg(SendType.CastStart, OnCastStart);

        Send.UnregisterMsg(SendType.BossDungeonStart, OnBossDungeonStart);
        Send.UnregisterMsg(SendType.BossAppear, OnBossAppear);

        Send.UnregisterMsg(SendType.DrawSkillRange, OnDrawSkillRange);
        Send.UnregisterMsg(SendType.ShowTeamSkillDesc, OnShowTeamSkillDesc);

        //win
        WinMsg.UnregisterMsg(WinMsgType.BeginCombat, OnBeginCombat);
    }

    /// <summary>
    /// Builds a Player view for an sid that ObjectViewMgr does not know yet, then sets up its life
    /// bar, attack speed, rings, run dust and birth buffs. Registration with ObjectViewMgr comes
    /// after the life bar and attack speed are set, and only then is the fight object asked for its
    /// birth buffs.
    /// </summary>
    void OnCreatPlayer(params object[] _objs)
    {
        // The argument order is fixed by the sender: sid, cardId, curCombo, spawn position, group
        // as int, euler rotation. Each cast unboxes one exact type, so a wrong type or a short
        // array throws here before anything is created.
        int sid = (int)_objs[0];
        int cardId = (int)_objs[1];
        int curCombo = (int)_objs[2];
        Vector3 genPos = (Vector3)_objs[3];
        FightGroupType fightGroupType = (FightGroupType)(int)_objs[4];
        Vector3 rotationEulerAngles = (Vector3)_objs[5];


        //判断有无，清空
        Player ob = Singleton<ObjectViewMgr>.Instance.GetObject<Player>(sid);
        // A duplicate sid is logged and the handler returns, so the existing view is kept and none
        // of the setup below runs a second time.
        if (null != ob)
        {
            Debug.LogWarning("重复的SID:" + sid);
            return;
        }

        // The view exists from here on but is not yet registered; other handlers cannot find it by
        // sid until AddObject below.
        ob = Player.Create(sid, cardId);
        ob.groupType = fightGroupType;

        RefCard card = RefCard.GetCardData(cardId);
		string name = card == null?string.Empty:card.GetName();
        
        int moveSpeed = card.MoveSpeed;

        // ModelScale is stored in ten-thousandths, so a card value of 10000 gives scale 1.0 and
        // 15000 gives 1.5.
        ob.Init(genPos, moveSpeed, name, card.ModelScale / 10000f);

        ob.gameObject.transform.eulerAngles = rotationEulerAngles;

        // The first player created becomes the camera focus. Later players leave it alone until
        // OnChangeToLeader, or OnDie in Arena, moves it.
        if (Singleton<FocusActor>.Instance.Target == null)
        {
            Singleton<FocusActor>.Instance.SetTarget(ob);
        }

        // curCombo 0 on an attacker, outside Arena and TDDefense, marks the captain. It gets a
        // warning range, the captain sprites and, in Normal dungeons only, the leader ring.
        // WatchRange is in hundredths: 500 with a FixWarningFactor of 1.2 gives 5 × 1.2 = 6 units.
        if (curCombo == 0 && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Arena &&
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.TDDefense &&
            fightGroupType == FightGroupType.Attacker)
        {
            //大招警戒范围：监视范围*固定系数
            ob.SetWarningRange(card.WatchRange / 100f * Singleton<GeneralDefine>.Instance.FixWarningFactor);

            ob.actorView.lifeBar.SetSprite("captainicon");

			ob.actorView.lifeBar.SetSprite("captain_life2", "captain_life1");

			if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
            {
                //设置队长光圈
                ActorProjectorMgr.GetLeaderRing(ob.gameObject, ob.actorView.GetRadius());
            }
        }
        else
        {
			// Non-captain players take the player or mob bar sprites by side, so defending players
			// look like mobs, and receive an empty icon name where captains get captainicon.
			if (fightGroupType == FightGroupType.Attacker)
            {
                ob.actorView.lifeBar.SetSprite("player_lifebar", "normal_liferbar1");
            }
            else
            {
                ob.actorView.lifeBar.SetSprite("mob_lifebar", "normal_liferbar1");
            }
            ob.actorView.lifeBar.SetSprite(string.Empty);
		}

        //设置攻击速度
        ob.SetAtkAnimSpeed(card.AtkSpeed / 10000f);

        // After this line, lookups by sid from any later message find this Player.
        Singleton<ObjectViewMgr>.Instance.AddObject(ob);

        //英雄底光圈
        if (fightGroupType == FightGroupType.Attacker)
        {
            // The ring is stored on actorView so that OnDie can later hide it with the call that
            // matches the side.
            ob.actorView.groupRing = ActorProjectorMgr.GetAttackerRing(ob.gameObject, ob.actorView.GetRadius());
        }else{
            ob.actorView.groupRing = ActorProjectorMgr.GetDefenderRing(ob.gameObject, ob.actorView.GetRadius());
        }

        RefModel model = RefModel.GetModel(card.ModelID);
        // A model flagged NeedRunDust gets a dust object that starts inactive. ResetRunDust
        // enables it one second later, and it runs as a coroutine on the actor, so Unity stops it
        // if the actor's object is destroyed first.
        if (model != null && model.NeedRunDust)
        {
            ob.actorView.runDust = ActorProjectorMgr.GetRunDust(ob.gameObject);
            ob.actorView.runDust.SetActive(false);
            ob.StartCoroutine(ResetRunDust(ob.actorView.runDust));
            
        }

        // The fight object with the same sid must already exist in ObjectControlMgr. The flag
        // passed to AddBirthBuff is true only for the Normal role type, and the object must be a
        // PlayerFightObj for the cast below.
        BaseFightObj tmp = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        tmp.skillInfoMng.AddBirthBuff(tmp.roleType == RoleType.Normal);

        ((PlayerFightObj)tmp).AddSuitEnergy();
        
        // Players that are not attackers are put on Layer.MobLayer, the same layer mobs use.
        if (tmp.fightGroupType != FightGroupType.Attacker)
        {
            ob.gameObject.layer = Layer.MobLayer;
        }
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a slowed or paused game delays the dust by the same
    /// factor.
    /// </summary>
    IEnumerator ResetRunDust(GameObject runDust)
    {
        yield return new WaitForSeconds(1f);
        runDust.SetActive(true);
    }

    /// <summary>
    /// Arguments are sid and cardId. This promotes an existing player view to captain: camera
    /// focus, warning range from the card, captain sprites and, in Normal dungeons, the leader
    /// ring. An unknown sid is logged; an unknown card returns before anything changes.
    /// </summary>
    void OnChangeToLeader(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int cardId = (int)_objs[1];
       
        //判断有无
        Player ob = Singleton<ObjectViewMgr>.Instance.GetObject<Player>(sid);
        if (null == ob)
        {
            Debug.LogWarning("无效的SID:" + sid);
            return;
        }
        
        RefCard card = RefCard.GetCardData(cardId);
        if (card == null)
        {
            return;
        }

        // The focus moves only after both lookups succeed, so a bad message leaves the camera on
        // the old captain.
        Singleton<FocusActor>.Instance.SetTarget(ob);

        ob.SetWarningRange(card.WatchRange / 100f * Singleton<GeneralDefine>.Instance.FixWarningFactor);
        ob.actorView.lifeBar.SetSprite("captainicon");
        ob.actorView.lifeBar.SetSprite("captain_life2", "captain_life1");

        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
        {
            //设置队长光圈
            ActorProjectorMgr.GetLeaderRing(ob.gameObject, ob.actorView.GetRadius());
        }
    }

    /// <summary>
    /// Arguments: sid, cardId, position, isBoss flag, rotation. Unlike the player path, an unknown
    /// card returns with a warning before any view is built.
    /// </summary>
    void OnCreatMob(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int cardId = (int)_objs[1];
        Vector3 genPos = (Vector3)_objs[2];
        bool isBoss = (bool)_objs[3];
        Vector3 rotationEulerAngles = (Vector3)_objs[4];

        //判断有无，清空
        Actor ob = (Actor)Singleton<ObjectViewMgr>.Instance.GetObject(sid);
        if (null != ob)
        {
            Debug.LogWarning("重复的SID:" + sid);
            return;
        }

        RefCard card = RefCard.GetCardData(cardId);
        if(card == null)
        {
            Debug.LogWarning("无效的cardid：" + cardId);
            return;
        }

        string name = card == null ? string.Empty : card.GetName();
        int moveSpeed = card.MoveSpeed;

        // The view class depends on the dungeon, not on isBoss: in Boss and WorldBoss dungeons
        // every mob is built by Boss.Create. isBoss only chooses the boss icon and the boss ring
        // below.
        if(Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Boss
            || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.WorldBoss)
        {
            ob = Boss.Create(sid, cardId);
        }else{
            ob = Mob.Create(sid, cardId);
        }
        ob.groupType = FightGroupType.Defender;
        ob.Init(genPos, moveSpeed, name, card.ModelScale / 10000f);
        ob.gameObject.transform.eulerAngles = rotationEulerAngles;
        
        // Boss mobs get the boss icon and ring; others get an empty icon name. The mob bar sprites
        // below are set in both cases.
        if (isBoss)
        {
            ob.actorView.lifeBar.SetSprite("bossicon");
            ActorProjectorMgr.GetBossRing(ob.gameObject, ob.actorView.GetRadius());
        }
        else
        {
            ob.actorView.lifeBar.SetSprite(string.Empty);
        }
        ob.actorView.lifeBar.SetSprite("mob_lifebar", "normal_liferbar1");

        //设置攻击速度
        ob.SetAtkAnimSpeed(card.AtkSpeed / 10000f);

        Singleton<ObjectViewMgr>.Instance.AddObject(ob);
        //怪物底光圈
        ob.actorView.groupRing = ActorProjectorMgr.GetDefenderRing(ob.gameObject, ob.actorView.GetRadius());

        RefModel model = RefModel.GetModel(card.ModelID);
        if(model != null && model.NeedRunDust)
        {
            ob.actorView.runDust = ActorProjectorMgr.GetRunDust(ob.gameObject);
            ob.actorView.runDust.SetActive(false);
            ob.StartCoroutine(ResetRunDust(ob.actorView.runDust));
        }

        BaseFightObj tmp = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        // Mobs always get their birth buffs with the flag false, whatever their role type.
        tmp.skillInfoMng.AddBirthBuff(false);
    }

    /// <summary>
    /// Arguments: sid, cardId, position, group as int, rotation. A gate is built like a player, but
    /// with the player life bar and no captain, ring, run-dust or attack-speed setup.
    /// </summary>
    void OnCreatGate(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int cardId = (int)_objs[1];
        Vector3 genPos = (Vector3)_objs[2];
        FightGroupType fightGroupType = (FightGroupType)(int)_objs[3];
        Vector3 rotationEulerAngles = (Vector3)_objs[4];

        //判断有无，清空
        TowerGate ob = Singleton<ObjectViewMgr>.Instance.GetObject<TowerGate>(sid);
        if (null != ob)
        {
            Debug.LogWarning("重复的SID:" + sid);
            return;
        }

        ob = TowerGate.Create(sid, cardId);
        ob.groupType = fightGroupType;

        RefCard card = RefCard.GetCardData(cardId);
        string name = card == null ? string.Empty : card.GetName();
        int moveSpeed = card.MoveSpeed;
        // Scale is fixed at 1, so a gate ignores the card's ModelScale.
        ob.Init(genPos, moveSpeed, name, 1f);

        ob.gameObject.transform.eulerAngles = rotationEulerAngles;

        ob.actorView.lifeBar.SetSprite("player_lifebar", "normal_liferbar1");

        Singleton<ObjectViewMgr>.Instance.AddObject(ob);

        BaseFightObj tmp = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        tmp.skillInfoMng.AddBirthBuff(false);
    }

    /// <summary>
    /// Argument is the sid. The actor fades out and is removed, except for attacker views in Teach
    /// dungeons, which this message leaves on screen.
    /// </summary>
    void OnDisAppear(params object[] _objs)
    {
        int sid = (int)_objs[0];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("找不到对象：" + sid);
            return;
        }
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach
            && ob.groupType == FightGroupType.Attacker)
        {
            return;
        }
        // Removal is deferred to a coroutine on the actor itself, so the view stays registered by
        // sid and visible while it fades.
        ob.StartCoroutine(RemoveActor(sid));
    }

    /// <summary>
    /// Looks the actor up again by sid and swaps its renderer's shader to the alpha shader. It then
    /// lowers the _echoRGBA alpha linearly over upTime seconds, keeping the original RGB, and
    /// finally unregisters and destroys the view. For example, after 0.25 s the alpha is (1 − 0.25)
    /// / 1 = 0.75.
    /// </summary>
    IEnumerator RemoveActor(int sid)
    {
        float nowTime = 0;
        const float upTime = 1f;
        const string shaderColorName = "_echoRGBA";
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnDie not find:" + sid);
            yield break;
        }
        // Renderer.material hands back this renderer's own material instance, so the shader swap
        // and fade affect only this actor.
        Material material = ob.actorView.GetAnimation().GetComponentInChildrenFast<Renderer>().material;
        material.shader = ActorProjectorMgr.alphaShader;
        Color nowColor = material.GetColor(shaderColorName);
        // Time.deltaTime is scaled time, so slow motion stretches the fade. Each step yields one
        // frame.
        while (nowTime < upTime)
        {
            nowTime += Time.deltaTime;
            material.SetColor(shaderColorName, new Color(nowColor.r, nowColor.g, nowColor.b, (upTime - nowTime) / upTime));
            yield return null;
        }
        // The view is unregistered before it is destroyed, so later messages for this sid take
        // their not-found branches instead of touching a destroyed object.
        Singleton<ObjectViewMgr>.Instance.RemoveObject(sid);
        BaseObject.Destroy(ob);
    }

    /// <summary>
    /// Arguments: sid, target position, stop distance, speed change, force flag; all are passed
    /// unchanged to PlayMoveTo.
    /// </summary>
    void OnMoveTo(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Vector3 pos = (Vector3)_objs[1];
        float stopDis = (float)_objs[2];
        int changeSpeed = (int)_objs[3];
        bool isForce = (bool)_objs[4];
 
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnMoveTo not find:" + sid);
            return;
        }
        ob.PlayMoveTo(pos, stopDis, changeSpeed, isForce);
    }

    /// <summary>
    /// An unknown sid is ignored without a warning, unlike most handlers here.
    /// </summary>
    void OnStopMove(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            return;
        }
        ob.PlayStopMove();
    }

    /// <summary>
    /// Arguments: speed to restore, skill info, hit and end callbacks, after the sid. A skill with
    /// non-zero FlySpeed dashes the actor with a temporary speed and defers the callbacks to
    /// forceStopEvent. FlySpeed 0 moves the actor beside its target at once and fires both
    /// callbacks immediately.
    /// </summary>
    void OnCharge(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int curSpeed = (int)_objs[1];
        SkillActualInfo info = (SkillActualInfo)_objs[2];
        Action onHitEvent = (Action)_objs[3];
        Action onEndEvent = (Action)_objs[4];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (ob == null)
        {
            Debug.LogWarning("OnCharge null sid :" + sid);
            return;
        }

        // The dash branch sets inForceMove, changes speed and issues MoveTo. Whoever ends the move
        // must invoke forceStopEvent to restore the speed and clear the flag.
        if (info.refSkillInfo.FlySpeed != 0)
        {
            // When invoked, the stored action fires the hit callback, then the end callback, then
            // restores curSpeed and clears inForceMove. A later charge replaces this action.
            ob.forceStopEvent = () =>
                {

                    if (onHitEvent != null)
                    {
                        onHitEvent();
                    }
                    if (onEndEvent != null)
                    {
                        onEndEvent();
                    }
                    ob.actorView.SetSpeed(curSpeed);
                    ob.inForceMove = false;
                };

            Vector3 tPos;
            int tSid = 0;
            // The dash aims at the target's position when there is a target; otherwise it aims at
            // the cast position.
            Vector3 resTmp = info.target != null ? info.target.position : info.castPos;
           
            // MoveDistance 0 dashes right onto that point and passes the target sid to MoveTo.
            // Otherwise the actor dashes a fixed distance toward it, and tSid stays 0.
            if (info.refSkillInfo.MoveDistance == 0)
            {
                tPos = resTmp;
                tSid = info.target != null ? info.target.sid : 0;
            }
            else
            {
                // If the aim point equals the actor's position, the direction would normalise to
                // zero. The actor's facing is used instead, so the dash still covers its full
                // distance.
                if (resTmp == ob.position)
                {
                    tPos = ob.transform.forward * info.refSkillInfo.MoveDistance / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor + ob.position;
                }
                else
                {
                    // MoveDistance is in hundredths: 300 with a FixCastDisFactor of 1 ends the
                    // dash 3 units from the current position, along the direction toward the aim
                    // point.
                    tPos = (resTmp - ob.position).normalized * info.refSkillInfo.MoveDistance / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor + ob.position;
                }
                // The computed end point is replaced by the nearest NavMesh position found by
                // SkillUtility, so the dash ends on the NavMesh.
                tPos = SkillUtility.GetNavMeshNearestPos(ob.position, tPos, true);
            }

            ob.inForceMove = true;
            
            int speed;
            // With FlyTime 0, speed comes straight from FlySpeed scaled by FixCastDisFactor.
            // Otherwise it is derived from the flat distance with y ignored: 4 units with FlyTime
            // 1000 gives 4 × 100000 / (1000 / 2) = 800.
            if (info.refSkillInfo.FlyTime == 0)
            {
                speed = (int)(info.refSkillInfo.FlySpeed * Singleton<GeneralDefine>.Instance.FixCastDisFactor);
            }
            else
            {
                float tmp = Vector3.Distance(ob.position.SetY(0), tPos.SetY(0));
                speed = (int)(tmp * 100000 / (info.refSkillInfo.FlyTime / 2));
            }
            ob.actorView.SetSpeed(speed);
            // The stop distance is 0.1. tSid is non-zero only when MoveDistance is 0 and there is
            // a target.
            ob.actorView.MoveTo(tPos, 0.1f, tSid, false);
        }
        else
        {
            // This branch needs info.target. The actor is placed StandRadius back from the target
            // along its own facing, snapped to the NavMesh, and the callbacks fire at once because
            // there is no move to wait for.
            Vector3 resTmp = info.target.position - ob.transform.forward * Singleton<GeneralDefine>.Instance.StandRadius;
            Vector3 res = SkillUtility.GetNavMeshNearestPos(ob.position, resTmp, false);
            ob.actorView.SetNextPosition(res);
            //监听补发出去
            if (onHitEvent != null)
            {
                onHitEvent();
            }
            if (onEndEvent != null)
            {
                onEndEvent();
            }
            
        }
    }

    /// <summary>
    /// Arguments are sid and rotation; unknown sids are skipped silently, as in OnCastToIdle.
    /// </summary>
    void OnSetRotation(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Quaternion rot = (Quaternion)_objs[1];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject(sid);
        if (ob != null)
        {
            ob.actorView.FaceTo(rot);
        }
    }

    void OnCastToIdle(params object[] _objs)
    {
        int sid = (int)_objs[0];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject(sid);
        if (ob != null)
        {
            ob.actorView.CastToIdle();
        }
    }

    /// <summary>
    /// Arguments: sid, animation state as int, skill name, effect name, alert position as int,
    /// height, world position. The view is cast to BossView, so this message needs a view of that
    /// type; any other view makes the cast throw.
    /// </summary>
    void OnPreSkill(params object[] _objs)
    {
        int sid = (int)_objs[0];
        StateName animName = (StateName)(int)_objs[1];
        string skillName = (string)_objs[2];
        string effectName = (string)_objs[3];
        AlertEffectPos alertPos  = (AlertEffectPos)(int)_objs[4];
        float height = (float)_objs[5];
        UnityEngine.Vector3 worldPos = (UnityEngine.Vector3)_objs[6];
        Actor ob= Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (ob != null)
        {
			((BossView)ob.actorView).PlayPreAnim(animName, skillName, effectName, alertPos, height,worldPos);
        }
    }

    /// <summary>
    /// The arguments are ignored. The camera keeps its current target and angles and moves to
    /// KillBossDistance, using the fixed timing values passed to ChangeInRealTime.
    /// </summary>
    void OnShowWinTeam(params object[] _objs)
    {
		OrbitFollowCameraCtrl cmtCtrl = OrbitFollowCameraCtrl.inst;
        cmtCtrl.ChangeInRealTime(cmtCtrl.traceTarget, DungeonDefine.Instance.KillBossDistance, cmtCtrl.destCameraRotUp, cmtCtrl.destCameraRotSide,2f, 5f, 2f, 5f, 2f, 5f, 2f, -0.5f);
    }

    /// <summary>
    /// Arguments are sid and a begin flag; only the start of control has an effect here, and the
    /// end does nothing.
    /// </summary>
    void OnBeControlled(params object[] _objs)
    {
        int sid = (int)_objs[0];
        bool isBegin = (bool)_objs[1];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (ob == null)
        {
            Debug.LogWarning("OnBeControlled actor null sid:" + sid);
            return;
        }

        // At the start of control, the move ends and the life bar's cast bar is broken. A bullet
        // time that this actor started itself is also ended through its AnimEventRec.
        if(isBegin)
        {
            ob.OnMoveEnd();
            if (ob.timeScaleBehaviour.inBulletTime)
            {
                // castSid equal to the actor's own sid means this actor is the one that started
                // the bullet time.
                if (ob.timeScaleBehaviour.castSid == sid)
                {
                    AnimEventRec animEvent = ob.GetComponentInChildren<AnimEventRec>();
                    animEvent.OnBulletTimeEnd();
                }
            }
            ob.actorView.lifeBar.BreakCast();
        }
    }

    /// <summary>
    /// Resets fight visuals on every registered view: life bar and head buffs hidden, replaced
    /// material reset, tint back to white (1, 1, 1). Any bullet time a view started itself is
    /// ended, with the pre-cast flash turned off.
    /// </summary>
    void OnEndFight(params object[] _objs)
    {
        foreach (BaseObject ob in Singleton<ObjectViewMgr>.Instance.objectViewList.Values)
        {
            if (ob != null)
            {
                ob.actorView.HideLifeBar();
                // Only the view that cast the bullet time ends it; the cast to Actor assumes that
                // such a caster is an Actor.
                if (ob.timeScaleBehaviour.inBulletTime)
                {
					if (ob.timeScaleBehaviour.castSid == ob.sid)
                    {
                        ActorProjectorMgr.PreCastFlash.gameObject.SetActive(false);
                        ((Actor)ob).OnBulletTimeEnd();
                        
                    }
                }
                ob.actorView.HideAllHeadBuff();
                ob.ResetReplaceMaterial();
                ob.ChangeColor(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Arguments are sid and skill id. The attack type comes from the skill table. Each case sets
    /// CurAttackName first and then starts its animation; PassiveSkill and types without a case
    /// play nothing.
    /// </summary>
    void OnCastPassiveSkill(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int skillid = (int)_objs[1];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnCastPassiveSkill not find:" + sid);
            return;
        }

        // SkillOne and SkillTwo have no case here, unlike in OnCastSkill, so they fall through the
        // switch without animating.
        AttackType attackType = RefSkillInfo.GetAttackType(skillid);
        switch (attackType)
        {
            case AttackType.Attack:
                
                ob.CurAttackName = "Attack_1";
                ob.PlayAnim(StateName.attack);
                break;
            case AttackType.SpecAttack:
                ob.CurAttackName = "Attack_2";
                ob.PlaySpecAtk();
                break;
            case AttackType.AttackThree:
                ob.CurAttackName = "Attack_3";
                ob.PlayAttackThree();
                break;
            case AttackType.Crit:
                ob.CurAttackName = "Critical_1";
                ob.PlayAnim(StateName.critical);
                break;
            case AttackType.Skill:
                ob.CurAttackName = "Skill_1";
                ob.PlayAnim(StateName.castSkill);
                break;
            case AttackType.PassiveSkill:
                break;
        }
    }

    /// <summary>
    /// Arguments: caster sid, target sid, attack type as int, result as int. The caster stops
    /// moving and, when the target view exists, turns toward it. The animation is then picked by
    /// attack type.
    /// </summary>
    void OnCastSkill(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int tSid = (int)_objs[1];
        AttackType attackType = (AttackType)(int)_objs[2];
        AttackResult result = (AttackResult)(int)_objs[3];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        Actor tOb = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(tSid);

        if (null == ob)
        {
            Debug.LogWarning("OnCastSkill not find:" + sid);
            return;
        }
        
        // The move is stopped before the attack animation starts, so a running move does not carry
        // on through the cast.
        ob.PlayStopMove();
        
        if (null != tOb)
        {
            ob.actorView.FaceTo(tOb.transform, true);
        }

        switch (attackType)
        {
            // For a plain attack, a Critical result swaps in the critical animation and name; any
            // other result plays the normal attack.
            case AttackType.Attack:
                if (result == AttackResult.Critical)
                {
                    ob.CurAttackName = "Critical_1";
                    ob.PlayAnim(StateName.critical);
                }
                else
                {
                    ob.CurAttackName = "Attack_1";
                    ob.PlayAnim(StateName.attack);
                }

                break;
            case AttackType.SpecAttack:
                ob.CurAttackName = "Attack_2";
                ob.PlaySpecAtk();
                break;
            case AttackType.Skill:
                {
                    ob.CurAttackName = "Skill_1";
                    // When Skill_1 follows another Skill_1, the view is first forced back to idle
                    // so the repeated cast starts from idle.
                    if (ob.LastAttackName == ob.CurAttackName)
                    {
                        ob.actorView.CastToIdle();
                    }
                    ob.PlayAnim(StateName.castSkill);
                    break;
                }
            case AttackType.SkillOne:
                {
                    ob.CurAttackName = "Skill_2_F";
                    ob.PlayAnim(StateName.castSkillOne);
                    break;
                }
            case AttackType.SkillTwo:
                {
                    ob.CurAttackName = "Skill_3_F";
                    ob.PlayAnim(StateName.castSkillTwo);
                    break;
                }
            case AttackType.PassiveSkill:
                break;
        }
    }

    /// <summary>
    /// Arguments are sid and new base speed. The current SpeedUpRate multiplies it, so 500 at a
    /// rate of 1.2 sets 600.
    /// </summary>
    void OnSpeedChange(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int changeSpeed = (int)_objs[1];
		
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnSpeedChange not find:" + sid);
            return;
        }
        ob.actorView.SetSpeed((int)(changeSpeed * ob.SpeedUpRate));
    }

    /// <summary>
    /// Replaces SpeedUpRate outright, unlike OnSpeedAddUp, which adds to it. Speed is then
    /// reapplied from the fight object's CurSpeed times the new rate.
    /// </summary>
    void OnSpeedUp(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float speedUpRate = (float)_objs[1];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnSpeedChange not find:" + sid);
            return;
        }
        ob.SpeedUpRate = speedUpRate;
        ob.actorView.SetSpeedUp(speedUpRate);

        BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (baseFightObj == null)
        {
            // With no fight object, the NavMeshAgent speed is scaled by 100 to match SetSpeed's
            // integer scale before the rate is applied: an agent speed of 3.5 at rate 2 gives 700.
            ob.actorView.SetSpeed((int)(ob.actorView.GetNavMeshAgent().speed * 100 * ob.SpeedUpRate));
            return;
        }
        ob.actorView.SetSpeed((int)(baseFightObj.CurSpeed * ob.SpeedUpRate));

    }

    /// <summary>
    /// Adds a temporary bonus to SpeedUpRate and schedules ResetSpeedAddUp to subtract the same
    /// amount after RunAdjustTime seconds. Overlapping bonuses therefore unwind one by one: 1.0 +
    /// 0.5 = 1.5, and after the delay 1.5 − 0.5 = 1.0.
    /// </summary>
    void OnSpeedAddUp(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float speedUpRate = (float)_objs[1];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnSpeedChange not find:" + sid);
            return;
        }
        // SetSpeedUp receives the summed rate, so the view sees all active bonuses together.
        ob.SpeedUpRate = ob.SpeedUpRate + speedUpRate;

        ob.actorView.SetSpeedUp(ob.SpeedUpRate);

        BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (baseFightObj == null)
        {
            return;
        }
        ob.actorView.SetSpeed((int)(baseFightObj.CurSpeed * ob.SpeedUpRate));
        // The reset receives the negated rate. It is scheduled only after the fight object check
        // passes, so the early return above skips it.
        Launch.Coroutine(ResetSpeedAddUp(sid, -speedUpRate));

    }

    /// <summary>
    /// Waits RunAdjustTime in scaled time, then adds rate, which is negative, back onto SpeedUpRate
    /// and reapplies speed. If the view was removed meanwhile, the coroutine ends with a warning.
    /// </summary>
    IEnumerator ResetSpeedAddUp(int sid,float rate)
    {

        yield return new WaitForSeconds(Singleton<GeneralDefine>.Instance.RunAdjustTime);

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnSpeedChange not find:" + sid);
            yield break;
        }
        ob.SpeedUpRate = ob.SpeedUpRate + rate;

        ob.actorView.SetSpeedUp(ob.SpeedUpRate);

        BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (baseFightObj == null)
        {
            Debug.LogWarning("ResetSpeedAddUp，找不到对象");
            ob.actorView.SetSpeed((int)(700f * ob.SpeedUpRate));
            yield break;
        }

        ob.actorView.SetSpeed((int)(baseFightObj.CurSpeed * ob.SpeedUpRate));

    }

    void OnAtkSpeedChange(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float atkSpeedRate = (float)_objs[1];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnAtkSpeedChange not find:" + sid);
            return;
        }
        ob.SetAtkAnimSpeed(atkSpeedRate);
    }

    /// <summary>
    /// Arguments are sid and a scale delta. The delta is added to the current scaleValue rather
    /// than replacing it, so 1.0 plus 0.2 gives 1.2.
    /// </summary>
    void OnScaleChange(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float result = (float)_objs[1];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnScaleChange not find:" + sid);
            return;
        }
        ob.SetScale(ob.scaleValue + result);

    }

    /// <summary>
    /// Arguments: sid, current hp, max hp, passed straight to RefreshLifeBar; unknown sids are
    /// ignored without a warning.
    /// </summary>
    void OnHpChange(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int hpTmp = (int)_objs[1];
        int maxHp = (int)_objs[2];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            return;
        }
        ob.actorView.RefreshLifeBar(hpTmp, maxHp);
    }

    /// <summary>
    /// Arguments: sid, AttackResultInfo, hit-animation flag. The life bar is shown, then each
    /// result gets its effect and floating text. Normal and ParryBack share one path split by
    /// element result, Critical has its own effect and number, Miss and Immune show text only,
    /// Parry uses the normal effect with a parry number, and NotShow shows nothing.
    /// </summary>
    void OnInjury(params object[] _objs)
    {
        int sid = (int)_objs[0];
        AttackResultInfo resultInfo = (AttackResultInfo)_objs[1];
        bool isHitAnimEvent = (bool)_objs[2];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnInjury not find:" + sid);
            return;
        }
        if (ob.actorView.lifeBar != null)
        {
            ob.actorView.lifeBar.ShowLifeBar(true);
        }
        //播放伤特效
        //飘血
        switch (resultInfo.result)
        {
            case AttackResult.Normal:
			case AttackResult.ParryBack:
                // The effect is placed at half the agent's height and scaled by radius / 0.5. An
                // agent of radius 0.5 gets scale 1, and one of radius 1 gets scale 2.
                Singleton<GFXPlay>.Instance.Play(ob.gameObject, "E_Damage_1", string.Empty, 2f, ob.actorView.GetNavMeshAgent().height / 2f, ob.actorView.GetNavMeshAgent().radius / 0.5f);
                if (resultInfo.elementResult == ElementResult.Restraint)
                {
                    HeadUpBloodMgr.RestraintDamage(resultInfo.resultValue, ob);
                }
                else if (resultInfo.elementResult == ElementResult.BeRestraint)
                {
                    HeadUpBloodMgr.RefrainedDamage(resultInfo.resultValue, ob);
                }else{
                    HeadUpBloodMgr.Damage(resultInfo.resultValue, ob);
                }
                break;
            case AttackResult.Critical:
                Singleton<GFXPlay>.Instance.Play(ob.gameObject, "E_Critical_Damage_1", string.Empty, 2f, ob.actorView.GetNavMeshAgent().height / 2f, ob.actorView.GetNavMeshAgent().radius / 0.5f);
                HeadUpBloodMgr.CritDamage(resultInfo.resultValue, ob);
                break;
            case AttackResult.Miss:
                HeadUpBloodMgr.DodgeDamage(ob);
                break;
            case AttackResult.Immune:
                HeadUpBloodMgr.ImmuneDamage(ob);
                break;
			case AttackResult.Parry:
                Singleton<GFXPlay>.Instance.Play(ob.gameObject, "E_Damage_1", string.Empty, 2f, ob.actorView.GetNavMeshAgent().height / 2f, ob.actorView.GetNavMeshAgent().radius / 0.5f);
                HeadUpBloodMgr.ParryDamage(resultInfo.resultValue, ob);
				break;
            case AttackResult.NotShow:
                break;
            default:
                break;
        }
        
        // The injury animation plays only when the sender flags a hit animation; the floating
        // numbers above show either way.
        if (isHitAnimEvent)
        {
            ob.PlayAnim(StateName.injury);
        }

        // Only Mob views blink, for 0.3; other actor types skip it.
        Mob mob = ob as Mob;
        if (mob != null)
        {
            mob.Blink(0.3f);
        }

        // The shake plays only while a replacement material is on the actor.
        if(ob.InReplaceMaterial())
        {
            ob.Shake();
        }
    }

    /// <summary>
    /// Argument is the sid. In Arena, a dying player that holds the camera focus passes it to a
    /// random player of the same group. The death state is then applied.
    /// </summary>
    void OnDie(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnDie not find:" + sid);
            return;
        }

        if (ob is Player && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
        {
            Player player = ob as Player;
            if (Singleton<FocusActor>.Instance.Target == player)
            {
                List<Player> playerList = Singleton<ObjectViewMgr>.Instance.GetGroupList<Player>(player.groupType);
                if (playerList.Count > 0)
                {
                    // Random.Range with int bounds excludes the upper bound, so index stays within
                    // 0..Count−1.
                    int index = UnityEngine.Random.Range(0, playerList.Count);
                    Singleton<FocusActor>.Instance.SetTarget(playerList[index]);
                }
            }
        }

        //死亡开始
        Mob mob = ob as Mob;
        if (mob != null)
        {
            mob.StopBlink();
        }
        // Death clears the outline, movement, CurAttackName, life bar, warning range, replaced
        // material and tint, and marks isDead. It then hides the group ring with the call that
        // matches the actor's side.
        ob.Outline(false);
        ob.PlayStopMove();
        ob.CurAttackName = string.Empty;
        ob.PlayAnim(StateName.death);
        ob.actorView.HideLifeBar();
        ob.HideWarningRange();
        ob.isDead = true;
        ob.ResetReplaceMaterial();
        ob.ChangeColor(1, 1, 1);
        if (ob.groupType == FightGroupType.Attacker)
        {
            ActorProjectorMgr.HideAttackerRing(ob.actorView.groupRing);
        }
        else
        {
            ActorProjectorMgr.HideDefenderRing(ob.actorView.groupRing);
        }

        // As in OnBeControlled, only a bullet time this actor started itself is ended here.
        if (ob.timeScaleBehaviour.inBulletTime)
        {
            if (ob.timeScaleBehaviour.castSid == sid)
            {
                AnimEventRec animEvent = ob.GetComponentInChildren<AnimEventRec>();
                animEvent.OnBulletTimeEnd();
            }
        }

        // The target-lock marker is hidden only if it currently points at this sid.
        if (ActorProjectorMgr.targetSid == sid)
        {
            ActorProjectorMgr.HideTargetLock();
        }
    }

    /// <summary>
    /// Arguments are sid and a play-animation flag. With the flag set, the injury and death states
    /// are stopped and isDead is cleared. Without it, the actor is stopped and put into the death
    /// animation, and isDead keeps its value.
    /// </summary>
    void OnReBirth(params object[] _objs)
    {
        int sid = (int)_objs[0];
		bool isPlayAnim = (bool)_objs[1];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnReBirth not find:" + sid);
            return;
        }
		if (isPlayAnim)
		{
			ob.actorView.StopAnim(StateName.injury);
			ob.actorView.StopAnim(StateName.death);
			ob.isDead = false;
		}else{
			ob.PlayStopMove();
			ob.CurAttackName = string.Empty;
			ob.PlayAnim(StateName.death);
            ob.ResetReplaceMaterial();
		}
    }

    void OnVictory(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnDie not find:" + sid);
            return;
        }

        ob.PlayAnim(StateName.victory);
    }

    /// <summary>
    /// Arguments are sid and a flag: true starts the knock-down animation, false stops it.
    /// </summary>
    void OnKnockDown(params object[] _objs)
    {
        int sid = (int)_objs[0];
        bool isKnockDown = (bool)_objs[1];
        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnDie not find:" + sid);
            return;
        }

        if (isKnockDown)
        {
            ob.PlayAnim(StateName.knockDown);
        }
        else
        {
            ob.actorView.StopAnim(StateName.knockDown);
        }
    }

    /// <summary>
    /// Arguments are sid, amount and flag. The flag chooses one output only: true plays the
    /// Aperture effect without a number, false shows the amount as a floating heal number without
    /// the effect.
    /// </summary>
    void OnHeal(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int result = (int)_objs[1];
        bool isHeal = (bool)_objs[2];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnHeal not find:" + sid);
            return;
        }
        if (isHeal)
        {
            //播放治疗特效
            Singleton<GFXPlay>.Instance.Play(ob.gameObject, "Aperture", string.Empty, 1f, ob.actorView.GetNavMeshAgent().height / 2f, ob.actorView.GetNavMeshAgent().radius / 0.5f);
        }
        else
        {
            HeadUpBloodMgr.AddBlood(result, ob);
        }
    }

    /// <summary>
    /// Plays Aperture_2, sized from the agent in the same way as the injury effects.
    /// </summary>
    void OnShowEnergyEffect(params object[] _objs)
    {
        int sid = (int)_objs[0];

        Actor ob = Singleton<ObjectViewMgr>.Instance.GetObject<Actor>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnShowEnergyEffect not find:" + sid);
            return;
        }
        Singleton<GFXPlay>.Instance.Play(ob.gameObject, "Aperture_2", string.Empty, 1f, ob.actorView.GetNavMeshAgent().height / 2f, ob.actorView.GetNavMeshAgent().radius / 0.5f);
    }

    /// <summary>
    /// Arguments: effect name, skill info, attacker sid, hit action, end action. A bullet needs
    /// both the view and the fight object for the sid; if either is missing, nothing is created.
    /// </summary>
    void OnCreatBullet(params object[] _objs)
    {
        string effName = (string)_objs[0];

        SkillActualInfo actualInfo = (SkillActualInfo)_objs[1];

        int sid = (int)_objs[2];
        Action hitAction = (Action)_objs[3];
        Action endAction = (Action)_objs[4];
        BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject(sid);
        BaseFightObj attackObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (baseObject == null || attackObj == null)
        {
            return;
        }

        GameObject attachObject = new GameObject();
        // The new GameObject starts at the attacker's position, raised by its bone offset, and
        // faces the attacker's rotation.
        attachObject.transform.position = baseObject.position.SetY(baseObject.position.y + baseObject.GetBoneOffset());
        attachObject.transform.rotation = baseObject.transform.rotation;

        // An empty name only logs an error; the bullet object is still created, just without an
        // effect playing on it.
        if (effName != string.Empty)
        {
            Singleton<GFXPlay>.Instance.Play(attachObject, effName, string.Empty, -1f, 0f, 1f);
        }
        else
        {
            Debug.LogError("飞行子弹 不填特效 你在搞笑！！！！！！！！！！！ skillID:" + actualInfo.refSkillInfo.SkillId);
        }
        // BulletBasic receives the fight object, skill info, effect name and both callbacks, so
        // those callbacks fire from the bullet rather than from this handler.
        BulletBasic bullet = attachObject.AddComponent<BulletBasic>();
        attachObject.name = effName;
        bullet.Init(attackObj, actualInfo, effName, hitAction, endAction);
    }

    /// <summary>
    /// Arguments: sid, effect name, play type as int, hasAnimaEvent flag. In both play types the
    /// flag chooses Play on the object or PlayInPos at its position. Immediately plays now;
    /// WaitAnimEvent stores the play in effectPlayAction, replacing any earlier one.
    /// </summary>
    void OnPlayEffect(params object[] _objs)
    {
        int sid = (int)_objs[0];
        string effectName = (string)_objs[1];
        EffectPlayType playType = (EffectPlayType)(int)_objs[2];
        bool hasAnimaEvent = (bool)_objs[3];
        BaseObject ob =Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob != null)
        {
            switch (playType)
            {
                case EffectPlayType.WaitAnimEvent:
                    {
                        if (hasAnimaEvent)
                        {
                            // When the stored action is called later, it plays only if the fight
                            // object still exists and a skill is being cast (castSkillId not 0).
                            // The effect name must also be that skill's AttackPhase or
                            // CritAttackPhase effect, so a stored action that does not match the
                            // current cast does nothing.
                            ob.effectPlayAction = () =>
                            {
                                BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
                                if (baseFightObj == null)
                                {
                                    return;
                                }
                                if (baseFightObj.skillInfoMng.castSkillId == 0)
                                {
                                    return;
                                }
                                RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(baseFightObj.skillInfoMng.castSkillId);
                                if (skillInfo == null)
                                {
                                    return;
                                }
                                RefSkillEffect skillEffectInfo = RefSkillEffect.GetSkillEffect(skillInfo.EffectId);
                                if (skillEffectInfo == null)
                                {
                                    return;
                                }
                                if (skillEffectInfo.AttackPhase != effectName
                                    && skillEffectInfo.CritAttackPhase != effectName)
                                {
                                    return;
                                }
                                Singleton<GFXPlay>.Instance.Play(ob.gameObject, effectName, string.Empty, -1f, 0, ob.scaleValue);
                            };
                        }
                        else
                        {
                            // Same checks as the branch above; only the play call differs, using
                            // PlayInPos.
                            ob.effectPlayAction = () =>
                            {
                                BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
                                if (baseFightObj == null)
                                {
                                    return;
                                }
                                if (baseFightObj.skillInfoMng.castSkillId == 0)
                                {
                                    return;
                                }
                                RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(baseFightObj.skillInfoMng.castSkillId);
                                if (skillInfo == null)
                                {
                                    return;
                                }
                                RefSkillEffect skillEffectInfo = RefSkillEffect.GetSkillEffect(skillInfo.EffectId);
                                if (skillEffectInfo == null)
                                {
                                    return;
                                }
                                if (skillEffectInfo.AttackPhase != effectName
                                    && skillEffectInfo.CritAttackPhase != effectName)
                                {
                                    return;
                                }
                                Singleton<GFXPlay>.Instance.PlayInPos(ob.gameObject, effectName, string.Empty, -1f, 0, ob.scaleValue);
                            };
                        }
                    } break;
                // Plays at once with no skill checks.
                case EffectPlayType.Immediately:
                    {
                        if (hasAnimaEvent)
                        {
                            Singleton<GFXPlay>.Instance.Play(ob.gameObject, effectName, string.Empty, -1f, 0, ob.scaleValue);
                        }
                        else
                        {
                            Singleton<GFXPlay>.Instance.PlayInPos(ob.gameObject, effectName, string.Empty, -1f, 0, ob.scaleValue);
                        }
                    } break;
            }
        }
    }

    /// <summary>
    /// Arguments are sid and effect name. The effect is stopped on the object and the head-buff
    /// entry under that key is removed.
    /// </summary>
    void OnStopEffect(params object[] _objs)
    {
        int sid = (int)_objs[0];
        string effectName = (string)_objs[1];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob != null)
        {
            Singleton<GFXPlay>.Instance.Stop(ob.gameObject, effectName);
            // The buff key must match the one built in OnPlayBuffEffect, which appends the skill
            // id: a buff's stop sends its effect name with that id already appended (BuffObj).
            ob.actorView.RemoveBuff(ob.gameObject.GetInstanceID() + effectName);
        }
    }

    /// <summary>
    /// Arguments: sid, effect name, position as int, skill id. Height depends on position: Head
    /// uses the full view height, Body half of it, and Foot or any unknown value 0.
    /// </summary>
    void OnPlayBuffEffect(params object[] _objs)
    {
        int sid = (int)_objs[0];
        string effectName = (string)_objs[1];
        EffectPos effectPos = (EffectPos)(int)_objs[2];
        int skillId = (int)_objs[3];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob == null)
        {
            return;
        }
        float hoverHeight;
        switch (effectPos)
        {
            case EffectPos.Head:
                hoverHeight = ob.actorView.GetHeight();
                break;
            case EffectPos.Body:
                hoverHeight = ob.actorView.GetHeight() / 2;
                break;
            case EffectPos.Foot:
            default:
                hoverHeight = 0;
                break;
        }
        // The skill id goes in as the effect's second name argument, so the same effect from two
        // skills is played under two different ids.
        Singleton<GFXPlay>.Instance.Play(ob.gameObject, effectName,
            skillId.ToString(), -1f, hoverHeight, ob.scaleValue);
        // Only head effects become buffs. The key is instance id + name + skill id: instance 1234,
        // effect "Burn", skill 56 gives "1234Burn56".
        if (effectPos == EffectPos.Head)
        {
            ob.actorView.AddBuff(ob.gameObject.GetInstanceID() + effectName + skillId.ToString());
        }
    }

    /// <summary>
    /// Arguments: sid, then red, green and blue as floats. OnEndFight and OnDie reset the tint with
    /// 1, 1, 1.
    /// </summary>
    void OnChangeColor(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float colorR = (float)_objs[1];
        float colorG = (float)_objs[2];
        float colorB = (float)_objs[3];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob == null)
        {
            Debug.LogWarning("OnChangeColor find baseObject fail：" + sid);
            return;
        }
        ob.ChangeColor(colorR, colorG, colorB);
    }

    void OnReplaceMat(params object[] _objs)
    {
        int sid = (int)_objs[0];
        Material mat = (Material)_objs[1];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob == null)
        {
            Debug.LogWarning("OnChangeColor find baseObject fail：" + sid);
            return;
        }
        // A null material argument restores the original material; a non-null one is swapped in.
        if (mat == null)
        {
            ob.ResetReplaceMaterial();
        }
        else
        {
            ob.ReplaceMaterial(mat);
        }
    }

    /// <summary>
    /// Does nothing once the current dungeon reports IsEnd. Otherwise it takes sid, count, position
    /// and callback, and spawns one coin object per unit of count.
    /// </summary>
    void OnShowGoldCoin(params object[] _objs)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null &&
            Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
        {
            return;
        }

        int sid = (int)_objs[0];
        int coin = (int)_objs[1];
        Vector3 pos = (Vector3)_objs[2];
        Action callback = (Action)_objs[3];

        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnShowGoldCoin null");
            return;
        }

        // A coin count of 0 or less runs the loop zero times.
        for (int i = 0; i < coin; i++)
        {
            GameObject goldCoin = ActorProjectorMgr.GetGoldCoin();
            GoldCoinCtrl goldCoinCtrl = goldCoin.GetComponent<GoldCoinCtrl>();
            // Init runs only while the combat window has a gold icon. Each coin starts 0.5 above
            // pos and is given that icon and the callback.
            if(BaseWindowWrapper<CombatWindow>.instance.sptGoldIcon != null)
            {
                goldCoinCtrl.Init(pos.SetY(pos.y + 0.5f), BaseWindowWrapper<CombatWindow>.instance.sptGoldIcon.gameObject, callback);
            }
        }
    }

    /// <summary>
    /// Arguments: sid, count, position, callback. The pickups are aimed at the attacker nearest the
    /// source within MaxRange.
    /// </summary>
    void OnShowBlood(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int num = (int)_objs[1];
        Vector3 pos = (Vector3)_objs[2];
        Action callback = (Action)_objs[3];

        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnShowGoldCoin null");
            return;
        }

        // If no attacker is in range, or the nearest has no view, nothing spawns and the callback
        // is not used.
        BaseFightObj nearestObj = SkillUtility.GetNearestObj(ob.position, Singleton<ObjectControlMgr>.Instance.attackObjList, Singleton<GeneralDefine>.Instance.MaxRange);
        if (nearestObj == null)
        {
            return;
        }
        BaseObject nextBaseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(nearestObj.sid);
        if (nextBaseObject == null)
        {
            return;
        }
        // Each pickup starts 0.5 above pos and is aimed at the nearest attacker's object with the
        // same callback.
        for (int i = 0; i < num; i++)
        {
            GameObject goldCoin = ActorProjectorMgr.GetBlood();
            BloodCtrl goldCoinCtrl = goldCoin.GetComponent<BloodCtrl>();
            goldCoinCtrl.Init(pos.SetY(pos.y + 0.5f), nextBaseObject.gameObject, callback);
        }
    }

    /// <summary>
    /// Same flow as OnShowBlood, but the objects come from GetEnergy; they are still driven by
    /// BloodCtrl.
    /// </summary>
    void OnShowEnergy(params object[] _objs)
    {
        int sid = (int)_objs[0];
        int num = (int)_objs[1];
        Vector3 pos = (Vector3)_objs[2];
        Action callback = (Action)_objs[3];

        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (null == ob)
        {
            Debug.LogWarning("OnShowEnergy null");
            return;
        }

        BaseFightObj nearestObj = SkillUtility.GetNearestObj(ob.position, Singleton<ObjectControlMgr>.Instance.attackObjList, Singleton<GeneralDefine>.Instance.MaxRange);
        if (nearestObj == null)
        {
            return;
        }
        BaseObject nextBaseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(nearestObj.sid);
        if (nextBaseObject == null)
        {
            return;
        }
        for (int i = 0; i < num; i++)
        {
            GameObject goldCoin = ActorProjectorMgr.GetEnergy();
            BloodCtrl goldCoinCtrl = goldCoin.GetComponent<BloodCtrl>();
            goldCoinCtrl.Init(pos.SetY(pos.y + 0.5f), nextBaseObject.gameObject, callback);
        }
    }

    /// <summary>
    /// Argument is the sid; both the view and the fight object must exist.
    /// </summary>
    void OnCastStart(params object[] _objs)
    {
        int sid = (int)_objs[0];

        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        BaseFightObj fightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (ob == null || fightObj == null)
        {
            return;
        }
        // The cast bar and the window-bus MobSkill message appear only for non-attackers casting
        // their active skill, outside Arena. Cast time and icon are looked up by the view's
        // cardId.
        if (fightObj.fightGroupType != FightGroupType.Attacker 
            && fightObj.activeSkillId == fightObj.skillInfoMng.castSkillId 
            && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Arena)
        {
            ob.actorView.lifeBar.StartCastBar(RefAnimationEventStats.GetCastTime(ob.cardId), RefAnimationEventStats.GetSkillIcon(ob.cardId));
            WinMsg.SendMsg(WinMsgType.MobSkill, sid, fightObj.RefreshId);
        }
    }

    /// <summary>
    /// Changes only this object's timeScaleBehaviour; the global time scale is left alone.
    /// </summary>
    void OnAnimSpeedChange(params object[] _objs)
    {
        int sid = (int)_objs[0];
        float result = (float)_objs[1];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob != null)
        {
			ob.timeScaleBehaviour.ChangeSpeed(result, false);
        }
    }

    /// <summary>
    /// Turns on the radial blur, plays the defeat sound and swings the camera onto the boss for
    /// ShowKillBossTime. Global time then drops to KillBossTimeScale until ResetShowBoss restores
    /// it.
    /// </summary>
    void OnShowKillBoss(params object[] _objs)
    {
        int sid = (int)_objs[0];
        BaseObject ob = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (ob == null)
        {
            return;
        }
        DungeonStage.RaidalBlur.IsOpen(true);
        SoundManager.instance.PlaySoundWithName("Boss_defeat");
		OrbitFollowCameraCtrl cmtCtrl = OrbitFollowCameraCtrl.inst;
        cmtCtrl.ChangeInRealTime(ob.transform, DungeonDefine.Instance.KillBossDistance, cmtCtrl.destCameraRotUp, cmtCtrl.destCameraRotSide,
            Singleton<GeneralDefine>.Instance.ShowKillBossTime, 5f, 2f, 5f, 2f, 5f, 2f, -0.5f);

        // Slows the whole game, so anything timed in scaled time during the slow motion runs
        // longer.
        PauseControl.ChangeGameSpeed(Singleton<GeneralDefine>.Instance.KillBossTimeScale);
        Launch.Coroutine(ResetShowBoss(Singleton<GeneralDefine>.Instance.ShowKillBossTime));
    }

    /// <summary>
    /// Waits on realtimeSinceStartup, because scaled waits would stretch while the game is slowed.
    /// It then eases the time scale back, fades the blur and, except in TDDefense, returns the
    /// camera to the dungeon's offset object.
    /// </summary>
    IEnumerator ResetShowBoss(float _stopTime)
    {
        float startRealTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startRealTime < _stopTime)
        {
            yield return null;
        }
        // Over 0.2, the curve's value maps to KillBossTimeScale + (1 − KillBossTimeScale) × value.
        // With a scale of 0.2 and a value of 0.5 that gives 0.2 + 0.8 × 0.5 = 0.6; the finish
        // callback sets exactly 1.
        GuiCurve.StartCurve("fadeout", "RaidalBlurFadeout", 0.2f, 0, 1, (_value) =>
        {
            float timeScale = Singleton<GeneralDefine>.Instance.KillBossTimeScale + (1-Singleton<GeneralDefine>.Instance.KillBossTimeScale) * _value;
            PauseControl.ChangeGameSpeed(timeScale);
        },
        () =>
        {
            PauseControl.ChangeGameSpeed(1);
        });
        PauseControl.ChangeGameSpeed(1);//设置timeScale为1就会跳出协程，只能在内部下设置timeScale
        DungeonStage.RaidalBlur.Fadeout();
        yield return new WaitForSeconds(0.5f);
        // The camera move back lasts KillBossBackTime plus one second.
        float showTime = Singleton<GeneralDefine>.Instance.KillBossBackTime + 1f;
        OrbitFollowCameraCtrl ofcc = OrbitFollowCameraCtrl.inst;
        // TDDefense skips the camera return. Every other dungeon type must be a NormalDungeon for
        // the cast below to succeed.
        if(Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
        {
            //守护塔副本不使用相机偏移集合对象   作为相机的跟随对象
            ;
        }
        else
        {
            Transform targetTransfrom = ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).GetCameraOffsetGo().transform;
            ofcc.ChangeInRealTime(targetTransfrom, DungeonDefine.Instance.KillBossDistance, ofcc.destCameraRotUp, ofcc.destCameraRotSide,
                showTime, 5f, 2f, 5f, 2f, 5f, 2f, -0.5f);
        }
    }

    /// <summary>
    /// Arguments are sid and a camera flag; the whole handler is skipped in TDDefense.
    /// </summary>
    void OnShowActiveSkill(params object[] _objs)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
        {
            return;
        }

        int sid = (int)_objs[0];
		bool isChangeCamera = (bool)_objs[1];
        BaseObject obBase = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (obBase == null)
        {
            return;
        }
        // A reset still pending from an earlier skill runs first, so the values saved below are
        // the normal camera settings rather than an earlier close-up.
        if (OrbitFollowCameraCtrl.inst.skillResetHandle != null)
        {
            OrbitFollowCameraCtrl.inst.skillResetHandle();
            OrbitFollowCameraCtrl.inst.skillResetHandle = null;
        }

        // The shake parent is turned to the caster's yaw plus 90°, so a caster facing 30° gives
        // the shake parent 120°.
        Singleton<DungeonMgr>.Instance.CurDungeon.shakeGoParent.transform.eulerAngles = new Vector3(0, obBase.transform.eulerAngles.y + 90, 0);
        // These saved values are what the reset handle restores later. In Teach dungeons, distance
        // and target are replaced by MediumCameraDistance and the focus actor.
        float curCameraDistance = OrbitFollowCameraCtrl.inst.destDistance;
        float curCameraRotUp = OrbitFollowCameraCtrl.inst.destCameraRotUp;
        Transform curTarget = OrbitFollowCameraCtrl.inst.traceTarget;

        if(Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach)
        {
            curCameraDistance = DungeonDefine.Instance.MediumCameraDistance;
            curTarget = Singleton<FocusActor>.Instance.Target.transform;
        }

        // In Arena the camera always follows the caster with skill damping. Elsewhere the close-up
        // distance, angle and offset apply only when isChangeCamera is set, and the caster is
        // tracked only when SkillCameraToCast is also on.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
        {
            OrbitFollowCameraCtrl.inst.traceTarget = obBase.transform;
            OrbitFollowCameraCtrl.inst.moveDampingDuration = DungeonDefine.Instance.SkillMoveDampingDuration;
        }
		else if(isChangeCamera)
        {
            OrbitFollowCameraCtrl.inst.destDistance = DungeonDefine.Instance.SkillDistance;
			OrbitFollowCameraCtrl.inst.destCameraRotUp = DungeonDefine.Instance.SkillRotUp;
			if (Singleton<GeneralDefine>.Instance.SkillCameraToCast)
            {
                OrbitFollowCameraCtrl.inst.traceTarget = obBase.transform;
            }
			OrbitFollowCameraCtrl.inst.offset = new Vector3(0, DungeonDefine.Instance.SkillOffsetY, 0);
		}
        // The closure captures the saved values. It runs either when the next skill starts or from
        // ResetSkillFocus, and is cleared after running, so each reset happens once.
        OrbitFollowCameraCtrl.inst.skillResetHandle = () =>
            {
                ResetSkillFoucs(isChangeCamera, curCameraDistance, curCameraRotUp, curTarget);
            };
        Launch.Coroutine(ResetSkillFocus(obBase));
        // After the camera work, only attackers whose card and model exist and name a non-empty
        // SkillSound play it; every other case returns early.
        BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
        if (baseFightObj == null)
        {
            return;
        }
        if (baseFightObj.fightGroupType == FightGroupType.Defender)
        {
            return;
        }
        RefCard refCard = RefCard.GetCardData(baseFightObj.cardId);
        if (refCard == null)
        {
            return;
        }
        RefModel refModel = RefModel.GetModel(refCard.ModelID);
        if (refModel == null)
        {
            return;
        }
        if (refModel.SkillSound == string.Empty)
        {
            return;
        }
		SoundManager.instance.PlaySound(refModel.SkillSound, 0f);
    }

    /// <summary>
    /// Waits one scaled second, then for as long as the caster stays in bullet time. It then runs
    /// and clears the pending reset, unless another skill has already done so.
    /// </summary>
    IEnumerator ResetSkillFocus(BaseObject baseObj)
    {
        yield return new WaitForSeconds(1f);//技能演出长度
        while (baseObj.timeScaleBehaviour.inBulletTime)
        {
            yield return null;
        }
        if (OrbitFollowCameraCtrl.inst.skillResetHandle != null)
        {
            OrbitFollowCameraCtrl.inst.skillResetHandle();
            OrbitFollowCameraCtrl.inst.skillResetHandle = null;
        }
    }

    /// <summary>
    /// Undoes OnShowActiveSkill. Arena goes back to the arena's camera-offset object with normal
    /// damping. Elsewhere, only if the skill changed the camera, distance, angle and offset are
    /// restored, and the target too when SkillCameraToCast is on. Nothing happens once there is no
    /// current dungeon.
    /// </summary>
    private void ResetSkillFoucs(bool isChangeCamera, float curDistance, float curRotUp, Transform curTarget)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
        {
            return;
        }

        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
        {
            OrbitFollowCameraCtrl.inst.traceTarget = ((ArenaDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).cameraOffsetGo.transform;
            OrbitFollowCameraCtrl.inst.moveDampingDuration = DungeonDefine.Instance.MoveDampingDuration;
        }
		else if(isChangeCamera)
        {
            OrbitFollowCameraCtrl.inst.destDistance = curDistance;
            OrbitFollowCameraCtrl.inst.destCameraRotUp = curRotUp;
			if (Singleton<GeneralDefine>.Instance.SkillCameraToCast)
            {
                OrbitFollowCameraCtrl.inst.traceTarget = curTarget;
            }
			OrbitFollowCameraCtrl.inst.offset = Vector3.zero;
		}
    }

    /// <summary>
    /// Points an indicator from the focus actor to the boss; both the focus target and the boss
    /// view must exist when this arrives.
    /// </summary>
    void OnBossDungeonStart(params object[] _objs)
    {
        int sid = (int)_objs[0];
        BaseObject bossObj = Singleton<ObjectViewMgr>.Instance.GetObject(sid);

        ActorProjectorMgr.SetPointToBoss(Singleton<FocusActor>.Instance.Target.gameObject, bossObj.gameObject);
    }

    /// <summary>
    /// Hides the indicator that OnBossDungeonStart set.
    /// </summary>
    void OnBossAppear(params object[] _objs)
    {
        ActorProjectorMgr.HidePointToBoss();
    }

    /// <summary>
    /// A window-bus handler. For each attacker fight object it sends ShowTeamSkillDesc on the Send
    /// bus, which OnShowTeamSkillDesc here receives. Every entry must be a PlayerFightObj for the
    /// cast to succeed.
    /// </summary>
    void OnBeginCombat(params object[] _objs)
    {
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if (obj != null)
            {
                Send.SendMsg(SendType.ShowTeamSkillDesc, obj.sid, ((PlayerFightObj)obj).TeamSkillDesc());
            }
        }
    }

    /// <summary>
    /// Arguments are sid and text; the text is shown on the life bar, and unknown sids are skipped.
    /// </summary>
    void OnShowTeamSkillDesc(params object[] _objs)
    {
        int sid = (int)_objs[0];
        string teamSkillDesc = (string)_objs[1];
        BaseObject baseObj = Singleton<ObjectViewMgr>.Instance.GetObject(sid);
        if (baseObj == null)
        {
            return;
        }
        baseObj.actorView.lifeBar.ShowAttribute(teamSkillDesc);
    }

    /// <summary>
    /// A debug aid that does nothing unless DebugScene.ShowSkillRange is set. The two int arguments
    /// depend on the range type: Circle uses args1 as radius, Line uses args2 as width and args1 as
    /// length, and Sector uses args1 as radius and args2 as angle in degrees. Distances are in
    /// hundredths times FixCastDisFactor.
    /// </summary>
    void OnDrawSkillRange(params object[] _objs)
    {
        if (!DebugScene.ShowSkillRange)
        {
            return;
        }

        int sid = (int)_objs[0];
        RangeType rangeType = (RangeType)(int)_objs[1];
        Vector3 startPos = (Vector3)_objs[2];
        int targetArgs1 = (int)_objs[3];
        int targetArgs2 = (int)_objs[4];

        BaseObject baseObj = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
        if (baseObj == null)
        {
            return;
        }
        // The LineRenderer is added to the object the first time and reused on later draws.
        LineRenderer lineRenderer = baseObj.gameObject.GetComponent<LineRenderer>();
        if (lineRenderer == null)
        {
            lineRenderer = baseObj.gameObject.AddComponent<LineRenderer>();
            lineRenderer.SetWidth(0.1f, 0.1f);
        }
        // Unknown range types get an empty list, so the line is cleared rather than left from an
        // earlier draw.
        List<Vector3> rangeDraws = null;
        switch (rangeType)
        {
            case RangeType.Circle:
                rangeDraws = GetCircleDraw(startPos, targetArgs1 / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor);
                break;
            case RangeType.Line:
                rangeDraws = GetLineDraw(startPos, baseObj.transform.rotation, targetArgs2 / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor, targetArgs1 / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor);
                break;
            case RangeType.Sector:
                rangeDraws = GetSectorDraw(startPos, baseObj.transform.rotation, targetArgs1 / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor, targetArgs2);
                break;
            default:
                rangeDraws = new List<Vector3>();
                break;
        }
        // The vertex count is set before the points are written by index. Each point is lifted 0.5
        // above its y so the outline shows above the ground.
        lineRenderer.SetVertexCount(rangeDraws.Count);
        int i = 0;
        foreach (Vector3 drawPos in rangeDraws)
        {
            lineRenderer.SetPosition(i, drawPos.SetY(drawPos.y + 0.5f));
            i++;
        }
        // The outline is cleared after 0.5 s of scaled time by HideDrawRange.
        baseObj.StartCoroutine(HideDrawRange(lineRenderer));
    }

    IEnumerator HideDrawRange(LineRenderer lineRender)
    {
        yield return new WaitForSeconds(0.5f);
        // Unity's bool check on the component is false when it has been destroyed during the wait,
        // so a destroyed renderer is skipped.
        if (lineRender)
        {
            lineRender.SetVertexCount(0);
        }
    }

    /// <summary>
    /// Approximates the circle with an octagon: eight points at 45° steps starting from +x, with a
    /// ninth repeating the first to close the loop.
    /// </summary>
    List<Vector3> GetCircleDraw(Vector3 _rangeBeginPos, float _radius)
    {
        List<Vector3> posList = new List<Vector3>();
        // drawB3R is r·cos 45° = r·√2/2, the x and z offset of the diagonal points; for r = 2 it
        // is about 1.414.
        float drawB3R = Mathf.Sqrt(2) / 2 * _radius;
        posList.Add(new Vector3(_rangeBeginPos.x + _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        posList.Add(new Vector3(_rangeBeginPos.x + drawB3R, _rangeBeginPos.y, _rangeBeginPos.z + drawB3R));
        posList.Add(new Vector3(_rangeBeginPos.x, _rangeBeginPos.y, _rangeBeginPos.z + _radius));
        posList.Add(new Vector3(_rangeBeginPos.x - drawB3R, _rangeBeginPos.y, _rangeBeginPos.z + drawB3R));
        posList.Add(new Vector3(_rangeBeginPos.x - _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        posList.Add(new Vector3(_rangeBeginPos.x - drawB3R, _rangeBeginPos.y, _rangeBeginPos.z - drawB3R));
        posList.Add(new Vector3(_rangeBeginPos.x, _rangeBeginPos.y, _rangeBeginPos.z - _radius));
        posList.Add(new Vector3(_rangeBeginPos.x + drawB3R, _rangeBeginPos.y, _rangeBeginPos.z - drawB3R));
        posList.Add(new Vector3(_rangeBeginPos.x + _radius, _rangeBeginPos.y, _rangeBeginPos.z));
        return posList;
    }

    /// <summary>
    /// Builds a rectangle from the start point: corners width/2 to the left and right of the
    /// rotation, pushed forward by the height. Five points are returned, the last repeating the
    /// first. Width 2 and height 5 give corners 1 unit to each side and 5 ahead.
    /// </summary>
    List<Vector3> GetLineDraw(Vector3 _startPos, Quaternion _rotation, float _width, float _height)
    {
        float drawTmp = _width / 2;
        Vector3 tmp0 = _startPos + _rotation * Vector3.left * drawTmp;
        Vector3 tmp1 = _startPos + _rotation * Vector3.right * drawTmp;
        Vector3 tmp2 = tmp0 + _rotation * Vector3.forward * _height;
        Vector3 tmp3 = tmp1 + _rotation * Vector3.forward * _height;
        List<Vector3> posList = new List<Vector3>();
        posList.Add(tmp0);
        posList.Add(tmp2);
        posList.Add(tmp3);
        posList.Add(tmp1);
        posList.Add(tmp0);
        return posList;
    }

    /// <summary>
    /// Outlines a fan: start, left edge, a left point at a quarter of the angle, straight ahead,
    /// then the mirrored right points and back to start. _angle is the full width in degrees.
    /// </summary>
    List<Vector3> GetSectorDraw(Vector3 _startPos, Quaternion _rotation, float _radius, float _angle)
    {
        // Halves the angle and converts it to radians. For 90° and radius 4, each edge lies 4·sin
        // 45° ≈ 2.83 to the side and 4·cos 45° ≈ 2.83 forward.
        float angle = _angle / 2 * Mathf.PI / 180f;
        float drawTmp = _radius * Mathf.Sin(angle);
        float drawTmp1 = _radius * Mathf.Cos(angle);
        float angle1 = angle / 2;
        float drawTmp2 = _radius * Mathf.Sin(angle1);
        float drawTmp3 = _radius * Mathf.Cos(angle1);

        Vector3 tmp1 = _startPos + _rotation * Vector3.left * drawTmp + _rotation * Vector3.forward * drawTmp1;
        Vector3 tmp01 = _startPos + _rotation * Vector3.left * drawTmp2 + _rotation * Vector3.forward * drawTmp3;
        Vector3 tmp2 = _startPos + _rotation * Vector3.right * drawTmp + _rotation * Vector3.forward * drawTmp1;
        Vector3 tmp02 = _startPos + _rotation * Vector3.right * drawTmp2 + _rotation * Vector3.forward * drawTmp3;
        Vector3 tmpm = _startPos + _rotation * Vector3.forward * _radius;

        List<Vector3> posList = new List<Vector3>();
        posList.Add(_startPos);
        posList.Add(tmp1);
        posList.Add(tmp01);
        posList.Add(tmpm);
        posList.Add(tmp02);
        posList.Add(tmp2);
        posList.Add(_startPos);
        return posList;
    }
}
