/*
 * Keeps the client's two boss tables, live bosses and unclaimed boss prizes, keyed by server id
 * and in step with server messages. Init registers packet handlers for protocol group 5 and Clear
 * removes the same set. Each handler either rebuilds a whole table from a list packet or adds,
 * updates or removes one entry, then posts UpdateBossLevel so listeners can redraw. The Send_
 * methods build request packets and send them through Launch.session, and the replies arrive at
 * the registered handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using c2g;
using RenreVio;
using core;

public class BossLevelMgr : Singleton<BossLevelMgr> {
    /// <summary>
    /// Live bosses keyed by sId; an existing entry is refreshed in place by RefreshBossLeveInfo
    /// rather than replaced.
    /// </summary>
    public Dictionary<int, BossLevelInfo> bossInfoList = new Dictionary<int, BossLevelInfo>();
    public Dictionary<int, BossPrizeInfo> prizeInfoList = new Dictionary<int, BossPrizeInfo>();

    /// <summary>
    /// Reset to zero after each full list, so it counts only bosses owned by the local player that
    /// arrive one at a time through OnGetBossLevelInfo.
    /// </summary>
    public int newBossCount = 0;

    public int BossCount {
        get { return bossInfoList.Count; }
    }

    public int PrizeCount {
        get { return prizeInfoList.Count; }
    }

    public void Init() {
        // Ids are written in decimal: group 5 with id 33 is 0x05 and 0x21, matching the 0521 in
        // the list request's packet name, and 39, 38 and 53 likewise match 0527, 0526 and 0535.
        // Clear unregisters exactly these eight pairs, so a handler added here needs a matching
        // line there.
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 33, this.OnGetBossLevelListMsg, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 34, this.OnGetBossLevelInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 35, this.OnDelBossLevelInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 38, this.OnGetBossPrizeResult, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 39, this.OnGetBossPrizeList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 40, this.OnGetBossPrizeInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 41, this.OnDelBossPrize, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 53, this.OnInviteFriend, true);
    }
    
    public void Clear() {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 33, this.OnGetBossLevelListMsg);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 34, this.OnGetBossLevelInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 35, this.OnDelBossLevelInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 38, this.OnGetBossPrizeResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 39, this.OnGetBossPrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 40, this.OnGetBossPrizeInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 41, this.OnDelBossPrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 53, this.OnInviteFriend);
    }

    /// <summary>
    /// Returns null when no boss with that sId is held.
    /// </summary>
    public BossLevelInfo GetBossInfo(int _sid) {
        BossLevelInfo _info = null;
        bossInfoList.TryGetValue(_sid, out _info);
        return _info;
    }

    /// <summary>
    /// When the FlameGoldRank activity icon is not hidden, builds a new trial hero record from the
    /// activity's showCardId list: the first card fills the weekly slot and the second the first
    /// daily slot, each with the damage multiple copied from ChallengeMgr's record. A missing card
    /// or unknown ref leaves that slot at its default. Otherwise ChallengeMgr's own record object
    /// is returned.
    /// </summary>
    public core.TrialHeroInfo.data GetDoubleCardInfo() {
        if (Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.FlameGoldRank) != core.ProtoEnum.IconShowType.HIDE) {
            core.TrialHeroInfo.data _flameGoldTrialHeroInfo = new core.TrialHeroInfo.data();
            int _cardId = Singleton<ActivityMgr>.Instance.flameGoldInfo.showCardId.Count>0? Singleton<ActivityMgr>.Instance.flameGoldInfo.showCardId[0] : 0;
            RefUniformItem _cardRef = RefUniformItem.GetRef(_cardId);
            if (_cardRef != null) {
                _flameGoldTrialHeroInfo.weeklyHeroRefId = _cardRef.ItemID;
                _flameGoldTrialHeroInfo.weeklyHeroDmgMultiple = Singleton<ChallengeMgr>.Instance.trialHeroInfo.weeklyHeroDmgMultiple;
            }

            _cardId = Singleton<ActivityMgr>.Instance.flameGoldInfo.showCardId.Count > 1 ? Singleton<ActivityMgr>.Instance.flameGoldInfo.showCardId[1] : 0;
            _cardRef = RefUniformItem.GetRef(_cardId);
            if (_cardRef != null) {
                _flameGoldTrialHeroInfo.dailyHeroRefId_1 = _cardRef.ItemID;
                _flameGoldTrialHeroInfo.dailyHeroDmgMultiple_1 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_1;
            }
            
            // The other two daily slots take, in order, those of ChallengeMgr's three daily heroes
            // whose id differs from the activity's first daily hero; the first such id goes to
            // slot 2, the next to slot 3, and any third is dropped. Example: activity id 7 with
            // ChallengeMgr ids 7, 8, 9 gives slots 8 and 9.
            int _id_2 = 0;
            int _id_3 = 0;
            if (_flameGoldTrialHeroInfo.dailyHeroRefId_1 != Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_1) {
                if (_id_2 == 0) {
                    _id_2 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_1;
                }
                else if (_id_3 == 0) {
                    _id_3 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_1;
                }
            }
            if (_flameGoldTrialHeroInfo.dailyHeroRefId_1 != Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_2) {
                if (_id_2 == 0) {
                    _id_2 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_2;
                }
                else if (_id_3 == 0) {
                    _id_3 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_2;
                }
            }
            if (_flameGoldTrialHeroInfo.dailyHeroRefId_1 != Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_3) {
                if (_id_2 == 0) {
                    _id_2 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_3;
                }
                else if (_id_3 == 0) {
                    _id_3 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_3;
                }
            }
            _flameGoldTrialHeroInfo.dailyHeroRefId_2 = _id_2;
            _flameGoldTrialHeroInfo.dailyHeroRefId_3 = _id_3;
            // The multiples for slots 2 and 3 are copied by position from ChallengeMgr, not from
            // whichever hero was moved into the slot.
            _flameGoldTrialHeroInfo.dailyHeroDmgMultiple_2 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_2;
            _flameGoldTrialHeroInfo.dailyHeroDmgMultiple_3 = Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_3;
            return _flameGoldTrialHeroInfo;
        }
        else {
            return Singleton<ChallengeMgr>.Instance.trialHeroInfo;
        }
    }

    private void DelBossLevelData(int _sid) {
        bossInfoList.Remove(_sid);
    }

    /// <summary>
    /// A new record is created only for an unseen sId, and only then are guides and tips handled. A
    /// boss owned by the local player finishes guide group 54 if not yet done and raises
    /// newBossCount; another player's boss opens the NewFriendBoss tip only when _needTips is set
    /// and guide 54 is already done.
    /// </summary>
    private void RefreshBossLeveInfo(core.BossLevelInfo.data _bossData, bool _needTips) {
        BossLevelInfo _info = null;
        if (!bossInfoList.TryGetValue(_bossData.sId, out _info)) {
            _info = new BossLevelInfo();
            bossInfoList.Add(_bossData.sId, _info);
            if (_bossData.ownerId == Singleton<PlayerInforMgr>.Instance.playerInfo.id) {
                if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(54)) {
                    Singleton<GameGuideMgr>.Instance.FinishGuideGroup(54, true);
                }
                newBossCount++;
            }
            else if (_needTips && Singleton<GameGuideMgr>.Instance.AlreadyGuide(54)) {
                BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("NewFriendBoss");
            }
        }
        _info.SetData(_bossData);
    }

    /// <summary>
    /// Returns null when no prize with that sId is held.
    /// </summary>
    public BossPrizeInfo GetPrizeInfo(int _sid) {
        BossPrizeInfo _info = null;
        prizeInfoList.TryGetValue(_sid, out _info);
        return _info;
    }

    private void DelBossPrizeData(int _sid) {
        prizeInfoList.Remove(_sid);
    }


    /// <summary>
    /// Same insert-or-update as for bosses, without guide or counter side effects.
    /// </summary>
    private void RefreshBossPrizeInfo(core.BossLevelInfoForPrize.data _bossPrize) {
        BossPrizeInfo _info = null;
        if (!prizeInfoList.TryGetValue(_bossPrize.sId, out _info)) {
            _info = new BossPrizeInfo();
            prizeInfoList.Add(_bossPrize.sId, _info);
        }
        _info.SetData(_bossPrize);
    }

    /// <summary>
    /// Boss消息相关
    /// </summary>
    protected void OnGetBossLevelListMsg(NetworkPacket _msg) {
        // A full list replaces the table: clearing first drops bosses missing from the new list,
        // and tips are off so no tip opens for each friend boss during the rebuild.
        c2g.S_BossLevelList.data _data = _msg.GetPacketData<c2g.S_BossLevelList.data>();
        bossInfoList.Clear();
        for (int i = 0, _cnt = _data.infos.Count; i != _cnt; i++) {
            RefreshBossLeveInfo(_data.infos[i], false);
        }
        // Zeroed after the loop because RefreshBossLeveInfo raises it for every own boss in the
        // list.
        newBossCount = 0;
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    protected void OnGetBossLevelInfo(NetworkPacket _msg) {
        c2g.S_BossLevelInfo.data _data = _msg.GetPacketData<c2g.S_BossLevelInfo.data>();
        // A single pushed boss may be new, so tips are allowed here.
        RefreshBossLeveInfo(_data.info, true);
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    protected void OnDelBossLevelInfo(NetworkPacket _msg) {
        c2g.S_DelBossLevelInfo.data _data = _msg.GetPacketData<c2g.S_DelBossLevelInfo.data>();
        DelBossLevelData(_data.sId);
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    protected void OnGetBossPrizeResult(NetworkPacket _msg) {
    }

    protected void OnGetBossPrizeList(NetworkPacket _msg) {
        c2g.S_BossLevelListForRewards.data _data = _msg.GetPacketData<c2g.S_BossLevelListForRewards.data>();
        // Prizes follow the same pattern as bosses: a full list clears and rebuilds, while single
        // packets update or remove one entry.
        prizeInfoList.Clear();
        for (int i = 0, _cnt = _data.infos.Count; i != _cnt; i++) {
            RefreshBossPrizeInfo(_data.infos[i]);
        }
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    protected void OnGetBossPrizeInfo(NetworkPacket _msg) {
        c2g.S_BossLevelInfoForPrize.data _data = _msg.GetPacketData<c2g.S_BossLevelInfoForPrize.data>();
        RefreshBossPrizeInfo(_data.info);
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    protected void OnDelBossPrize(NetworkPacket _msg) {
        c2g.S_DelBossLevelInfoForPrize.data _data = _msg.GetPacketData<c2g.S_DelBossLevelInfoForPrize.data>();
        DelBossPrizeData(_data.sId);
        WinMsg.SendMsg(WinMsgType.UpdateBossLevel, 0);
    }

    private void OnInviteFriend(NetworkPacket _msg) {
    }


	public void Send_RequireBossLevelList() {
		RenreVio.NetworkPacket _send = make_C0521_BossLevelList.Make();
		Launch.session.Send(_send);
	}
    
    public void Send_RequireBossPrizeList() {
		RenreVio.NetworkPacket _send = make_C0527_BossLevelListForRewards.Make();
		Launch.session.Send(_send);
    }

    public void Send_ReceiveBossPrize(int _sid) {
        RenreVio.NetworkPacket _send = make_C0526_ReceiveBossLevelRewards.Make(_sid);
		Launch.session.Send(_send);
    }

    public void Send_InviteFriend(int _sid) {
        RenreVio.NetworkPacket _send = make_C0535_InviteFriendsFightBoss.Make(_sid);
        Launch.session.Send(_send);
    }
}
