/*
 * Keeps trial-level challenge state received from the server and a table of remaining-attempt
 * counts per challenge category, which drives the red-dot badges. Init registers a daily timer
 * callback and three packet handlers, and Clear unregisters the same ones, so the two calls must
 * be paired. At each day rollover Query_TrialInfo sends one refresh request per trial type. Each
 * reply is merged into trialInfoRecordDict, and the sum of remaining attempts over every recorded
 * type is pushed into the Trial badge through SetRedTag. CaluChallengeCnt later adds up the stored
 * counts, but only for categories whose feature is unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using c2g;
using System;

/// <summary>
/// Holds one trial level's server-reported state; refInfo is looked up once, in the constructor,
/// from the type.
/// </summary>
public class TrialInfo
{
	public TrialLevelType type;
	public int fightTimes;
	public bool open;
	public int totalScore;
	public List<int> prizeStatusList;
	public RefTrialLevel refInfo;

	public TrialInfo (TrialLevelType _type, bool _open, int _fightTimes, int _totalScore, List<int> _prizeSatusList)
	{
		type = _type;
		open = _open;
		fightTimes = _fightTimes;
		totalScore = _totalScore;
		prizeStatusList = _prizeSatusList;
		refInfo = RefTrialLevel.GetRef (type);
	}

	public int DailyChallengeTimes {
		get {
			// Read on every access rather than stored, so it follows whatever GetVipInfo returns
			// at that moment.
			return Singleton<PlayerInforMgr>.Instance.GetVipInfo ().DailyTrialLevelRepeatLimit;
		}
	}
	public int GetRemainTimes ()
	{
		// Closed levels, and levels at or past the limit, give 0, so the result is never negative.
		// Example: limit 5 and fightTimes 3 gives 2; fightTimes 6 gives 0.
		int daily = DailyChallengeTimes;
		return open && daily > fightTimes ? daily - fightTimes : 0;
	}
}

public class ChallengeMgr : Singleton<ChallengeMgr>
{
	public core.TrialHeroInfo.data trialHeroInfo;

	/// <summary>
	/// Category to remaining count; SetRedTag removes the entry rather than storing zero or less,
	/// so a missing key means no badge.
	/// </summary>
	private Dictionary<ChallengeType,int> redTagTable = new Dictionary<ChallengeType, int> ();

	/// <summary>
	/// Keyed by trial type and filled only by OnQueryTrialInfo replies.
	/// </summary>
	public Dictionary<TrialLevelType, TrialInfo> trialInfoRecordDict = new Dictionary<TrialLevelType, TrialInfo> ();

	public void Init ()
	{
		OnTimeMsg.RegisterMsg (OnTimeMsgType.Day, UpdateByDay);
		Singleton<ProtolHandler>.Instance.RegisterHandler (5, 82, OnQueryTrialInfo, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler (5, 83, OnPickUpTrialScorePrize, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler (5, 84, OnWeeklyDailyHeroRefresh, true);
	}
	
	public void Clear ()
	{
		OnTimeMsg.UnregisterMsg (OnTimeMsgType.Day, UpdateByDay);
		Singleton<ProtolHandler>.Instance.UnregisterHandler (5, 82, OnQueryTrialInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler (5, 83, OnPickUpTrialScorePrize);
		Singleton<ProtolHandler>.Instance.UnregisterHandler (5, 84, OnWeeklyDailyHeroRefresh);
		
	}

	/// <summary>
	/// Returns null for a type that has not had a reply yet.
	/// </summary>
	public TrialInfo GetTrialLevelType (TrialLevelType _type)
	{
		TrialInfo trailInfo = null;
		trialInfoRecordDict.TryGetValue (_type, out trailInfo);
		return trailInfo;
	}

	/// <summary>
	/// Types with no reply yet add nothing. Example: two recorded types with 2 and 0 remaining give
	/// 2.
	/// </summary>
	public int GetTrialTotalChance ()
	{
		int v = 0;
		foreach (var item in trialInfoRecordDict.Values) {
			v += item.GetRemainTimes ();
		}
		return v;
	}
	
	/// <summary>
	/// Re-queries every trial type so the server-side daily counts are fetched again after
	/// rollover.
	/// </summary>
	protected void UpdateByDay (object[] args)
	{
		Debug.LogWarning ("UpdateByDay: Query_TrialInfo");
		Query_TrialInfo ();
	}

	/// <summary>
	/// An existing entry is updated in place, so anyone holding that TrialInfo sees the new values
	/// and refInfo is kept; otherwise a new entry is created. The prize list reference is replaced
	/// by the packet's list, not copied element by element.
	/// </summary>
	void OnQueryTrialInfo (RenreVio.NetworkPacket _msg)
	{
		c2g.S_RefreshTrialChallengeCount.data _recv = _msg.GetPacketData<c2g.S_RefreshTrialChallengeCount.data> ();

		TrialInfo trailInfo = null;
		TrialLevelType trialTypel = (TrialLevelType)_recv.trialTypeId;
		if (trialInfoRecordDict.TryGetValue (trialTypel, out trailInfo)) {
			trailInfo.open = _recv.success;
			trailInfo.fightTimes = _recv.challengeCount;
			trailInfo.prizeStatusList = _recv.prizeStatusList;
			trailInfo.totalScore = _recv.totalScore;
		} else {
			trialInfoRecordDict [trialTypel] = new TrialInfo (trialTypel, _recv.success, _recv.challengeCount, _recv.totalScore, _recv.prizeStatusList);
		}
		// The badge is recomputed from all recorded types, not just the one in this reply.
		Singleton<ChallengeMgr>.Instance.SetRedTag (ChallengeType.Trial, GetTrialTotalChance ());
	}

	void OnPickUpTrialScorePrize (RenreVio.NetworkPacket _msg)
	{
	}

	void OnWeeklyDailyHeroRefresh (RenreVio.NetworkPacket _msg)
	{
		c2g.S_TrialWeeklyHeroRefresh.data _recv = _msg.GetPacketData<c2g.S_TrialWeeklyHeroRefresh.data> ();
		// Only the first hero is kept; an empty list leaves the previous value unchanged.
		if (_recv.trialHeros.Count > 0)
			trialHeroInfo = _recv.trialHeros[0];
	}

	public void Query_TrialInfo ()
	{
		// Skips the None and Max sentinels and sends one request per remaining type; the replies
		// arrive separately, one OnQueryTrialInfo call each.
		foreach (TrialLevelType item in Enum.GetValues(typeof(TrialLevelType))) {
			if (item != TrialLevelType.None && item != TrialLevelType.Max) {
				Query_TrialInfo (item);
			}
		}
	}

	public void Query_TrialInfo (TrialLevelType type)
	{
		Launch.session.Send (make_C0552_RefreshTrialChallengeCount.Make ((int)type, 0));
	}
	
	/// <summary>
	/// The params overload copies the ids into a new list and delegates to the list overload.
	/// </summary>
	public void PickUpTrialScorePrize (TrialLevelType type, params int[] _ids)
	{
		PickUpTrialScorePrize (type, new List<int> (_ids));
	}
	
	public void PickUpTrialScorePrize (TrialLevelType type, List<int> _idList)
	{
		Launch.session.Send (make_C0553_PickUpTrialScorePrize.Make ((int)type, _idList));
	}

	/// <summary>
	/// Zero or a negative count removes the badge entry; a positive count stores it.
	/// </summary>
	public void SetRedTag(ChallengeType _tag,int _leftTimes)
	{
		if (_leftTimes <= 0) {
			RemoveRedTag (_tag);
			return;
		}
		AddRedTag (_tag,_leftTimes);
	}

	/// <summary>
	/// 添加红点提示
	/// </summary>
	/// <param name="_tag">Tag类型.</param>
	/// <param name="_leftTimes">剩余次数.</param>
	public void AddRedTag (ChallengeType _tag,int _leftTimes)
	{
		// Overwrites any previous count and notifies the windows even when the value is unchanged.
		redTagTable [_tag] = _leftTimes;
		WinMsg.SendMsg (WinMsgType.UpdateChallengeCount);
	}

	/// <summary>
	/// 去除红点提示
	/// </summary>
	/// <param name="_tag">Tag类型.</param>
	public void RemoveRedTag (ChallengeType _tag)
	{
		// Windows are notified only when an entry was actually removed.
		if (!redTagTable.ContainsKey (_tag)) {
			return;
		}
		redTagTable.Remove (_tag);
		WinMsg.SendMsg (WinMsgType.UpdateChallengeCount);
	}

	/// <summary>
	/// 计算挑战次数
	/// </summary>
	/// <returns>>0：有挑战 ==0：没有挑战</returns>
	public int CaluChallengeCnt ()
	{
		// Stored counts for locked features are ignored, and missing entries add 0. Example:
		// Endless 3 but locked, Trial 2 unlocked, no WorldBoss entry gives 2.
		int result = 0;

		if (Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock (UnlockType.Endless, false)) {
			int endLessLeftTimes = 0;
			redTagTable.TryGetValue (ChallengeType.EndlessLevel, out endLessLeftTimes);
			result += endLessLeftTimes;
			endLessLeftTimes = 0;
		}

		if (Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock (UnlockType.Trial, false)) {
			int trialLeftTimes = 0;
			redTagTable.TryGetValue (ChallengeType.Trial, out trialLeftTimes);
			result += trialLeftTimes;
			trialLeftTimes = 0;
		}

		if (Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock (UnlockType.WorldBoss, false)) {
			int worldLeftTimes = 0;
			redTagTable.TryGetValue (ChallengeType.WorldBoss, out worldLeftTimes);
			result += worldLeftTimes;
			worldLeftTimes = 0;
		}
		
		return result;
	}
}
