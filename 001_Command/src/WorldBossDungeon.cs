/*
 * A boss dungeon with a single world boss whose starting HP comes from the given value, raised to
 * at least 1. It creates the boss from the world boss table at a configured spawn point, sets
 * every attacker to auto-cast and auto-select, and grants weekly and daily bonus skills to
 * matching heroes. During the fight it reports the time left before the over limit, and once total
 * time is reached it swaps the boss's AI commands for a final list one time. A kill-player message
 * or OverFightHandle drops every attacker's HP to 0, and win and loss open the same end window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossDungeon : BossDungeon
{
    /// <summary>
    /// Set when the final command list replaces the boss's AI commands, so UpdateBattleTime makes
    /// the swap only once.
    /// </summary>
    public bool isReplaceCommand = false;
    private List<RefBossAI> finalCommandList = new List<RefBossAI>();
    public WorldBossDungeon(int _curBossHp)
        : base(_curBossHp, 1)
    {
        dungeonType = DungeonType.WorldBoss;
        finalCommandList = RefBossAI.GetBossAIList(1000);
        extraNum = 1;
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());
        // The kill handler is registered after the base start; started is cleared here and set
        // again, with battleTime reset to 0, by BossDungeonStart.
        Send.RegisterMsg(SendType.CmdKillPlayer, OnKillPlayer);
        started = false;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        Send.UnregisterMsg(SendType.CmdKillPlayer, OnKillPlayer);
    }

    protected override void GetBossId()
    {
        RefWorldBoss refBoss = RefWorldBoss.GetWorldBoss(dungeonId);
        bossId = refBoss.BOSSID;
    }

    protected override void CreatBoss()
    {
        RefWorldBoss refWorld = RefWorldBoss.GetWorldBoss(dungeonId);
        BossFightObj boss = new BossFightObj();
        boss.Init(Singleton<SidCreatMgr>.Instance.GetSid(), refWorld.BOSSID);
        boss.isBoss = true;
        Vector3 bossBirthPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, refWorld.BossBirthPos);
        Vector3 eular = Singleton<MobRefreshMgr>.Instance.GetEularByID(dungeonId, refWorld.BossBirthPos);
        Singleton<ObjectControlMgr>.Instance.AddObj(boss, FightGroupType.Defender, true);
        Send.SendMsg(SendType.CreatMob, boss.sid, boss.cardId, bossBirthPos, true, eular);
        // The boss starts with curBossHp raised to at least 1, e.g. a passed 0 gives 1 HP.
        curBossHp = Mathf.Max(curBossHp, 1);
        boss.CurHP = curBossHp;
        bossObj = boss;
    }

    protected override IEnumerator CreatBattleTeam(List<CardInfo> players, FightGroupType _groupType)
    {
        yield return CoDelegator.Coroutine(base.CreatBattleTeam(players, _groupType));
        // This runs after the base has created the team, so the attackers it added are in
        // attackObjList; each attacker's ai must be a PlayerAI.
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            ((PlayerAI)obj.ai).autoCastSkill = true;
            ((PlayerAI)obj.ai).autoSelect = true;
        }
    }

    protected override void AddDoubleDamage(BaseFightObj obj)
    {
        RefCard refCard = RefCard.GetCardData(obj.cardId);
        if (refCard == null)
        {
            return;
        }
        // A hero matches by its own card id or by its ConnectionID, and it can receive both the
        // weekly skill and a daily skill.
        if (obj.cardId == Singleton<WorldBossMgr>.Instance.worldBossInfo.weeklyHeroRefId
            || refCard.ConnectionID == Singleton<WorldBossMgr>.Instance.worldBossInfo.weeklyHeroRefId)
        {
            int skillId = RefWorldBoss.GetWeeklySkillId(Singleton<WorldBossMgr>.Instance.worldBossInfo.weeklyHeroRefId);
            obj.skillInfoMng.AddOneSkill(skillId, 1);
            obj.skillInfoMng.CreatBrithBuff(skillId, 1, false);
        }
        if (obj.cardId == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_1
            || obj.cardId == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_2
            || obj.cardId == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_3
            || refCard.ConnectionID == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_1
            || refCard.ConnectionID == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_2
            || refCard.ConnectionID == Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_3)
        {
            // The skill is looked up from the first daily hero id whichever one matched: a boss's
            // daily heroes share its one skill (RefWorldBoss).
            int skillId = RefWorldBoss.GetDailySkillId(Singleton<WorldBossMgr>.Instance.worldBossInfo.dailyHeroRefId_1);
            obj.skillInfoMng.AddOneSkill(skillId, 1);
            obj.skillInfoMng.CreatBrithBuff(skillId, 1, false);
        }
    }

    protected override void SendWinMsg()
    {
        if (bossObj == null)
        {
            Debug.LogError("bossObj is null");
            return;
        }
        // Win and loss open the same end window, and both need bossObj.
        BaseWindowWrapper<WorldBossEndWindow>.Open();
    }

    protected override void SendLostMsg()
    {
        if (bossObj == null)
        {
            Debug.LogError("bossObj is null");
            return;
        }
        BaseWindowWrapper<WorldBossEndWindow>.Open();
    }

    public void OverFightHandle()
    {
        KillPlayer();
    }

    public override void BossDungeonStart()
    {
        base.BossDungeonStart();
        started = true;
        battleTime = 0;
    }

    public override void Process()
    {
        base.Process();
    }

    protected override void UpdateBattleTime()
    {
        base.UpdateBattleTime();
        // While battle time truncated to an integer is within WorldBossOverLimit, the remainder is
        // sent on each call, e.g. limit 60 at 45.7 sends 15.
        if ((int)battleTime <= Singleton<GeneralDefine>.Instance.WorldBossOverLimit)
        {
            Send.SendMsg(SendType.ChangeWorldBossOverLimit, Singleton<GeneralDefine>.Instance.WorldBossOverLimit - (int)battleTime);
        }
        // Once battleTime reaches WorldBossTotalTime, the boss's AI, which must be a BossAI, gets
        // the final command list.
        if (battleTime >= Singleton<GeneralDefine>.Instance.WorldBossTotalTime && !isReplaceCommand)
        {
            ((BossAI)bossObj.ai).ReplaceCommand(finalCommandList);
            isReplaceCommand = true;
        }
    }

    private void OnKillPlayer(object[] _objs)
    {
        KillPlayer();
    }

    private void KillPlayer()
    {
        // The attackers are copied into a list first because the injury messages sent inside the
        // loop may change attackObjList.
        List<BaseFightObj> objList = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.attackObjList.Values);
        foreach (BaseFightObj obj in objList)
        {
            AttackResultInfo info = new AttackResultInfo();
            info.result = AttackResult.Normal;
            // Each attacker takes a normal hit equal to its current HP after all its skills are
            // barred from casting, and its HP is then set to 0 directly.
            info.resultValue = (int)obj.CurHP;
            foreach (SkillActualInfo skillActualInfo in obj.skillInfoMng.skillActualInfoList.Values)
            {
                if (skillActualInfo != null)
                {
                    skillActualInfo.CanCast = false;
                }
            }
            Send.SendMsg(SendType.CmdInjury, obj.sid, info, false);
            obj.CurHP = 0;
        }
    }
}
