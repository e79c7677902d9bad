/*
 * Holds one team's lineup in three slot groups: four battle slots, three reserve slots and a
 * configured number of cheer slots. Each group is kept twice: a committed copy written only by the
 * setters and by ResetSaveTeam, and a public record copy that editing code changes directly.
 * CheckTeamChanged compares the two copies. SaveTeamMembers either sends the record copy to the
 * server through CardTeamMgr or, on cancel, copies the committed lists back over it. Server
 * replies return through the setters, which write both copies, and then the ChangeTeamFinish
 * callbacks run. The cheer star total selects passive buff values, which are cached in two
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using core;

public class CardTeamData
{
	/// <summary>
	/// Set only by the second constructor, so the parameterless one leaves the enum's default
	/// value. It picks the server team type in GetCheer and in the calls to CardTeamMgr.
	/// </summary>
	protected TeamType teamType;

	/// <summary>
	/// Committed lineup. Other methods index slots 0 to 3 directly and rely on the length staying
	/// four; the reserve list below is likewise fixed at three.
	/// </summary>
	private List<CardInfo> battleTeam = new List<CardInfo>{ null, null, null, null };
	private List<CardInfo> reserveTeam = new List<CardInfo>{ null, null, null }; 
	/// <summary>
	/// Sized from GeneralDefine when the object is built, so that singleton must be ready first.
	/// Later loops read MaxCheerCount again and assume it has not changed since.
	/// </summary>
	private List<CardInfo> cheerTeam = new List<CardInfo>(new CardInfo[Singleton<GeneralDefine>.Instance.MaxCheerCount]); 
	
	/// <summary>
	/// Snapshot filled by LocalSaveTeam. An empty battle snapshot means none was taken, and
	/// ResetSaveTeam then does nothing.
	/// </summary>
	private List<CardInfo> SaveBattleTeam = new List<CardInfo>();
	private List<CardInfo> SaveReserveTeam = new List<CardInfo>(); 
	private List<CardInfo> SaveCheerTeam = new List<CardInfo>(); 
	
	/// <summary>
	/// 本地记录变动队伍，不涉及网络
	/// </summary>
	public List<CardInfo> recordBattle = new List<CardInfo>{ null, null, null, null };
	public List<CardInfo> recordReserve = new List<CardInfo>{ null, null, null }; 
	public List<CardInfo> recordCheer = new List<CardInfo>(new CardInfo[Singleton<GeneralDefine>.Instance.MaxCheerCount]); 
	
	/// <summary>
	/// 网络确认保存服务器上阵表成功时回调
	/// </summary>
	public List<EventDelegate> ChangeTeamFinish = new List<EventDelegate>();
	
	/// <summary>
	/// 解锁的助战位置
	/// </summary>
	public List<int> unlockCheer = new List<int>();
	
	/// <summary>
	/// 解析出的被动技能值
	/// </summary>
	public Dictionary<BuffType, int> passiveFixedValueDic = new Dictionary<BuffType, int>();
	/// <summary>
	/// Rebuilt together with passiveFixedValueDic by RefreshCheerBuff. Both are cleared first, so
	/// they only hold the values for the current cheer star tier.
	/// </summary>
	public Dictionary<BuffType, int> passiveProportionDic = new Dictionary<BuffType, int>();
		

	public CardTeamData()
	{
	}

	public CardTeamData(TeamType _type)
	{
		teamType = _type;
	}
	/// <summary>
	/// 助战星级总数
	/// </summary>
	public int CheerStarAmount
	{
		get
		{
			// Sums starLevel over the occupied cheer slots of the record copy, so unsaved edits
			// count and empty slots add 0. For example, cheers of 3 and 5 stars with the other
			// slots empty give 8.
			int amount = 0;
			for (int i=0; i < recordCheer.Count; ++i)
			{
				amount += recordCheer[i]!=null?recordCheer[i].starLevel:0;
			}
			return amount;
		}
	}

	public TeamType tpye
	{
		get
		{
			return teamType;
		}
	}

	/// <summary>
	/// Copies are shallow: the CardInfo objects are shared and only the slot lists are new, so
	/// later slot changes do not reach the snapshot.
	/// </summary>
	public void LocalSaveTeam()
	{
		SaveBattleTeam = new List<CardInfo>(battleTeam);
		SaveReserveTeam = new List<CardInfo>(reserveTeam);
		SaveCheerTeam = new List<CardInfo>(cheerTeam);
	}

	//非控制界面关闭，重置阵形
	public void ResetSaveTeam()
	{
		// Restoring depends on the openFriendLeader version flag; with the flag off, the call does
		// nothing.
		if (!(Singleton<VersionMgr>.Instance.openFriendLeader))
		{
			return;
		}
		if (SaveBattleTeam.Count == 0)
		{
			return;
		}
		// Both copies get new list instances from the snapshot. CheckTeamChanged then reports no
		// change, and edits to the record lists leave the committed lists and the snapshot alone.
		battleTeam = new List<CardInfo>(SaveBattleTeam);
		reserveTeam = new List<CardInfo>(SaveReserveTeam);
		cheerTeam = new List<CardInfo>(SaveCheerTeam);
		
		recordBattle = new List<CardInfo>(SaveBattleTeam);
		recordReserve = new List<CardInfo>(SaveReserveTeam);
		recordCheer = new List<CardInfo>(SaveCheerTeam);
		// The buff must be recomputed because recordCheer was replaced; the UpdateCardTeam message
		// then lets open windows redraw.
		RefreshCheerBuff();
		
		WinMsg.SendMsg(WinMsgType.UpdateCardTeam);
	}

	/// <summary>
	/// Returns true when some card in the battle or reserve record slots has a fate whose required
	/// IDs include _card's ID or ConnectionID. The card holding that fate must be a different
	/// character, meaning its ID differs from both of _card's IDs. Cheer slots are not scanned, and
	/// fate IDs with no table entry are skipped.
	/// </summary>
	public bool CheckWillOpenFate(CardInfo _card)
	{
		for (int index = 0; index < recordBattle.Count; ++index)
		{
			CardInfo card = recordBattle[index];
			if (card==null)
			{
				continue;
			}
			for (int i = 0;i != card.cardData.FateID.Count;++i)
			{
				RefCardFate fateMember = RefCardFate.GetCardFate(card.cardData.FateID[i]);
				if (fateMember==null)
				{
					continue;
				}
				if (fateMember.NeedCardID.Contains(_card.cardData.ID)||fateMember.NeedCardID.Contains(_card.cardData.ConnectionID))
				{
					if (_card.cardData.ID != card.cardData.ID && _card.cardData.ConnectionID != card.cardData.ID)
					{
						return true;
					}
				}
			}
		}
		// Same test for the reserve slots.
		for (int index = 0; index < recordReserve.Count; ++index)
		{
			CardInfo card = recordReserve[index];
			if (card==null)
				continue;
			for (int i = 0;i != card.cardData.FateID.Count;++i)
			{
				RefCardFate fateMember = RefCardFate.GetCardFate(card.cardData.FateID[i]);
				if (fateMember==null)
					continue;
				if (fateMember.NeedCardID.Contains(_card.cardData.ID)||fateMember.NeedCardID.Contains(_card.cardData.ConnectionID))
				{
					if (_card.cardData.ID != card.cardData.ID && _card.cardData.ConnectionID != card.cardData.ID)
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// 重名
	/// </summary>
	public bool CheckSameMembers(CardInfo _card)
	{
		// A team card matches when its ID or its ConnectionID equals this card's ID, so a linked
		// card counts as the same name.
		if (IsExistTeamByRefID(_card.cardData.ID))
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// 队伍成员是否改变过
	/// </summary>
	public bool CheckTeamChanged()
	{
		// Compares committed and record slots by reference, one group at a time, stopping at the
		// first difference. Swapping two cards counts as a change, and so does putting a different
		// CardInfo instance in a slot.
		bool changed = false;
		for (int i = 0; i < 4; i++)
		{
			if (battleTeam[i]!=recordBattle[i])
			{
				changed = true;
				break;
			}
		}
		if (changed)
		{
			return changed;
		}
		for (int i = 0; i < 3; i++)
		{
			if (reserveTeam[i]!=recordReserve[i])
			{
				changed = true;
				break;
			}
		}
		if (changed)
		{
			return changed;
		}
		for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
		{
			if (cheerTeam[i]!=recordCheer[i])
			{
				changed = true;
				break;
			}
		}
		return changed;
	}
	
	/// <summary>
	/// 重置记录
	/// </summary>
	public void ResetTeamRecord()
	{
		// Copies each committed slot into the existing record lists rather than replacing them,
		// discarding unsaved edits, and then recomputes the buff from the restored cheer slots.
		for (int i = 0; i != 4; i++)
		{
			recordBattle[i] = battleTeam[i];
		}
		for (int i = 0; i != 3; i++)
		{
			recordReserve[i] = reserveTeam[i];
		}
		for (int i = 0; i != Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
		{
			recordCheer[i] = cheerTeam[i];
		}
		RefreshCheerBuff();
	}
	/// <summary>
	/// 返回时是否需要保存队伍改变过的成员
	/// _showWaring 提示确认
	/// </summary>
	public void SaveTeamMembers(EventDelegate.Callback _successCall, bool _showWaring)
	{
		//队伍无改动
		if (!CheckTeamChanged())
		{
			// With no change, the callback runs at once and is not queued, and nothing is sent.
			if (_successCall!=null)
			{
				_successCall();
			}
			return;
		}
		
		// 不允许无队长上阵
		if (_showWaring && recordBattle[0] == null)
		{
			// Returns without queuing _successCall, so a caller waiting on it gets no call.
			// Without a prompt, the leader check is skipped.
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MustHaveTeamLeader"), null);
			return;
		}
		
		// Queued as a one-shot callback on ChangeTeamFinish and removed after it runs. It runs
		// when the server's set-team reply reaches SetTeam in CardTeamMgr, or when the player
		// cancels.
		EventDelegate.Add(ChangeTeamFinish, _successCall,true);
		if (_showWaring)
		{
			// Confirming sends the record lists to the server; cancelling rolls the record back
			// and runs the queued callbacks directly.
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("IsSaveTeamChangeInfo"), ConfirmTeamMembers,CancelTeamMembers);
		}
		else
		{
			ConfirmTeamMembers();
		}
	}
	
	// 保存改变过的队伍成员
	public void SaveTeamMembers(EventDelegate.Callback _successCall,EventDelegate.Callback _ok,EventDelegate.Callback _cancel, bool _showWaring = true)
	{
		//队伍无改动
		if (!CheckTeamChanged())
		{
			if (_successCall!=null)
			{
				_successCall();
			}
			return;
		}
		
		// 不允许无队长上阵
		if (_showWaring && recordBattle[0] == null)
		{
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MustHaveTeamLeader"), null);
			return;
		}
		
		// Here confirm and cancel are the caller's handlers. The queued _successCall runs only if
		// something later executes ChangeTeamFinish, such as the set-team reply that follows
		// Send_SetCardTeam.
		EventDelegate.Add(ChangeTeamFinish, _successCall,true);
		if (_showWaring)
		{
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("IsSaveTeamChangeInfo"),_ok,_cancel);
		}
		else if (_ok != null)
		{
			// Without a prompt, the caller's confirm handler runs directly. If it is null, nothing
			// is sent and the callback stays queued.
			_ok();
		}
	}
	
	/// <summary>
	/// Overridable. The base version sends this team type's record lists through CardTeamMgr.
	/// </summary>
	protected virtual void ConfirmTeamMembers()
	{
		Singleton<CardTeamMgr>.Instance.Send_SetCardTeam(teamType);
	}
	
    protected virtual void CancelTeamMembers()
	{
		// The record is rolled back before the callbacks run, so they see the committed lineup.
		ResetTeamRecord();
		EventDelegate.Execute(ChangeTeamFinish);
	}
	/// <summary>
	///  _index:0~3站位
	/// </summary>
	public void SetBattle(int _index,CardInfo _card)
	{
		// Writes both copies, so a slot set here never shows as an unsaved change. _index must be
		// from 0 to 3.
		battleTeam[_index] = _card;
		recordBattle[_index] = _card;
	}
	public void SetBattle(List<int> _members)
	{
		// Entry i fills slot i after its sId is resolved through CardListMgr. The list may hold at
		// most four entries.
		for (int i = 0; i != _members.Count; ++i)
		{
			CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(_members[i]);
			SetBattle(i,card);
		}
	}
	/// <summary>
	/// client
	/// </summary>
	public void SetBattle(List<CardInfo> _members)
	{
		// Takes CardInfo objects directly, with the same slot mapping and limit.
		for (int i = 0; i != _members.Count; ++i)
		{
			CardInfo card = _members[i];
			SetBattle(i,card);
		}
	}
	public List<int> GetBattle()
	{
		List<int> team = new List<int>();
		for (int i = 0; i < 4; ++i)
		{
			// The result always has four sIds read from the record copy, so unsaved edits are what
			// gets sent, and empty slots become 0.
			team.Add(recordBattle[i] != null ? recordBattle[i].sId : 0);
		}
		return team;
	}
	public int GetBattleNum()
	{
		int num = 0;
		for (int i = 0; i < recordBattle.Count; ++i)
		{
			if (recordBattle[i] != null)
			{
				num++;
			}
		}
		return num;
	}
	public void SetReserve(int _index,CardInfo _card)
	{
		reserveTeam[_index] = _card;
		recordReserve[_index] = _card;
	}
	public void SetReserve(List<int> _members)
	{
		// Same mapping as SetBattle, with at most three entries.
		for (int i = 0; i != _members.Count; ++i)
		{
			CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(_members[i]);
			SetReserve(i,card);
		}
	}
	public List<int> GetReserve()
	{
		List<int> reserve = new List<int>();
		for (int i = 0; i < 3; ++i)
		{
			reserve.Add(recordReserve[i] != null ? recordReserve[i].sId : 0);
		}
		return reserve;
	}
	public void SetCheer(int _index,CardInfo _card)
	{
		cheerTeam[_index] = _card;
		recordCheer[_index] = _card;
		// Every single-slot write recomputes the cheer buff, so the list overload recomputes it
		// once per slot.
		RefreshCheerBuff();
	}
	public void SetCheer(List<core.CheerCard.data> _cheers)
	{
		// Server data names slot numbers, not positions: each entry's No picks its slot, and
		// unnamed slots get sId 0. unlockCheer is rebuilt from the same Nos and sorted. For
		// example, with five slots and entries {No 2, sId 31} and {No 0, sId 17}, the slots become
		// [17,0,31,0,0] and unlockCheer becomes [0,2]. A No outside 0 to MaxCheerCount-1 throws.
		List<int> cheers = new List<int>(new int[Singleton<GeneralDefine>.Instance.MaxCheerCount]);
		unlockCheer.Clear();
		for (int i = 0; i != _cheers.Count; ++i)
		{
			cheers[_cheers[i].No] = _cheers[i].sId;
			unlockCheer.Add(_cheers[i].No);
		}
		unlockCheer.Sort();
		for (int i = 0; i < cheers.Count; ++i)
		{
			// Every slot is rewritten, so slots missing from the data are filled with whatever the
			// lookup of sId 0 returns.
			CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(cheers[i]);
			SetCheer(i,card);
		}
	}
	public List<core.CheerCard.data> GetCheer()
	{
		List<core.CheerCard.data> team = new List<core.CheerCard.data>();
		// Below the cheer opening level, an empty list is returned and no cheer data is sent.
		if (!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(Singleton<GeneralDefine>.Instance.CheerOpenLevel))
		{
			return team;
		}
		// One entry per unlocked slot, in ascending order because unlockCheer is kept sorted.
		// Locked slots are left out even if occupied, and an empty unlocked slot goes out with sId
		// 0.
		for (int i = 0; i < unlockCheer.Count; ++i)
		{
			core.CheerCard.data data = new core.CheerCard.data();
			data.type = (int)teamType;
			data.No = unlockCheer[i];
			data.sId = recordCheer[data.No] != null ? recordCheer[data.No].sId : 0;
			team.Add(data);
		}
		return team;
	}
	
	public bool CheckBattleNotFull()
	{
		// Only the first GetTotalBattleNumber slots are checked, so unopened slots do not count;
		// the number must not exceed four.
		int num = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
		for (int i = 0; i < num; i++)
		{
			if (recordBattle[i] == null)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool HasCanStarUp()
	{
		// Scans the battle record slots and then the reserve record slots, skipping empty ones;
		// cheer slots are not considered. HasRuneToTeam and HasCanQualityUp scan the same way.
		foreach (CardInfo info in recordBattle)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanStarUp())
			{
				return true;
			}
		}
		foreach (CardInfo info in recordReserve)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanStarUp())
			{
				return true;
			}
		}
		return false;
	}
	
	public bool HasRuneToTeam()
	{
		foreach (CardInfo info in recordBattle)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanEquipRune())
			{
				return true;
			}
		}
		foreach (CardInfo info in recordReserve)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanEquipRune())
			{
				return true;
			}
		}
		return false;
	}
	
	public bool HasCanQualityUp()
	{
		foreach (CardInfo info in recordBattle)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanQualityUp())
			{
				return true;
			}
		}
		foreach (CardInfo info in recordReserve)
		{
			if (info == null)
			{
				continue;
			}
			else if (info.IsCanQualityUp())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 查找此卡在所有队伍出现的次数（有伙伴返回他的出现序号）
	/// BattleNormal1,BattleNormal2,BattleNormal3,BattleNormal4,ReserveNormal1,ReserveNormal2,ReserveNormal3,BattleArena1,BattleArena2,BattleArena3,BattleArena4,ReserveArena1,ReserveArena2,ReserveArena3,BattleEcudless1,BattleEcudless2,BattleEcudless3,BattleEcudless4,ReserveEcudless1,ReserveEcudless2,ReserveEcudless3
	/// </summary>
	public int GetCardIndex(int _sid)
	{
		// Ignores this instance and scans the manager's normal, arena and endless teams. It counts
		// every slot visited, empty or not, and returns the 1-based count at the first match. The
		// order is normal battle 1–4, normal reserve 5–7, arena battle 8–11, arena reserve 12–14,
		// endless battle 15–18, endless reserve 19–21, then the normal team's cheer slots. For
		// example, a card in the second arena reserve slot gives 13.
		int index = 0;
		CardTeamData normal = Singleton<CardTeamMgr>.Instance.normalTeam;
		CardTeamData arena = Singleton<CardTeamMgr>.Instance.arenaTeam;
		CardTeamData ecudless = Singleton<CardTeamMgr>.Instance.endlessTeam;
		for (int i=0;i!=normal.recordBattle.Count;++i)
		{
			index++;
			if (normal.recordBattle[i]!=null&&normal.recordBattle[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=normal.recordReserve.Count;++i)
		{
			index++;
			if (normal.recordReserve[i]!=null&&normal.recordReserve[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=arena.recordBattle.Count;++i)
		{
			index++;
			if (arena.recordBattle[i]!=null&&arena.recordBattle[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=arena.recordReserve.Count;++i)
		{
			index++;
			if (arena.recordReserve[i]!=null&&arena.recordReserve[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=ecudless.recordBattle.Count;++i)
		{
			index++;
			if (ecudless.recordBattle[i]!=null&&ecudless.recordBattle[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=ecudless.recordReserve.Count;++i)
		{
			index++;
			if (ecudless.recordReserve[i]!=null&&ecudless.recordReserve[i].sId==_sid)
			{
				return index;
			}
		}
		for (int i=0;i!=normal.recordCheer.Count;++i)
		{
			index++;
			if (normal.recordCheer[i]!=null&&normal.recordCheer[i].sId==_sid)
			{
				return index;
			}
		}
		// Not found: one past the last slot, which is 22 plus MaxCheerCount, so 27 with five cheer
		// slots.
		index++;
		return index;
	}
	/// <summary>
	/// 队伍里是否已有相同的id的卡
	/// </summary>
	public bool IsExistTeamByRefID(int _refID)
	{
		return CardTeamMgr.IsExistTeamByRefID(_refID, this);
	}
	
	public bool IsExistTeamBySid(int _sid)
	{
		return CardTeamMgr.IsExistTeamBySid(_sid, this);
	}

	/// <summary>
	/// 检查是否使用了外援佣兵
	/// </summary>
	public FriendMercenaryCard IsExistFriendCard()
	{
		// Returns the first FriendMercenaryCard found, checking the battle, reserve and cheer
		// record slots in that order, or null when there is none. IsExistMercenaryCard searches in
		// the same order.
		for (int i = 0; i < recordBattle.Count; i++)
		{
			if (recordBattle[i] is FriendMercenaryCard)
			{
				return recordBattle[i] as FriendMercenaryCard;
			}
		}
		for (int i = 0; i < recordReserve.Count; i++)
		{
			if (recordReserve[i] is FriendMercenaryCard)
			{
				return recordReserve[i] as FriendMercenaryCard;
			}
		}
		for (int i = 0; i < recordCheer.Count; i++)
		{
			if (recordCheer[i] is FriendMercenaryCard)
			{
				return recordCheer[i] as FriendMercenaryCard;
			}
		}
		return null;
	}

	/// <summary>
	/// 检查是否使用了雇佣兵
	/// </summary>
	public MercenaryCard IsExistMercenaryCard()
	{
		for (int i = 0; i < recordBattle.Count; i++)
		{
			if (recordBattle[i] is MercenaryCard)
			{
				return recordBattle[i] as MercenaryCard;
			}
		}
		for (int i = 0; i < recordReserve.Count; i++)
		{
			if (recordReserve[i] is MercenaryCard)
			{
				return recordReserve[i] as MercenaryCard;
			}
		}
		for (int i = 0; i < recordCheer.Count; i++)
		{
			if (recordCheer[i] is MercenaryCard)
			{
				return recordCheer[i] as MercenaryCard;
			}
		}
		return null;
	}
	/// <summary>
	/// 刷新某队助战被动技能buff
	/// </summary>
	public void RefreshCheerBuff()
	{
		// Both dictionaries are cleared first, so with no matching star tier or skill they stay
		// empty and the getters return 0. Otherwise, the tier for the current CheerStarAmount
		// supplies a skill, and AddBirthSkill writes that skill's level-1 passive values into the
		// two dictionaries.
		passiveFixedValueDic.Clear();
		passiveProportionDic.Clear();
		RefCheerStarBuff cheerBuff = RefCheerStarBuff.GetBuffByAmount(CheerStarAmount);
		RefSkillInfo skillinfo = (cheerBuff != null)?RefSkillInfo.GetRefSkillInfo(cheerBuff.SkillID):null;
		if (skillinfo == null)
		{
			return;
		}
		RefSkillInfo.AddBirthSkill (skillinfo, 1, passiveFixedValueDic, passiveProportionDic);
	}
	/// <summary>
	/// 助战buff值
	/// </summary>
	public int GetCheerBuffFixedValue(BuffType _type)
	{
		int value = 0;
		// TryGetValue leaves 0 when the type has no entry.
		passiveFixedValueDic.TryGetValue (_type, out value);
		return value;
	}
	public int GetCheerBuffRatioValue(BuffType _type)
	{
		int value = 0;
		passiveProportionDic.TryGetValue (_type, out value);
		return value;
	}
	/// <summary>
	/// 队伍综合战力
	/// </summary>
	public int GetTeamPower()
	{
		// Counts only battle and reserve cards, each valued for this team's type.
		return CardTeamMgr.GetTeamPower(teamType,this);
	}
	/// <summary>
	/// 获得队伍人数
	/// </summary>
	public int GetMembersCount()
	{
		// Unlike GetTeamPower, this also counts occupied cheer slots.
		int count = 0;
		for (int i = 0; i < 4; i++)
		{
			if (recordBattle[i]!=null)
			{
				count ++;
			}
		}
		for (int i = 0; i < 3; i++)
		{
			if (recordReserve[i]!=null)
			{
				count ++;
			}
		}
		for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
		{
			if (recordCheer[i]!=null)
			{
				count ++;
			}
		}
		return count;
	}
	public float AdditionHP()
	{
		// Each reserve slot feeds one stat: slot 0 gives HP, slot 1 ATK and slot 2 DEF. The
		// member's value is (1 + percent bonus) × (base + fixed bonus), scaled by
		// ReserveAddition1. For example, base 1000, fixed 200 and percent 0.5 give 1800, and a
		// factor of 0.1 would add 180.
		CardInfo member = recordReserve[0];
		if (member == null)
		{
			return 0;
		}
		float total = (member.GetPercentAdditionHP(teamType)+1.0f)*(member.GetBasicHp()+member.GetFixedAdditionHP(teamType));
		return Singleton<GeneralDefine>.Instance.ReserveAddition1 * total;
	}
	
	public float AdditionATK()
	{
		// Same formula using ATK values and ReserveAddition2.
		CardInfo member = recordReserve[1];
		if (member == null)
		{
			return 0;
		}
		float total = (member.GetPercentAdditionATK(teamType)+1.0f)*(member.GetBasicAtk()+member.GetFixedAdditionATK(teamType));
		return Singleton<GeneralDefine>.Instance.ReserveAddition2 * total;
	}
	public float AdditionDEF()
	{
		// Same formula using DEF values and ReserveAddition3.
		CardInfo member = recordReserve[2];
		if (member == null)
		{
			return 0;
		}
		float total = (member.GetPercentAdditionDEF(teamType)+1.0f)*(member.GetBasicDef()+member.GetFixedAdditionDEF(teamType));
		return Singleton<GeneralDefine>.Instance.ReserveAddition3 * total;
	}
}
