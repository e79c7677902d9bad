/*
 * Keeps element level state and handles its query, enter, commit and reward-selection round trips.
 * That state is the group, the open elements, the pending rewards and the daily challenge counts.
 * The query reply fills groupID and elements, which the level list and challenge totals then
 * depend on. A successful enter reply records the element level ID, sets the boss card on
 * CombatMgr and opens the combat window. The commit request stores the local win or loss first,
 * and the commit reply uses that stored value to pick the win or lose window.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;
using UnityEngine;

public class ElementLevelMgr : Singleton<ElementLevelMgr> {
	public static Action<int> onChallengeCountUpdate;
	/// <summary>
	/// Per-element daily limit from the player's VIP info. During the double-challenge activity,
	/// the VIP 0 row's count is added: 3 from VIP plus 3 from VIP 0 gives 6.
	/// </summary>
	public int DailyChallengeTimes {
		get {
			int count = Singleton<PlayerInforMgr>.Instance.GetVipInfo().ElementLevelCount;
			if (Singleton<ActivityMgr>.Instance.isDoubleChallenge) {
				count += RefVIP.GetRefVIPInfo(0).ElementLevelCount;
			}
			return count;
		}
	}
	/// <summary>
	/// Set by the query reply; GetElementLevelList returns only levels of this group.
	/// </summary>
	public int groupID;
	/// <summary>
	/// Daily limit times the number of elements opened by the last query: 6 per element with 2 open
	/// gives 12.
	/// </summary>
	public int TotalChallengeCount {
		get {
			return DailyChallengeTimes * elements.Count;
		}
	}
	/// <summary>
	/// Sums today's use over all four elements in elementList, open or not, and clamps at zero.
	/// With a total of 12, 5 used leaves 7, while 14 used gives 0.
	/// </summary>
	public int TotalLeftCount {
		get {
			int count = 0;
			foreach (ElementType element in elementList) {
				count += GetChallengeCount(element);
			}
			int left = (TotalChallengeCount - count);
			return left > 0 ? left : 0;

		}
	}
	private int activityCost = 0;
	public int ActivityCost {
		get {
			// Read from RefFactor on first use and cached. A stored 0 means not yet loaded, so a
			// table value of 0 is read again on every call.
			if (activityCost == 0) {
				activityCost = RefFactor.GetRefFactor("ElementLevelActivityCost").Value;
			}
			return activityCost;
		}
	}
	/// <summary>
	/// Elements open today, replaced by each query reply.
	/// </summary>
	public List<ElementType> elements = new List<ElementType>();
	/// <summary>
	/// Reward IDs offered for selection; filled by the query reply and emptied when a selection
	/// succeeds.
	/// </summary>
	public List<int> reward2Select = new List<int>();
	public List<ElementType> elementList = new List<ElementType> { ElementType.Earth, ElementType.Water, ElementType.Fire, ElementType.Wind };
	public int curElementLevelID;
	/// <summary>
	/// Set to 1 for a local win or 0 for a loss before the commit is sent.
	/// </summary>
	public int elementLevelRes;
	public c2g.S_CommitElemLevel.data elementResData;
	/// <summary>
	/// Becomes true after the first query reply; no code here sets it back to false.
	/// </summary>
	public bool hasQuery = false;
	
	public void Init() {
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 96, new ProtolHandler.NetMessageHandler(this.S0560_QueryElemLevelInfo), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 97, new ProtolHandler.NetMessageHandler(this.S0561_EnterElemLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 98, new ProtolHandler.NetMessageHandler(this.S0562_CommitElemLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 99, new ProtolHandler.NetMessageHandler(this.S0562_SelectElemLevelReward), true);
	}

	public void Clear() {
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 96, new ProtolHandler.NetMessageHandler(this.S0560_QueryElemLevelInfo));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 97, new ProtolHandler.NetMessageHandler(this.S0561_EnterElemLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 98, new ProtolHandler.NetMessageHandler(this.S0562_CommitElemLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 99, new ProtolHandler.NetMessageHandler(this.S0562_SelectElemLevelReward));
	}
	//屬性對應的精英小關卡list
	public List<RefElementLevel> GetElementLevelList(ElementType _type) {
		List<RefElementLevel> list = new List<RefElementLevel>();
		// Scans every element level row and keeps those whose group and element both match.
		foreach (RefElementLevel refElementLevel in Singleton<RefDataMgr>.Instance.elementLevels.Values) {
			if (refElementLevel.Group == groupID && refElementLevel.Element == _type) {
				list.Add(refElementLevel);
			}
		}
		return list;
	}
	//關卡對應的卡片碎片list
	public List<RewardStruct> GetCardChipRewardList(RefElementLevel _elementLevel) {
		if (_elementLevel == null) {
			return new List<RewardStruct>();
		}
		// Keyed by item ID, so an item that appears under several reward IDs is listed once, with
		// its first occurrence's count.
		Dictionary<int, RewardStruct> dic = new Dictionary<int, RewardStruct>();
		foreach (int rewardId in _elementLevel.RewardIDList) {
			List<RewardStruct> rewardList = RefReward.GetItemRewardList(rewardId);
			foreach (RewardStruct reward in rewardList) {
				// Counts are doubled while elementLvOpen is 1, so 5 becomes 10; the new count is
				// written onto the reward object from the lookup.
				reward.count = Singleton<ActivityMgr>.Instance.doubleDropData.elementLvOpen == 1 ? reward.count * 2 : reward.count;
				if (!dic.ContainsKey(reward.ItemID)) {
					dic[reward.ItemID] = reward;
				}
			}
		}
		return new List<RewardStruct>(dic.Values);
	}
	//属性相性
	public static RelationshipType CheckRelationshipType(ElementType _target, ElementType _attacter) {
		// Attackers of Wind, Water, Fire and Earth respectively get Restriction_To against Earth,
		// Water, Fire and Wind targets. Water, Fire, Wind and Earth attackers respectively get
		// Be_Restriction against the same targets. A Super attacker counts as its base element,
		// while a Super target falls to default and gives None. For example, target Fire with
		// attacker SuperWater gives Restriction_To.
		switch (_target) {
			case ElementType.Earth:
				if (_attacter == ElementType.Wind || _attacter == ElementType.SuperWind) {
					return RelationshipType.Restriction_To;
				} else if (_attacter == ElementType.Water || _attacter == ElementType.SuperWater) {
					return RelationshipType.Be_Restriction;
				}
				return RelationshipType.None;
			case ElementType.Water:
				if (_attacter == ElementType.Earth || _attacter == ElementType.SuperEarth) {
					return RelationshipType.Restriction_To;
				} else if (_attacter == ElementType.Fire || _attacter == ElementType.SuperFire) {
					return RelationshipType.Be_Restriction;
				}
				return RelationshipType.None;
			case ElementType.Fire:
				if (_attacter == ElementType.Water || _attacter == ElementType.SuperWater) {
					return RelationshipType.Restriction_To;
				} else if (_attacter == ElementType.Wind || _attacter == ElementType.SuperWind) {
					return RelationshipType.Be_Restriction;
				}
				return RelationshipType.None;
			case ElementType.Wind:
				if (_attacter == ElementType.Fire || _attacter == ElementType.SuperFire) {
					return RelationshipType.Restriction_To;
				} else if (_attacter == ElementType.Earth || _attacter == ElementType.SuperEarth) {
					return RelationshipType.Be_Restriction;
				}
				return RelationshipType.None;
			default:
				return RelationshipType.None;
		}
	}

	public int GetChallengeCount(ElementType _type) {
		// Today's use for one element comes from the daily refresh values; any other element,
		// including the Super ones, returns 0.
		switch (_type) {
			case ElementType.Earth:
				return Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.ElementLevelCount_Earth);
			case ElementType.Water:
				return Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.ElementLevelCount_Water);
			case ElementType.Fire:
				return Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.ElementLevelCount_Fire);
			case ElementType.Wind:
				return Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.ElementLevelCount_Wind);
			default:
				return 0;
		}

	}

	public int GetLeftCount(ElementType _type) {
		// Daily limit minus today's use, so 6 - 4 = 2; unlike TotalLeftCount it is not clamped at
		// zero.
		return DailyChallengeTimes - GetChallengeCount(_type);
	}

	#region s
	private void S0560_QueryElemLevelInfo(RenreVio.NetworkPacket _packet) {
		// Replaces group, open elements and selectable rewards with the reply's values.
		c2g.S_QueryElemLevelInfo.data data = _packet.GetPacketData<c2g.S_QueryElemLevelInfo.data>();
		groupID = data.group;
		elements.Clear();
		foreach (int element in data.elements) {
			elements.Add((ElementType)element);
		}
		reward2Select.Clear();
		reward2Select.AddRange(data.toSelect);
		if(!hasQuery)
			hasQuery = true;
	}

	private void S0561_EnterElemLevel(RenreVio.NetworkPacket _packet) {
		c2g.S_EnterElemLevel.data data = _packet.GetPacketData<c2g.S_EnterElemLevel.data>();
		// A failed entry shows a fading tip and changes nothing.
		if (!data.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("FaildToEnterElementLevel"));
			return;
		}
		// Set even when no RefElementLevel row exists; the combat window and CreatElement
		// broadcast follow only when the row is found.
		curElementLevelID = data.id;
		RefElementLevel refElementLevel = RefElementLevel.GetRef(data.id);
		if (refElementLevel != null) {
			RefLevel refLevel = RefLevel.GetRefLevel(refElementLevel.LevelID);
			// Only the boss card goes into CombatMgr; the element level ID is kept here, not in
			// currentLevelID.
			Singleton<CombatMgr>.Instance.bossRefID = refLevel.BossID;
			WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
			Send.SendMsg(SendType.CreatElement, refLevel);
		}
	}

	private void S0562_CommitElemLevel(RenreVio.NetworkPacket _packet) {
		c2g.S_CommitElemLevel.data data = _packet.GetPacketData<c2g.S_CommitElemLevel.data>();
		elementResData = data;//仅为了p10结束时参战英雄刷血处理用
		if (data.success) {
			// The window is chosen from elementLevelRes, saved when the commit was sent, not from
			// the reply.
			if (elementLevelRes == 1) {
				BaseWindowWrapper<WinWindow>.instance.OpenWinWindow(data);
			}else if (elementLevelRes == 0) {
				BaseWindowWrapper<LoseWindow>.instance.OpenLoseWindow();
			}
		} else {
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
		}
	}

	private void S0562_SelectElemLevelReward(RenreVio.NetworkPacket _packet) {
		c2g.S_SelectElemLevelReward.data data = _packet.GetPacketData<c2g.S_SelectElemLevelReward.data>();
		// A failed selection shows a tip and leaves reward2Select as it was.
		if (!data.success) {
			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("GetRewardFaild"));
			return;
		}
		reward2Select.Clear();
	}
	#endregion
	#region sends
	public void Send_C0560_QueryElemLevelInfo() {
		Launch.session.Send(make_C0560_QueryElemLevelInfo.Make());
	}

	public void Send_C0561_EnterElemLevel(int _id) {
		Launch.session.Send(make_C0561_EnterElemLevel.Make(_id));
	}

	public void Send_C0562_CommitElemLevel(bool _res, List<core.FightCheck.data> checks) {
		// Saved before sending because the commit reply handler reads it to choose the window.
		elementLevelRes = _res ? 1 : 0;
		Launch.session.Send(make_C0562_CommitElemLevel.Make(curElementLevelID, _res, checks, 0, 0f));
	}

	public void Send_C0563_SelectElemLevelReward(int _rewardId) {
		Launch.session.Send(make_C0563_SelectElemLevelReward.Make(_rewardId));
	}
	#endregion
}
