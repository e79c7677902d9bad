/*
 * Holds the client's copy of the current world boss, filled in one pass by SetData from a server
 * boss record. A null record resets every field to a default: -1 for the id, DateTime.MaxValue for
 * the three times, zero for counters and hero ids, and 1 for damage multipliers and live days.
 * After copying, SetData looks up the static boss and card definitions by refId. It also stores
 * the offset between the server and local clocks so that ServerTime can estimate the server's
 * current time.
 */
using UnityEngine;
using System;

/// <summary>
/// 世界boss状态
/// </summary>
public class WorldBossInfo {

    /// <summary>
    /// -1 means no boss is loaded; WorldBossMgr.Receive_UpdateWorldBossStatus ignores status pushes
    /// while it holds this value.
    /// </summary>
    public int refId = -1;
    /// <summary>
    /// boss复活时间
    /// </summary>
    public DateTime reviveTime;
    /// <summary>
    /// 挑战开始时间
    /// </summary>
    public DateTime beginTime;
    /// <summary>
    /// 挑战结束时间
    /// </summary>
    public DateTime closeTime;
    /// <summary>
    /// Boss已被击杀？
    /// </summary>
    public bool isBossDead;
    /// <summary>
    /// Boss剩余生命
    /// </summary>
    public int bossHp;
    /// <summary>
    /// Boss星级
    /// </summary>
    public int bossGrade;
    /// <summary>
    /// Boss属性类型
    /// </summary>
    public int elementType;
    /// <summary>
    /// 击杀者名称
    /// </summary>
    public string bossKiller;
    /// <summary>
    /// 每周英雄id
    /// </summary>
    public int weeklyHeroRefId;
    /// <summary>
    /// 每周英雄伤害倍数
    /// </summary>
    public int weeklyHeroDamageMultiple;
    /// <summary>
    /// 每日英雄id_1
    /// </summary>
    public int dailyHeroRefId_1;
    /// <summary>
    /// 每日英雄id_2
    /// </summary>
    public int dailyHeroRefId_2;
    /// <summary>
    /// 每日英雄id_3
    /// </summary>
    public int dailyHeroRefId_3;
    /// <summary>
    /// 每日英雄伤害倍数_1
    /// </summary>
    public int dailyHeroDamageMultiple_1;
    /// <summary>
    /// 每日英雄伤害倍数_2
    /// </summary>
    public int dailyHeroDamageMultiple_2;
    /// <summary>
    /// 每日英雄伤害倍数_3
    /// </summary>
    public int dailyHeroDamageMultiple_3;
    /// <summary>
    /// 当前boss已经存活的时间(单位:天)
    /// </summary>
    public int liveDays;

    /// <summary>
    /// boss基础信息
    /// </summary>
    public RefWorldBoss worldBossData;
    /// <summary>
    /// 卡片信息
    /// </summary>
    public RefCard cardData;

    /// <summary>
    /// Adds the stored offset to local time. For example, if the server was 30 seconds ahead when
    /// SetData ran, timeDelta is 30 and this returns local now plus 30 seconds.
    /// </summary>
    public DateTime ServerTime {
        get{ return DateTime.Now.AddSeconds(timeDelta); }
    }

    /// <summary>
    /// Server clock minus local clock in whole seconds, with the fraction dropped by the int cast.
    /// It changes only when SetData gets a non-null record, so a null reset keeps the previous
    /// offset.
    /// </summary>
    public int timeDelta;

    public void SetData(core.WorldBossInfo.data _info) {
        refId = _info != null ? _info.refId : -1;
        // With a null record all three times become DateTime.MaxValue, so begin and close are
        // equal and WorldBossMgr.GetWorldBossState reports Close.
        reviveTime = _info != null ? TimeUtil.JavaTimeToDateTime(_info.reviveTimeSec) : DateTime.MaxValue;
        beginTime = _info != null ? TimeUtil.JavaTimeToDateTime(_info.fightBeginTimeSec) : DateTime.MaxValue;
        closeTime = _info != null ? TimeUtil.JavaTimeToDateTime(_info.closeFightTimeSec) : DateTime.MaxValue;
        isBossDead = _info != null ? _info.isBossDead : false;
        bossHp = _info != null ? _info.bossHp : 0;
        bossGrade = _info != null ? _info.bossGrade : 0;
        elementType = _info != null ? _info.elementType : 0;
        bossKiller = _info != null ? _info.bossKiller : string.Empty;
        weeklyHeroRefId = _info != null ? _info.weeklyHeroRefId : 0;
        dailyHeroRefId_1 = _info != null ? _info.dailyHeroRefId_1 : 0;
        dailyHeroRefId_2 = _info != null ? _info.dailyHeroRefId_2 : 0;
        dailyHeroRefId_3 = _info != null ? _info.dailyHeroRefId_3 : 0;
        // Multipliers fall back to 1, not 0, so a missing record leaves damage unscaled.
        weeklyHeroDamageMultiple = _info != null ? _info.weeklyHeroDmgMultiple : 1;
        dailyHeroDamageMultiple_1 = _info != null ? _info.dailyHeroDmgMultiple_1 : 1;
        dailyHeroDamageMultiple_2 = _info != null ? _info.dailyHeroDmgMultiple_2 : 1;
        dailyHeroDamageMultiple_3 = _info != null ? _info.dailyHeroDmgMultiple_3 : 1;
        liveDays = _info != null ? _info.liveDays : 1;

        // The lookup runs even for refId -1. cardData is only assigned when a boss definition is
        // found, so a failed lookup keeps the card from an earlier call.
        worldBossData = RefWorldBoss.GetWorldBoss(refId);
        if (worldBossData != null) {
            cardData = RefCard.GetCardData(worldBossData.BOSSID);
        }

        // 世界boss开启时间模拟服务器时间，不然可能会出现客户端和服务器时间不匹配
        if (_info != null)
            timeDelta = (int)(TimeUtil.JavaTimeToDateTime(_info.serverTime) - DateTime.Now).TotalSeconds;
    }
}
