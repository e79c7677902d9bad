/*
 * Keeps the player's world boss session as a singleton: the shared WorldBossInfo, personal
 * counters such as challenges, damage, inspiring count and revive cooldown, the last fight result
 * and the damage ranking. Init must run first. It hooks a once-per-second timer that counts the
 * revive cooldown down and registers a handler for each module 7 server message; Clear undoes
 * both. Send_ methods issue requests, and the matching Receive_ handlers copy each reply into
 * fields and then raise the matching event for listeners. Fight chooses between a normal challenge
 * and a paid instant revive, depending on whether the cooldown is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RenreVio;
using core.ProtoEnum;

/// <summary>
/// 世界boss管理类
/// </summary>
public class WorldBossMgr : Singleton<WorldBossMgr> {

    /// <summary>
    /// boss信息
    /// </summary>
    public WorldBossInfo worldBossInfo = new WorldBossInfo();

    /// <summary>
    /// 战斗场景显示Boss信息时调用
    /// </summary>
    public event EventDelegate.Callback OnWorldBossInfoChange;

    /// <summary>
    /// 当前伤害
    /// </summary>
    public int currentDamage;

    /// <summary>
    /// 击杀标志
    /// </summary>
    public bool gotKiller;

    /// <summary>
    /// 战斗后调用
    /// </summary>
    public event EventDelegate.Callback OnFightWorldBoss;

    /// <summary>
    /// 战斗后掉落列表
    /// </summary>
    public List<FightPrize> fightPrizeList = new List<FightPrize>();

    /// <summary>
    /// 立刻复活的次数，在初始化和战斗完毕后会计算新的该次数下所花费的水晶
    /// </summary>
    public int instantlyReviveTimes = 1;

    /// <summary>
    /// 复活剩余时间
    /// </summary>
    private int reviveRemain = 0;

    /// <summary>
    /// 复活剩余时间
    /// </summary>
    public int ReviveRemainSec {
        get { return reviveRemain; }
        // The setter only stores the value and triggers nothing else, unlike InspiringTime.
        set {
            if (reviveRemain != value)
            {
                reviveRemain = value;
            }
        }
    }

    /// <summary>
    /// 玩家挑战次数
    /// </summary>
    public int challengeTimes;

    /// <summary>
    /// 玩家总伤害
    /// </summary>
    public int totalDamage;

    /// <summary>
    /// 伤害排名
    /// </summary>
    public string rank;

    /// <summary>
    /// 世界boss排行列表(最大20)
    /// </summary>
    public List<WorldBossDamageInfo> worldBossDamageList = new List<WorldBossDamageInfo>();

    /// <summary>
    /// 伤害百分比
    /// </summary>
    public float damagePercent;

    /// <summary>
    /// 鼓舞时间
    /// </summary>
    private int inspiringTime;
    /// <summary>
    /// 鼓舞时间
    /// </summary>
    public int InspiringTime {
        get { return inspiringTime; }
        // Any assignment, including Reset's 0, recomputes the next inspiring price from the
        // crystal price row keyed by the new count. It also sets damagePercent to the inspiring
        // factor times the count divided by 10000; a factor of 500 with 3 inspirings gives 1500 /
        // 10000 = 0.15. Finally it posts the buff update message, so price and factor tables must
        // already be loaded.
        set {
            inspiringTime = value;
            RefCrystalPrice _price = RefCrystalPrice.GetRefCrystalPrice(inspiringTime);
            nextInspiringCost = _price.WorldBossInspiringPrice;

            int _percent = RefFactor.GetRefFactor("WorldBossInspiringDamagePercent").Value;
            _percent *= inspiringTime;
            damagePercent = (_percent) / 10000f;
            WinMsg.SendMsg(WinMsgType.UpdateWorldBossBuff);
        }
    }

    /// <summary>
    /// 下次鼓舞水晶价格
    /// </summary>
    public int nextInspiringCost;

    /// <summary>
    /// 世界boss鼓舞时调用
    /// </summary>
    public event EventDelegate.Callback OnWorldBossInspiring;

    /// <summary>
    /// 世界boss状态更新时调用
    /// </summary>
    public event EventDelegate.Callback OnUpdateWorldBossStatus;

    /// <summary>
    /// 个人状态更新时调用
    /// </summary>
    public event EventDelegate.Callback OnUpdatePlayerWorldBossStatus;

    /// <summary>
    /// 立刻复活并挑战后调用
    /// </summary>
    public event EventDelegate.Callback OnInstantlyReviveAndFightBoss;

    /// <summary>
    /// 获取世界boss伤害排行列表后调用
    /// </summary>
    public event EventDelegate.Callback OnGetWorldBossDamageList;

    /// <summary>
    /// Boss消灭刷新后调用
    /// </summary>
    public event EventDelegate.Callback OnWorldBossRefresh;

    /// <summary>
    /// 每周英雄转换时调用
    /// </summary>
    public event EventDelegate.Callback OnWorldBossWeeklyHeroRefresh;

    /// <summary>
    /// 每日英雄转换时调用
    /// </summary>
    public event EventDelegate.Callback OnWorldBossDailyHeroRefresh;

    /// <summary>
    /// 复活时间
    /// </summary>
    public static int REVIVETIME = 60;
    /// <summary>
    /// 复活时间缩短
    /// </summary>
    public static int REVIVETIME_CRYSTAL_CD = 55;

    /// <summary>
    /// 复活时间每秒递减
    /// </summary>
    private void ReviveTimer() {
        // Runs once a second through Launch.TimerInSecond after Init, and stops at zero so the
        // cooldown never goes negative.
        if (ReviveRemainSec > 0) ReviveRemainSec--;
    }

    /// <summary>
    /// 记录的窗口标记
    /// </summary>
    public string recordWindowskey = string.Empty;

    /// <summary>
    /// 重置
    /// </summary>
    private void Reset() {
        // Returns boss data to the SetData(null) defaults. Setting InspiringTime to 0 also drops
        // damagePercent to 0 and reprices the next inspiring. The damage list,
        // instantlyReviveTimes and recordWindowskey are not touched.
        worldBossInfo.SetData(null);
        currentDamage = 0;
        gotKiller = false;
        fightPrizeList.Clear();
        ReviveRemainSec = 0;
        challengeTimes = 0;
        totalDamage = 0;
        rank = string.Empty;
        InspiringTime = 0;
    }

    /// <summary>
    /// 获取当前boss状态
    /// </summary>
    public WorldBossState GetWorldBossState() {
        // A dead boss is always Over; otherwise the state comes from the estimated server time.
        WorldBossState ret = WorldBossState.None;
        if (Singleton<WorldBossMgr>.Instance.worldBossInfo.isBossDead)
            ret = WorldBossState.Over;
        else {
            long t = worldBossInfo.ServerTime.Ticks;
            long closeTime = worldBossInfo.closeTime.Ticks;
            // closeLength is the fight window, so t + closeLength < closeTime is the same as t <
            // beginTime. With begin 20:00 and close 20:30: at 19:50 the sum is 20:20, which gives
            // Close; at 20:10 it gives Open; at 20:31 it gives Over. Exactly at beginTime the sum
            // equals closeTime, so the state is Open.
            long closeLength = worldBossInfo.closeTime.Ticks - worldBossInfo.beginTime.Ticks;
            if (t > closeTime)
                ret = WorldBossState.Over;
            else if (t + closeLength < closeTime)
                ret = WorldBossState.Close;
            else
                ret = WorldBossState.Open;
        }
        return ret;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init() {
        Launch.TimerInSecond += ReviveTimer;
        // Each module 7 sub-id registered here has a matching unregister in Clear; adding a
        // message means changing both lists.
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 1, Receive_QueryWorldBossInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 2, Receive_FightWorldBoss, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 3, Receive_WorldBossInspiring, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 4, Receive_UpdateWorldBossStatus, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 6, Receive_UpdatePlayerWorldBossStatus, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 7, Receive_InstantlyReviveAndFightBoss, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 8, Receive_WorldBossDamageList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 16, Receive_WorldBossRefresh, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 18, Receive_WorldBossWeeklyHeroRefresh, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 20, Receive_WorldBossDailyHeroRefresh, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 22, S0716_WorldBossAutoFight, true);

        // Seeds the price directly instead of through the InspiringTime setter, so damagePercent
        // and the buff message are left unchanged.
        RefCrystalPrice _price = RefCrystalPrice.GetRefCrystalPrice(inspiringTime);
        nextInspiringCost = _price.WorldBossInspiringPrice;
    }

    public void Clear() {
        Launch.TimerInSecond -= ReviveTimer;
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 1, Receive_QueryWorldBossInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 2, Receive_FightWorldBoss);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 3, Receive_WorldBossInspiring);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 4, Receive_UpdateWorldBossStatus);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 6, Receive_UpdatePlayerWorldBossStatus);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 7, Receive_InstantlyReviveAndFightBoss);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 8, Receive_WorldBossDamageList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 16, Receive_WorldBossRefresh);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 18, Receive_WorldBossWeeklyHeroRefresh);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 20, Receive_WorldBossDailyHeroRefresh);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 22, S0716_WorldBossAutoFight);
    }

    /// <summary>
    /// 请求世界boss信息
    /// </summary>
    public void Send_QueryWorldBossInfo() {
        Launch.session.Send(make_C0701_QueryWorldBossInfo.Make());
    }

    /// <summary>
    /// C0702_世界boss挑战请求
    /// </summary>
    public void Send_FightWorldBoss() {
        // The count rises locally before any reply. A failed fight does not undo it, but
        // Receive_UpdatePlayerWorldBossStatus later overwrites it with the server's value.
        challengeTimes++;
        Launch.session.Send(make_C0702_FightWorldBoss.Make());
    }

    /// <summary>
    /// 请求立即复活并挑战世界boss
    /// </summary>
    public void Send_InstantlyReviveAndFightBoss(bool _payCrystal, bool _mass, bool _checkVip) {
        // Counted the same way as a normal challenge, before the server answers.
        challengeTimes++;
        Launch.session.Send(make_C0707_InstantlyReviveAndFightBoss.Make(_payCrystal, _mass, _checkVip));
    }

    /// <summary>
    /// 请求世界boss伤害排行列表
    /// </summary>
    public void Send_WorldBossDamageList() {
        Launch.session.Send(make_C0708_WorldBossDamageList.Make());
    }

    /// <summary>
    /// 请求世界boss鼓舞
    /// </summary>
    public void Send_WorldBossInspiring() {
        Launch.session.Send(make_C0703_WorldBossInspiring.Make());
    }

    /// <summary>
    /// 自动战斗
    /// </summary>
    public void Send_C0716_WorldBossAutoFight(bool _enable) {
        Launch.session.Send(make_C0716_WorldBossAutoFight.Make(_enable));
    }

    #region 接收处理器
    protected void Receive_QueryWorldBossInfo(NetworkPacket _msg) {
        c2g.S_QueryWorldBossInfo.data _data = _msg.GetPacketData<c2g.S_QueryWorldBossInfo.data>();
        worldBossInfo.SetData(_data.bossInfo);
        if (OnWorldBossInfoChange != null) OnWorldBossInfoChange();
    }

    protected void Receive_FightWorldBoss(NetworkPacket _msg) {
        c2g.S_FightWorldBoss.data _data = _msg.GetPacketData<c2g.S_FightWorldBoss.data>();
        // Two lookup errors show a system prompt and four timing or state errors show fly-up text.
        // Success records the fight result, and any other result shows a generic failure notice.
        switch (_data.res) {
            case GeneralErrorResult.NOT_FOUND_BOSSLEVEL_SID:
            case GeneralErrorResult.NOT_FOUND_ALIVE_WORLDBOSS:
                GameMessage.ShowSystemNotice(GameMessage.GetLang(_data.res.ToString()), MessageWindowType.SystemPrompt);
                break;
            case GeneralErrorResult.WORLDBOSS_FIGHT_NOT_START:
            case GeneralErrorResult.WORLDBOSS_FIGHT_OVER:
            case GeneralErrorResult.WORLDBOSS_BOSSISDEAD:
            case GeneralErrorResult.WORLDBOSS_FIGHT_CHALLENGE_IN_CD:
                GameMessage.ShowSystemNotice(GameMessage.GetLang(_data.res.ToString()), MessageWindowType.FlyUp);
                break;
            case GeneralErrorResult.GENERAL_SUCCESS:
                // Only without auto fight does the reply start a visible battle. recordWindowskey
                // stops the combat window being opened again while it is set. The CreatWorldBoss
                // message reads worldBossData, so SetData must have found a boss definition first.
                if (!Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight) {
                    if (recordWindowskey == string.Empty) {
                        WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
                        recordWindowskey = "CombatWindow";
                    }
                    Send.SendMsg(SendType.CreatWorldBoss, worldBossInfo.worldBossData.ID, worldBossInfo.bossHp);
                }
                currentDamage = _data.damage;
                gotKiller = _data.gotKiller;
                // The prize list is replaced, not appended, so it only ever holds the latest
                // fight's drops.
                fightPrizeList.Clear();
                for (int i = 0; i < _data.prizeList.Count; i++) {
                    FightPrize _prize = new FightPrize(_data.prizeList[i]);
                    fightPrizeList.Add(_prize);
                }
                if (OnFightWorldBoss != null) OnFightWorldBoss();
                break;
            default:
                GameMessage.ShowSystemNotice(GameMessage.GetLang("AttendFightFail"), MessageWindowType.SystemPrompt);
                break;
        }
        // Applies after every result, including errors, so the local countdown always restarts
        // from the server's cooldown.
        ReviveRemainSec = _data.fightCD;
    }

    protected void Receive_UpdateWorldBossStatus(NetworkPacket _msg) {
        c2g.S_UpdateWorldBossStatus.data _data = _msg.GetPacketData<c2g.S_UpdateWorldBossStatus.data>();
        // Only applies pushes for the boss currently held; updates for another refId, or arriving
        // before any boss is loaded, are dropped without raising the event.
        if (worldBossInfo != null && worldBossInfo.refId != -1 && worldBossInfo.refId == _data.refId) {
            worldBossInfo.bossHp = _data.currentHp;
            worldBossInfo.isBossDead = _data.isBossDead;
            if (OnUpdateWorldBossStatus != null) OnUpdateWorldBossStatus();
        }
    }

    protected void Receive_UpdatePlayerWorldBossStatus(NetworkPacket _msg) {
        c2g.S_UpdatePlayerWorldBossStatus.data _data = _msg.GetPacketData<c2g.S_UpdatePlayerWorldBossStatus.data>();
        ReviveRemainSec = _data.reviveRemainSec;
        challengeTimes = _data.challengeTimes;
        totalDamage = _data.totalDamage;
        // Goes through the setter, so the next price, damagePercent and the buff message follow
        // the server count.
        InspiringTime = _data.inspiringTimes;
        // This later assignment replaces the reviveRemainSec value written above.
        ReviveRemainSec = _data.getFightCD;
        instantlyReviveTimes = _data.instantlyReviveTimes;
        if (OnUpdatePlayerWorldBossStatus != null) OnUpdatePlayerWorldBossStatus();
    }

    protected void Receive_InstantlyReviveAndFightBoss(NetworkPacket _msg) {
        c2g.S_InstantlyReviveAndFightBoss.data _data = _msg.GetPacketData<c2g.S_InstantlyReviveAndFightBoss.data>();
        // Mirrors Receive_FightWorldBoss, except that it raises OnInstantlyReviveAndFightBoss,
        // uses its own failure text and reads the cooldown from getFightCD.
        switch (_data.res) {
            case GeneralErrorResult.NOT_FOUND_BOSSLEVEL_SID:
            case GeneralErrorResult.NOT_FOUND_ALIVE_WORLDBOSS:
                GameMessage.ShowSystemNotice(GameMessage.GetLang(_data.res.ToString()), MessageWindowType.SystemPrompt);
                break;
            case GeneralErrorResult.WORLDBOSS_FIGHT_NOT_START:
            case GeneralErrorResult.WORLDBOSS_FIGHT_OVER:
            case GeneralErrorResult.WORLDBOSS_BOSSISDEAD:
            case GeneralErrorResult.WORLDBOSS_FIGHT_CHALLENGE_IN_CD:
                GameMessage.ShowSystemNotice(GameMessage.GetLang(_data.res.ToString()), MessageWindowType.FlyUp);
                break;
            case GeneralErrorResult.GENERAL_SUCCESS:
                if (!Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight) {
                    if (recordWindowskey == string.Empty) {
                        WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
                        recordWindowskey = "CombatWindow";
                    }
                    Send.SendMsg(SendType.CreatWorldBoss, worldBossInfo.worldBossData.ID, worldBossInfo.bossHp);
                }
                currentDamage = _data.damage;
                gotKiller = _data.gotKiller;
                fightPrizeList.Clear();
                for (int i = 0; i < _data.prizeList.Count; i++) {
                    FightPrize _prize = new FightPrize(_data.prizeList[i]);
                    fightPrizeList.Add(_prize);
                }
                if (OnInstantlyReviveAndFightBoss != null) OnInstantlyReviveAndFightBoss();
                break;
            default:
                GameMessage.ShowSystemNotice(GameMessage.GetLang("ReviveAttendFightFail"), MessageWindowType.SystemPrompt);
                break;
        }
        ReviveRemainSec = _data.getFightCD;
    }

    protected void Receive_WorldBossDamageList(NetworkPacket _msg) {
        c2g.S_WorldBossDamageList.data _data = _msg.GetPacketData<c2g.S_WorldBossDamageList.data>();
        worldBossDamageList.Clear();
        for (int i = 0; i < _data.list.Count; i++) {
            WorldBossDamageInfo _info = new WorldBossDamageInfo(_data.list[i]);
            worldBossDamageList.Add(_info);
        }
        // Sorts by damage, highest first, then takes the 1-based position of the first entry whose
        // name equals the player's. For example, a match at index 2 gives rank "3"; no match gives
        // the localized out-of-rank text.
        worldBossDamageList.Sort(new WorldBossDamageInfoComp());
        Singleton<WorldBossMgr>.Instance.rank = string.Empty;
        for (int i = 0; i < Singleton<WorldBossMgr>.Instance.worldBossDamageList.Count; i++) {
            if (Singleton<WorldBossMgr>.Instance.worldBossDamageList[i].playerName.Equals(Singleton<PlayerInforMgr>.Instance.playerInfo.name)) {
                Singleton<WorldBossMgr>.Instance.rank = (i + 1).ToString();
                break;
            }
        }
        if (Singleton<WorldBossMgr>.Instance.rank == string.Empty) {
            Singleton<WorldBossMgr>.Instance.rank = GameMessage.GetLang("WorldBossFightOutOfRank");
        }
        if (OnGetWorldBossDamageList != null) OnGetWorldBossDamageList();
    }

    protected void Receive_WorldBossRefresh(NetworkPacket _msg) {
        c2g.S_WorldBossRefresh.data _data = _msg.GetPacketData<c2g.S_WorldBossRefresh.data>();
        // Reset clears the personal counters and results from the previous boss before the new
        // record is copied in.
        Reset();
        worldBossInfo.SetData(_data.bossInfo);
        if (OnWorldBossRefresh != null) OnWorldBossRefresh();
    }

    protected void Receive_WorldBossWeeklyHeroRefresh(NetworkPacket _msg) {
        c2g.S_WorldBossWeeklyHeroRefresh.data _data = _msg.GetPacketData<c2g.S_WorldBossWeeklyHeroRefresh.data>();
        // Only the hero id changes; the weekly damage multiple keeps its earlier value.
        worldBossInfo.weeklyHeroRefId = _data.cardId;
        if (OnWorldBossWeeklyHeroRefresh != null) OnWorldBossWeeklyHeroRefresh();
    }

    protected void Receive_WorldBossDailyHeroRefresh(NetworkPacket _msg) {
        c2g.S_WorldBossDailyHeroRefresh.data _data = _msg.GetPacketData<c2g.S_WorldBossDailyHeroRefresh.data>();
        // Maps index i of cardIds to the field dailyHeroRefId_{i+1}, so index 0 sets
        // dailyHeroRefId_1. Only three such fields exist, so any fourth or later id finds no field
        // and is skipped. Daily multiples are not changed.
        for (int i = 0; i < _data.cardIds.Count; i++) {
            string variableName = "dailyHeroRefId" + "_" + (i + 1);
            System.Reflection.FieldInfo fd = worldBossInfo.GetType().GetField(variableName);
            if (fd != null) {
                fd.SetValue(worldBossInfo, _data.cardIds[i]);
            }
        }
        if (OnWorldBossDailyHeroRefresh != null) OnWorldBossDailyHeroRefresh();
    }

    protected void Receive_WorldBossInspiring(NetworkPacket _msg) {
        c2g.S_WorldBossInspiring.data _data = _msg.GetPacketData<c2g.S_WorldBossInspiring.data>();
        // Success stores the server's inspiring count through the setter, which reprices and
        // updates the buff. Each listed failure shows a message key, WBI_NONE reuses the failure
        // text, and unlisted results do nothing.
        switch (_data.res) {
            case WorldBossInspiringResult.WBI_SUCCESS:
                InspiringTime = _data.inspiringTimes;
                if (OnWorldBossInspiring != null) OnWorldBossInspiring();
                break;
            case WorldBossInspiringResult.WBI_FAILED:
                GameMessage.ShowMessage("WBI_Failed");
                break;
            case WorldBossInspiringResult.WBI_FIGHT_NOT_START:
                GameMessage.ShowMessage("WBI_Fight_Not_Start");
                break;
            case WorldBossInspiringResult.WBI_NO_ALIVE_BOSS:
                GameMessage.ShowMessage("WBI_No_Alive");
                break;
            case WorldBossInspiringResult.WBI_NONE:
                GameMessage.ShowMessage("WBI_Failed");
                break;
            case WorldBossInspiringResult.WBI_NOT_ENOUGH_CRYSTAL:
                GameMessage.ShowMessage("WBI_Not_Enough_Crystal");
                break;
            case WorldBossInspiringResult.WBI_NOT_LOGIN:
                GameMessage.ShowMessage("WBI_Not_Login");
                break;
        }
    }

    /// <summary>
    /// 自动战斗
    /// </summary>
    private void S0716_WorldBossAutoFight(NetworkPacket _msg) {
        c2g.S_WorldBossAutoFight.data _data = _msg.GetPacketData<c2g.S_WorldBossAutoFight.data>();
        // The flag is stored only on success; the fight reply handlers read it to decide whether
        // to open the combat window.
        if (_data.result == GeneralErrorResult.GENERAL_SUCCESS) {
            Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight = _data.enable;
        }
    }
    #endregion

    /// <summary>
    /// 是否水晶足够
    /// </summary>
    public bool IsEnoughCrystal(bool _mass) {
        // The price row is keyed by instantlyReviveTimes, and _mass selects the mass revive
        // column. The check uses >=, so a balance equal to the price passes.
        RefCrystalPrice price = RefCrystalPrice.GetRefCrystalPrice(instantlyReviveTimes);
        if (_mass)
            return Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= price.WorldBossInstantlyMassRevivePrice;
        return Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= price.WorldBossInstantlyRevivePrice;
    }

    /// <summary>
    /// 立刻挑战
    /// </summary>
    public bool Fight(bool _autoEnter, bool _payCrystal, bool _mass, bool _checkVip = true) {
        // Returns false only while the cooldown runs and paying is either not allowed or not
        // affordable. Otherwise a request is sent and true is returned, which means the request
        // went out, not that the fight succeeded. For example, with 10 seconds left, payment
        // allowed and enough crystal, an instant revive request is sent with payCrystal true.
        bool _result = true;
        if (ReviveRemainSec > 0) {
            if (_payCrystal && IsEnoughCrystal(_mass))
                Singleton<WorldBossMgr>.Instance.Send_InstantlyReviveAndFightBoss(true, _mass, _checkVip);
            else
                _result = false;
        }
        else {
            Singleton<WorldBossMgr>.Instance.Send_FightWorldBoss();
        }
        return _result;
    }

    #region 内部类
    /// <summary>
    /// 战斗掉落数据
    /// </summary>
    public class FightPrize {
        /// <summary>
        /// 掉落类型
        /// </summary>
        public int prizeType;
        /// <summary>
        /// 掉落ID
        /// </summary>
        public int prizeId;
        public int amount;

        /// <summary>
        /// A null record gives a prize with all three values set to 0.
        /// </summary>
        public FightPrize(core.FightPrize.data _data) {
            prizeType = _data != null ? _data.prizeType : 0;
            prizeId = _data != null ? _data.prizeID : 0;
            amount = _data != null ? _data.amount : 0;
        }
    }

    /// <summary>
    /// 世界boss伤害信息
    /// </summary>
    public class WorldBossDamageInfo {
        /// <summary>
        /// 玩家名称
        /// </summary>
        public string playerName;
        /// <summary>
        /// 玩家伤害
        /// </summary>
        public int damage;

        /// <summary>
        /// A null record gives an empty name and zero damage; an empty name never matches the
        /// player in the rank search.
        /// </summary>
        public WorldBossDamageInfo(core.WorldBossDamageInfo.data _data) {
            playerName = _data != null ? _data.playername : string.Empty;
            damage = _data != null ? _data.damage : 0;
        }
    }

    /// <summary>
    /// 排序比较类
    /// </summary>
    public class WorldBossDamageInfoComp : IComparer<WorldBossDamageInfo> {

        public int Compare(WorldBossDamageInfo x, WorldBossDamageInfo y) {
            // Subtracting x from y sorts in descending order. With x at 100 and y at 300 the
            // result is 200, so x is placed after y.
            return y.damage - x.damage;
        }
    }
    #endregion
}
