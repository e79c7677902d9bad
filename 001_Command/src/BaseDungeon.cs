using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One fight. DungeonCreatMgr builds it and DungeonMgr starts it; Start creates the fighters and
/// counts them in, and Process runs every frame from the dungeon stage: the battle clock, each
/// fighter's logic every Interval seconds of game time and its commands every frame. A fighter's
/// death comes to CheckDie; the kinds decide there and in the time limit whether the fight is won
/// or lost, and after a delay send the result.
/// </summary>
public class BaseDungeon
{
    /// <summary>
    /// Seconds of game time between two logic steps of the fighters.
    /// </summary>
    public const float Interval = 0.1f;

    private static int sidCount = 0;

    #region 副本信息
    // 副本实例ID, 战斗对象记下它
    public int sid;
    public DungeonType dungeonType = DungeonType.None;
    public BattleType battleType = BattleType.Kill;
    // 关卡ID
    protected int dungeonId;
    protected string staticPos;
    protected string birthPos;
    // 怪物附加技能
    public List<int> mobExtraSkillList = new List<int>();
    #endregion

    #region 创建进度
    public bool creatComplete = false;
    protected int totalCreatNum = 0;
    protected int creatNum = 0;
    // 额外创建数量(不在出战队伍和首波怪物中的对象)
    protected int extraNum = 0;
    #endregion

    #region 战斗状态
    protected bool started = false;
    protected bool ended = false;
    protected bool isPause = false;
    public bool isWin = false;
    // 战斗时间
    public float battleTime = 0;
    // 限制时间(秒), 0为不限时
    protected int limitTime = 0;
    protected bool startLimitTime = true;
    // 己方死亡数
    protected int deadCount = 0;
    // 结算前等待的时间
    protected float delayTime = 0;
    private float logicTime = 0;
    #endregion

    #region 结算校验
    public List<core.FightCheck.data> checks = new List<core.FightCheck.data>();
    public int checkBossId;
    public int checkBossHp;
    #endregion

    // 战斗结束后仍要执行指令的对象(胜利走位)
    public Dictionary<int, BaseFightObj> extraObjList = new Dictionary<int, BaseFightObj>();
    // 镜头震动的父节点
    public GameObject shakeGoParent;

    public BaseDungeon()
    {
        sid = ++sidCount;
    }

    public virtual void Init(int _levelId, string _staticPos, string _birthPos)
    {
        dungeonId = _levelId;
        staticPos = _staticPos;
        birthPos = _birthPos;
        checks.Clear();
        core.FightCheck.data check = new core.FightCheck.data();
        checks.Add(check);
    }

    /// <summary>
    /// Monsters of this level also get the level's extra skills; the list ends at the first 0.
    /// </summary>
    public void InitExtraSkill(RefLevel _refLevel)
    {
        mobExtraSkillList.Clear();
        if (_refLevel != null && _refLevel.MobSkillList != null)
        {
            mobExtraSkillList.AddRange(_refLevel.MobSkillList);
        }
    }

    public virtual IEnumerator Start()
    {
        started = false;
        ended = false;
        isPause = false;
        battleTime = 0;
        logicTime = 0;
        creatNum = 0;
        deadCount = 0;
        extraObjList.Clear();
        shakeGoParent = new GameObject("shakeGoParent");
        yield return null;
    }

    public virtual void OnEnd()
    {
        ended = true;
        if (shakeGoParent != null)
        {
            UnityEngine.Object.Destroy(shakeGoParent);
            shakeGoParent = null;
        }
    }

    #region 创建进度
    /// <summary>
    /// One more fighter is on the field; when all are, DungeonMgr.Init goes on. The loading bar
    /// moves from 54 to 90 with them.
    /// </summary>
    protected void AddCreatProgress()
    {
        creatNum++;
        if (totalCreatNum > 0)
        {
            Singleton<StageMgr>.Instance.SetProgress(54 + 36 * Mathf.Min(creatNum, totalCreatNum) / totalCreatNum);
        }
        if (creatNum >= totalCreatNum)
        {
            creatComplete = true;
        }
    }

    /// <summary>
    /// Adds a hero of the team to the fight check sent with the result; a card is added once.
    /// </summary>
    public void AddOnePlayerCheck(CardInfo _cardInfo, TeamType _teamType)
    {
        if (_cardInfo == null || _cardInfo.cardData == null || checks.Count == 0)
        {
            return;
        }
        core.FightCheck.data check = checks[0];
        foreach (core.CardCheck.data item in check.cards)
        {
            if (item.sId == _cardInfo.sId && item.refId == _cardInfo.cardData.ID)
            {
                return;
            }
        }
        core.CardCheck.data card = new core.CardCheck.data();
        card.sId = _cardInfo.sId;
        card.refId = _cardInfo.cardData.ID;
        card.level = _cardInfo.level;
        card.attack = (int)_cardInfo.GetCardAtk(_teamType);
        card.defence = (int)_cardInfo.GetCardDef(_teamType);
        card.maxHP = (int)_cardInfo.GetCardHp(_teamType);
        card.dodgeLv = _cardInfo.GetCardDodgeLevel(_teamType);
        card.hitLv = _cardInfo.GetCardHitLevel(_teamType);
        card.critLv = _cardInfo.GetCardCritLevel(_teamType);
        card.tenaLv = _cardInfo.GetCardTenacityLevel(_teamType);
        card.parryLv = _cardInfo.GetCardParryLevel(_teamType);
        card.peneLv = _cardInfo.GetCardPenetrateLevel(_teamType);
        card.skillLv1 = _cardInfo.skillLevel.Count > 0 ? _cardInfo.skillLevel[0] : 0;
        card.skillLv2 = _cardInfo.skillLevel.Count > 1 ? _cardInfo.skillLevel[1] : 0;
        card.skillLv3 = _cardInfo.skillLevel.Count > 2 ? _cardInfo.skillLevel[2] : 0;
        card.skillLv4 = _cardInfo.skillLevel.Count > 3 ? _cardInfo.skillLevel[3] : 0;
        card.finalDmg = _cardInfo.GetCardDamagePer();
        card.finalDef = _cardInfo.GetCardDefensePer();
        check.cards.Add(card);
    }
    #endregion

    #region 战斗循环
    public virtual void Process()
    {
        if (!started || ended || isPause)
        {
            return;
        }
        UpdateBattleTime();
        if (ended)
        {
            return;
        }

        logicTime += Time.deltaTime;
        while (logicTime >= Interval && !ended)
        {
            logicTime -= Interval;
            foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.GetAllCloneList())
            {
                // A fighter killed earlier in this step is no longer in the list.
                if (Singleton<ObjectControlMgr>.Instance.GetObject(obj.sid) == obj)
                {
                    obj.Process();
                }
            }
        }
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.GetAllCloneList())
        {
            if (Singleton<ObjectControlMgr>.Instance.GetObject(obj.sid) == obj)
            {
                obj.ProcessEveryTime();
            }
        }
    }

    /// <summary>
    /// With a time limit, the seconds left go out once a second, and at 0 the limit ends the
    /// fight.
    /// </summary>
    protected virtual void UpdateBattleTime()
    {
        if (!startLimitTime)
        {
            return;
        }
        int lastSecond = (int)battleTime;
        battleTime += Time.deltaTime;
        int currSecond = (int)battleTime;
        if (limitTime <= 0 || lastSecond == currSecond)
        {
            return;
        }
        int value = limitTime - currSecond;
        Send.SendMsg(SendType.ChangeBattleTime, Mathf.Max(value, 0));
        if (value <= 0)
        {
            LimitTimeEndHandle();
        }
    }

    /// <summary>
    /// Running out of time loses the fight.
    /// </summary>
    protected virtual void LimitTimeEndHandle()
    {
        if (!ended)
        {
            FailHandle();
        }
    }

    public bool IsStart()
    {
        return started && !isPause;
    }

    public bool IsEnd()
    {
        return ended;
    }

    /// <summary>
    /// Holds the fight, the clock and every hit and buff tick, as during bullet time.
    /// </summary>
    public void Pause()
    {
        isPause = true;
    }

    public void ReStart()
    {
        isPause = false;
    }
    #endregion

    #region 死亡与结算
    /// <summary>
    /// A fighter died: it leaves the fight lists and its view plays its death.
    /// </summary>
    public virtual void CheckDie(BaseFightObj obj)
    {
        Singleton<ObjectControlMgr>.Instance.RemoveObject(obj.sid);
        Send.SendMsg(SendType.CmdDie, obj.sid);
    }

    protected virtual void VictoryHandle()
    {
        isWin = true;
        EndHandle();
    }

    /// <summary>
    /// The defenders who still stand stop and take their victory pose.
    /// </summary>
    protected virtual void FailHandle()
    {
        isWin = false;
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.defendObjList.Values)
        {
            if (obj == null)
            {
                continue;
            }
            obj.commandMng.Clear();
            Send.SendMsg(SendType.CmdStopMove, obj.sid);
            Send.SendMsg(SendType.CmdVictory, obj.sid);
        }
        EndHandle();
    }

    /// <summary>
    /// Stops the fight: Process no longer runs the fighters, and the views and windows of the
    /// fight close.
    /// </summary>
    protected virtual void EndHandle()
    {
        ended = true;
        if (checks.Count > 0)
        {
            checks[0].checkTime = (int)battleTime;
        }
        Send.SendMsg(SendType.EndFight);
    }

    /// <summary>
    /// Runs the handle after delayTime, unless the dungeon was left meanwhile.
    /// </summary>
    protected IEnumerator DelayHandle(Action _handle, bool _isWin)
    {
        isWin = _isWin;
        if (delayTime > 0)
        {
            yield return new WaitForSeconds(delayTime);
        }
        else
        {
            yield return null;
        }
        if (Singleton<DungeonMgr>.Instance.CurDungeon != this)
        {
            yield break;
        }
        if (_handle != null)
        {
            _handle();
        }
    }

    /// <summary>
    /// Runs the handle once the stage has finished loading, for kinds that start their fight
    /// later than their Start.
    /// </summary>
    protected IEnumerator WaitLoadEnd(Action _handle)
    {
        yield return null;
        while (Singleton<StageMgr>.Instance.isLoading)
        {
            yield return null;
        }
        if (Singleton<DungeonMgr>.Instance.CurDungeon == this && _handle != null)
        {
            _handle();
        }
    }

    /// <summary>
    /// After the fight, the fighters in extraObjList still run their commands (the walk to the
    /// victory line and the pose) until the dungeon is left.
    /// </summary>
    protected IEnumerator ExtraHandle()
    {
        while (Singleton<DungeonMgr>.Instance.CurDungeon == this)
        {
            foreach (BaseFightObj obj in new List<BaseFightObj>(extraObjList.Values))
            {
                if (!obj.IsDeath())
                {
                    obj.ProcessExtra();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Summons and dummy objects leave the field at once, without death triggers.
    /// </summary>
    protected void DelSummon()
    {
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.GetAllCloneList())
        {
            if (obj.roleType != RoleType.Summon && obj.roleType != RoleType.DummyObj)
            {
                continue;
            }
            obj.commandMng.Clear();
            obj.buffMgr.ClearAllBuff();
            Singleton<ObjectControlMgr>.Instance.RemoveObject(obj.sid);
            Send.SendMsg(SendType.CmdDie, obj.sid);
        }
    }
    #endregion

    #region 队伍工具
    protected bool Predicate(CardInfo _card)
    {
        return _card == null;
    }

    /// <summary>
    /// Orders a team by the cards' stand ids, front row first.
    /// </summary>
    protected int SortByStandId(CardInfo _a, CardInfo _b)
    {
        int a = (_a == null || _a.cardData == null) ? int.MaxValue : _a.cardData.StandID;
        int b = (_b == null || _b.cardData == null) ? int.MaxValue : _b.cardData.StandID;
        return a.CompareTo(b);
    }
    #endregion
}
