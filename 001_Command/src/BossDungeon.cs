using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss level: the team meets one boss that keeps the hp it has left from earlier fights. The
/// camera first shows the boss, then the fight starts; killing the boss wins, losing the team
/// loses, and either way the damage done goes to the server.
/// </summary>
public class BossDungeon : NormalDungeon
{
    // 进入时boss剩余血量
    protected int curBossHp;
    protected int bossGrade;
    public BaseFightObj bossObj;

    public float defaultCameraUp;
    public float defaultCameraSide;
    public float defaultCameraDistance;
    private bool inShowBoss = false;

    public BossDungeon(int _curBossHp, int _bossGrade)
    {
        dungeonType = DungeonType.Boss;
        curBossHp = _curBossHp;
        bossGrade = _bossGrade;
        // The boss is created besides the team and the first wave.
        extraNum = 1;
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());
        // The fight waits for the boss to be shown; BossDungeonStart lets it go.
        started = false;
        Launch.Coroutine(WaitLoadEnd(StartAfterLoad));
    }

    void StartAfterLoad()
    {
        // A boss level shows its boss first (ResetDefaultCamera); the others start at once.
        if (!inShowBoss)
        {
            BossDungeonStart();
        }
    }

    protected override void GetBossId()
    {
        RefBossLevel refBoss = RefBossLevel.GetRefBossLevel(dungeonId);
        bossId = refBoss.BOSSID;
    }

    protected override IEnumerator CreatPlayer()
    {
        yield return CoDelegator.Coroutine(base.CreatPlayer());
        foreach (BaseFightObj obj in new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.attackObjList.Values))
        {
            AddDoubleDamage(obj);
        }
    }

    protected override IEnumerator CreatMob()
    {
        yield return CoDelegator.Coroutine(base.CreatMob());
        CreatBoss();
        AddCreatProgress();
    }

    protected virtual void CreatBoss()
    {
        RefBossLevel refBoss = RefBossLevel.GetRefBossLevel(dungeonId);
        BossFightObj boss = new BossFightObj();
        boss.Init(Singleton<SidCreatMgr>.Instance.GetSid(), refBoss.BOSSID);
        boss.AddBossGrow(refBoss);
        boss.isBoss = true;
        Vector3 bossBirthPos = Singleton<MobRefreshMgr>.Instance.GetPosByID(dungeonId, refBoss.BossBirthPos);
        Vector3 eular = Singleton<MobRefreshMgr>.Instance.GetEularByID(dungeonId, refBoss.BossBirthPos);
        Singleton<ObjectControlMgr>.Instance.AddObj(boss, FightGroupType.Defender, true);
        Send.SendMsg(SendType.CreatMob, boss.sid, boss.cardId, bossBirthPos, true, eular);
        // A boss never comes back with no hp, so the hp left is at least 1.
        curBossHp = Mathf.Max(curBossHp, 1);
        boss.CurHP = curBossHp;
        bossObj = boss;
        checkBossId = boss.cardId;
        checkBossHp = (int)boss.MaxHP;
    }

    /// <summary>
    /// The heroes of the week and of the day get their bonus skill in this fight.
    /// </summary>
    protected virtual void AddDoubleDamage(BaseFightObj obj)
    {
        RefCard refCard = RefCard.GetCardData(obj.cardId);
        core.TrialHeroInfo.data heroInfo = Singleton<BossLevelMgr>.Instance.GetDoubleCardInfo();
        if (refCard == null || heroInfo == null)
        {
            return;
        }
        if (obj.cardId == heroInfo.weeklyHeroRefId || refCard.ConnectionID == heroInfo.weeklyHeroRefId)
        {
            int skillId = RefWorldBoss.GetWeeklySkillId(heroInfo.weeklyHeroRefId);
            obj.skillInfoMng.AddOneSkill(skillId, 1);
            obj.skillInfoMng.CreatBrithBuff(skillId, 1, false);
        }
        if (obj.cardId == heroInfo.dailyHeroRefId_1 || obj.cardId == heroInfo.dailyHeroRefId_2 || obj.cardId == heroInfo.dailyHeroRefId_3
            || refCard.ConnectionID == heroInfo.dailyHeroRefId_1 || refCard.ConnectionID == heroInfo.dailyHeroRefId_2 || refCard.ConnectionID == heroInfo.dailyHeroRefId_3)
        {
            int skillId = RefWorldBoss.GetDailySkillId(heroInfo.dailyHeroRefId_1);
            obj.skillInfoMng.AddOneSkill(skillId, 1);
            obj.skillInfoMng.CreatBrithBuff(skillId, 1, false);
        }
    }

    /// <summary>
    /// The camera has been put on the boss: after BossShowTime it goes back to the team and the
    /// fight starts.
    /// </summary>
    public void ResetDefaultCamera()
    {
        inShowBoss = true;
        Launch.Coroutine(ShowBoss());
    }

    IEnumerator ShowBoss()
    {
        yield return CoDelegator.Coroutine(WaitLoadEnd(null));
        yield return new WaitForSeconds(Singleton<GeneralDefine>.Instance.BossShowTime);
        if (Singleton<DungeonMgr>.Instance.CurDungeon != this)
        {
            yield break;
        }
        OrbitFollowCameraCtrl.inst.destCameraRotUp = defaultCameraUp;
        OrbitFollowCameraCtrl.inst.destCameraRotSide = defaultCameraSide;
        OrbitFollowCameraCtrl.inst.destDistance = defaultCameraDistance;
        if (FocusActor.Instance.Target != null)
        {
            OrbitFollowCameraCtrl.inst.SetTraceTarget(FocusActor.Instance.Target.transform, true);
        }
        BossDungeonStart();
    }

    public virtual void BossDungeonStart()
    {
        started = true;
        if (bossObj != null)
        {
            Send.SendMsg(SendType.BossDungeonStart, bossObj.sid);
        }
    }

    // 本场对boss造成的伤害
    protected int GetDamage()
    {
        if (bossObj == null)
        {
            return 0;
        }
        return Mathf.Max(curBossHp - (int)bossObj.CurHP, 0);
    }

    protected override void SendWinMsg()
    {
        CombatMgr.Instance.SendCommitBossFight(GetDamage(), checks, checkBossId, checkBossHp);
    }

    protected override void SendLostMsg()
    {
        CombatMgr.Instance.SendCommitBossFight(GetDamage(), checks, checkBossId, checkBossHp);
    }
}
