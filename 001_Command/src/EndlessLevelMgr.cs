/*
 * Tracks the client's view of the endless-level mode: it registers handlers for six server
 * replies, sends the matching requests, and keeps the latest progress, ranking list and sweep
 * timing in public fields. Progress arrives in the info reply and is wrapped in an
 * EndlessLevelInfo, which the sweep-start handler later reads. Helpers compute the crystal cost of
 * finishing a sweep early, list the levels that give rewards, and pick qualifying cards.
 */
using UnityEngine;

using c2g;
using core;
using System;
using System.Collections.Generic;
using RenreVio;

public class EndlessLevelMgr : Singleton<EndlessLevelMgr> {

	public const int Level_Count_Per_Dream = 5;

	public static string ENDLESSLEVEL_DONE_KEY = "EndlessLevel_LstDreamEnd_";

	public EndlessLevelInfo progressInfo;

	public List<core.EndlessRankInfo.data> rankInfoList = new List<core.EndlessRankInfo.data>();

	public DateTime sweepEndTime;

	public int totalLeftTime;
	public int curSweepStartLevel;


	public int MAX_ENDLESSLEVEL_SIZE {
		get {
			return Singleton<RefDataMgr>.Instance.endlessLevels.Count;
		}
	}

	/// <summary>
	/// 包括额外赠送
	/// </summary>
	public int DailyChallengeTimes {
		get {
			// Takes the player's VIP refresh count and, while the double-challenge activity is on,
			// adds the VIP level 0 count again. For example, 3 plus a base of 1 gives 4.
			int num = Singleton<PlayerInforMgr>.Instance.GetVipInfo().EndlessRefreshCount;

			if (Singleton<ActivityMgr>.Instance.isDoubleChallenge) {
				num += RefVIP.GetRefVIPInfo(0).EndlessRefreshCount;
			}

			return num;
		}
	}

	//开启扫荡
	private int sweepOpenLevel = 0;
	public int SweepOpenLevel {
		get {
			// A lookup result of 0 is not cached, so the lookup runs again on each read until it
			// returns a non-zero value.
			if (sweepOpenLevel == 0) {
				sweepOpenLevel = RefVIP.GetEndlessSweepUnlockLevel();
			}
			return sweepOpenLevel;
		}
	}

	//开启立即完成功能
	private int immediateCleanSweepOpenLevel = 0;
	public int ImmediateCleanSweepOpenLevel {
		get {
			if (immediateCleanSweepOpenLevel == 0) {
				immediateCleanSweepOpenLevel = RefVIP.GetImmediateCleanEndlessSweep();
			}
			return immediateCleanSweepOpenLevel;
		}
	}

	public void Init() {
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x40, OnS0540_QueryEndlessInfo, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x46, OnS0546_QueryEndlessRankingList, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x47, OnS0547_SweepEndless, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x48, OnS0548_FinishEndlessSweep, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x49, OnS0549_ReceivesSweepEndlessPrize, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 0x4a, OnS054a_ResetEndlessLevel, true);
	}

	public void Clear() {
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x40, OnS0540_QueryEndlessInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x46, OnS0546_QueryEndlessRankingList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x47, OnS0547_SweepEndless);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x48, OnS0548_FinishEndlessSweep);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x49, OnS0549_ReceivesSweepEndlessPrize);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 0x4a, OnS054a_ResetEndlessLevel);
	}

	void OnS0540_QueryEndlessInfo(NetworkPacket _msg) {
		c2g.S_QueryEndlessInfo.data packetData = _msg.GetPacketData<c2g.S_QueryEndlessInfo.data>();
		progressInfo = new EndlessLevelInfo(packetData.info);
		// The remaining sweep seconds are turned into an end time using the local clock, so a
		// countdown can be derived later from sweepEndTime.
		if (progressInfo.data.sweepStatus) {
			totalLeftTime = progressInfo.data.sweepRemainTime;
			sweepEndTime = DateTime.Now.AddSeconds(progressInfo.data.sweepRemainTime);
		}
		if (progressInfo.data.waitSweepReward) {
			// When a finished sweep still awaits its reward, the start level is taken as one past
			// beginSweepLevel, which matches the currentLevel + 1 used when a sweep starts.
			curSweepStartLevel = progressInfo.data.beginSweepLevel + 1;
		}

        // The daily reset count drives the challenge screen's red tag for this mode.
        Singleton<ChallengeMgr>.Instance.SetRedTag(ChallengeType.EndlessLevel, (int)(progressInfo.data.resetCount));
	}

	void OnS0546_QueryEndlessRankingList(NetworkPacket _msg) {
		c2g.S_QueryEndlessRankingList.data packetData = _msg.GetPacketData<c2g.S_QueryEndlessRankingList.data>();
		// The list is cleared first so that it holds only the latest reply's current ranking.
		rankInfoList.Clear();
		rankInfoList.AddRange(packetData.current);
	}

	void OnS0547_SweepEndless(NetworkPacket _msg) {
		c2g.S_SweepEndless.data packetData = _msg.GetPacketData<c2g.S_SweepEndless.data>();
		if (!packetData.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("ReapFail"));
			return;
		}
		// progressInfo must already be set by an info reply. The sweep starts one past the current
		// level, so currentLevel 12 gives 13.
		curSweepStartLevel = progressInfo.data.currentLevel + 1;
	}

	void OnS0548_FinishEndlessSweep(NetworkPacket _msg) {
		c2g.S_FinishSweepEndless.data packetData = _msg.GetPacketData<c2g.S_FinishSweepEndless.data>();
		if (!packetData.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("ImmediatelyStopReapFail"));
			return;
		}
	}

	void OnS0549_ReceivesSweepEndlessPrize(NetworkPacket _msg) {
		c2g.S_ReceiveSweepEndlessPrize.data packetData = _msg.GetPacketData<c2g.S_ReceiveSweepEndlessPrize.data>();
		if (!packetData.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("GetReapRwdFail"));
			return;
		}
	}

	void OnS054a_ResetEndlessLevel(NetworkPacket _msg) {
		c2g.S_ResetEndlessLevel.data packetData = _msg.GetPacketData<c2g.S_ResetEndlessLevel.data>();
		if (!packetData.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("RepeatEndlessLevelFail"));
			return;
		}
		//重置成功后，置上该标志
		PlayerPrefs.SetInt(ENDLESSLEVEL_DONE_KEY, 0);
	}

	public void Send_QueryEndlessInfo() {
		Launch.session.Send(make_C0540_QueryEndlessInfo.Make());
	}

	public void Send_QueryEndlessRankingList() {
		Launch.session.Send(make_C0546_QueryEndlessRankingList.Make());
	}

	public void Send_SweepEndless() {
		Launch.session.Send(make_C0547_SweepEndless.Make());
	}

	public void Send_FinishEndlessSweep() {
		Launch.session.Send(make_C0548_FinishSweepEndless.Make());
	}

	public void Send_ReceiveSweepEndlessPrize() {
		Launch.session.Send(make_C0549_ReceiveSweepEndlessPrize.Make());
	}

	public void Send_ResetEndlessLevel() {
		Launch.session.Send(make_C054a_ResetEndlessLevel.Make());
	}


	/// <summary>
	/// Copies the level table's values and compares the layer with the ID of the last value in
	/// enumeration order. An empty table makes the index -1 and throws.
	/// </summary>
	public bool CheckReachLast(int _curLayer) {

		List<RefEndlessLevel> _temp = new List<RefEndlessLevel>(Singleton<RefDataMgr>.Instance.endlessLevels.Values);
		int _count = _temp.Count;
		return _curLayer >= _temp[_count - 1].ID;
	}

	/// <summary>
	/// Seconds left are rounded up to whole minutes and multiplied by the EndlessSweepCrystalCost
	/// factor, so 120 gives 2 minutes and 125 gives 3.
	/// </summary>
	public int CalculateFinishSweep(int _left) {
		return (_left % 60 == 0 ? _left / 60 : _left / 60 + 1) * RefFactor.GetRefFactor("EndlessSweepCrystalCost").Value;
	}

	//获取扫荡阶段将产生奖励的层数
	public List<int> GetHasRewardLayerList(int _startLevel, int _endLevel) {
		List<int> _list = new List<int> ();

		// The range is inclusive at both ends and yields an empty list when start exceeds end.
		// Levels with no table entry, no level definition, or a Reward of 0 are skipped.
		for(int index = _startLevel; index <= _endLevel; index++) {

			RefEndlessLevel _refEndLevel = RefEndlessLevel.GetRef(index);
			if(_refEndLevel == null) continue;

			RefLevel _refLevel = RefLevel.GetRefLevel(_refEndLevel.LevelID);
			if(_refLevel == null) continue;

			if(_refLevel.Reward == 0) continue;

			_list.Add(index);
		}

		return _list;
	}

	public List<CardInfo> GetSelectedCardList(){
		var cardList = new List<CardInfo>();
		foreach(var card in Singleton<CardListMgr>.Instance.cardList){
			// Only cards at level 10 or above are kept, in CardListMgr's list order.
			if(card.level < 10)
				continue;
			cardList.Add(card);
		}
		return cardList;
	}

}

/// <summary>
/// Wraps one server progress record, copying stars and buff IDs into its own lists and deriving the
/// dead and last-level flags once at construction.
/// </summary>
public class EndlessLevelInfo {
	public core.EndlessLevelInfo.data data = null;
	public List<int> stars = new List<int>();
	public List<int> buffIds = new List<int>();
	public bool isDead = false;
	public bool IsReachLastLevel = false;

	public EndlessLevelInfo(core.EndlessLevelInfo.data _data) {
		data = _data;
		// The server sends isDead as a number, and only 1 counts as dead.
		isDead = _data.isDead == 1 ? true : false;

		stars.Clear();
		stars.AddRange(_data.stars);

		buffIds.Clear();
		buffIds.AddRange(_data.buffIds);

		int _curLevel = data.currentLevel + 1;
		RefEndlessLevel _refEndlessLevel = RefEndlessLevel.GetRef(_curLevel);
		// The last level counts as reached when the table has no entry for the next level, for
		// example currentLevel 49 with no entry 50.
		IsReachLastLevel = _refEndlessLevel == null ? true : false;
	}

    public int SweapMaxLevel {
        get {
            // Integer division floors the highest cleared level to a multiple of 5, so 23 gives 20
            // and 4 gives 0.
            int _level = data.level / 5;
            return _level * 5;
        }
    }

	public string GetPrintStr() {
		// Builds a text dump of every progress and sweep field, each one prefixed by a localized
		// label and followed by three tabs.
		string content = GameMessage.GetLang("EndlessLevelProgressInfo");
		content += GameMessage.GetLang("CurLevel") + data.currentLevel + "\t\t\t";
		content += GameMessage.GetLang("TodayResetNum") + data.resetCount + "\t\t\t";
		content += GameMessage.GetLang("MaxClearLevel") + data.level + "\t\t\t";
		content += GameMessage.GetLang("Rank") + data.rank + "\t\t\t";
		content += GameMessage.GetLang("ClearAllLevelTime") + data.useTime + "\t\t\t";
		content += GameMessage.GetLang("AboutReap");
		content += GameMessage.GetLang("ReapStateAndItReaping") + data.sweepStatus + "\t\t\t";
		content += GameMessage.GetLang("HaveNoGetRwd") + data.waitSweepReward + "\t\t\t";
		content += GameMessage.GetLang("RwdLeftTime") + data.sweepRemainTime + "\t\t\t";
		content += GameMessage.GetLang("CurChallengeLevel") + data.currentSweepLevel + "\t\t\t";
		content += GameMessage.GetLang("StartChallengeLevel") + data.beginSweepLevel + "\t\t\t";
		content += GameMessage.GetLang("MaxChallengeLevel") + data.endSweepLevel + "\t\t\t";
		return content;
	}
}
