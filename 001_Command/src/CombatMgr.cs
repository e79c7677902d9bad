/*
 * Tracks the fight the player is in and runs its network round trips for story, boss, trial,
 * endless, tower and guild levels. Init registers one handler per reply message plus the
 * city-return reset, and Clear removes the same set, so the two are meant to be called as a pair.
 * The Send_ methods post requests, and the matching handlers read each reply, open the combat or
 * result window and record level, boss and trial state in shared fields. Later commit requests
 * read those fields back, so an entry reply must arrive before its commit is sent. OnReturnCity
 * zeroes most of that state.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;

/// <summary>
/// Singleton holding per-fight state; other managers, such as the element level manager, write its
/// bossRefID directly.
/// </summary>
public class CombatMgr : Singleton<CombatMgr> {
	/// <summary>
	/// Set from the boss entry reply and sent back as the boss key by SendCommitBossFight.
	/// </summary>
	private int currentBossSid;						// BossLevelInfo表索引ID(移动表数据中从1开始的ID)
	public int curGold;
	public int curTrailDamage;						// 试炼角斗场-当前伤害
	public DungeonType dungeonType;					// 战斗副本类型, 用于选择背景图片

	// 试炼场副本战/普通副本战 副本类型  1 trialType1  2 trialType2   3trialType3  4trialType4
	private int curTrailType;
	/// <summary>
	/// Type and difficulty are both set by the trial entry reply and sent with the trial commit.
	/// Difficulty is a 1-based index into the trial's LevelIDList, so difficulty 1 picks element 0
	/// and difficulty 3 picks element 2. The commit reply zeroes both fields.
	/// </summary>
	private int curTrailDiffculty;					// 试炼场副本 难度   1Easy    2 Normal    3Hard

	/// <summary>
	/// Written by the entry replies on success; the story, endless and guild commit requests send
	/// it back.
	/// </summary>
	public int currentLevelID;						// LevelInfo 表索引id
	/// <summary>
	/// Boss card ID of the current level, reported with the boss win and fail messages; bossLevel
	/// keeps its old value when no card data is found.
	/// </summary>
	public int bossRefID;
	public int bossLevel;
	/// <summary>
	/// Holds the _res passed to Send_CommitEndlessFight, because the endless commit reply is
	/// answered from it: 0 opens the win window, 1 the lose window, and any other value neither.
	/// </summary>
	private int endlessResult;						// 无尽副本战，本地保存结果值
	/// <summary>
	/// Star count stored at commit time and passed to the win window when the reply arrives.
	/// </summary>
	public int endlessStar;
	public bool isEndlessBoss = false;
	public bool isEndLessSingular = true;
	//引导类的，先跳过教程再进战斗直接胜利用的
	public bool lastAutoBattle = true;
	public bool lastAutoSkill = true;

	//boss战历史伤害榜
	public List<core.BossLevelDamageInfo.data> bossDamage = new List<core.BossLevelDamageInfo.data>();

	public CombatMgr() {
	}

	public void Init() {
		// Each reply handler is keyed by a pair of message numbers; Clear must pass the same pairs
		// and methods to remove them.
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 5, new ProtolHandler.NetMessageHandler(this.OnEnterLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 16, new ProtolHandler.NetMessageHandler(this.OnCommitLevelResult), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 36, new ProtolHandler.NetMessageHandler(this.OnEnterBossLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 37, new ProtolHandler.NetMessageHandler(this.OnCommitBossFight), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 42, new ProtolHandler.NetMessageHandler(this.OnBossdLevelDamage), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 80, new ProtolHandler.NetMessageHandler(this.OnEnterTrialLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 81, new ProtolHandler.NetMessageHandler(this.OnCommitTrialFight), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 67, new ProtolHandler.NetMessageHandler(this.OnS0543_EnterEndless), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 68, new ProtolHandler.NetMessageHandler(this.OnS0544_CommitEndlessFight), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 129, new ProtolHandler.NetMessageHandler(this.OnS0581_EnterLevelTower), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(16, 181, new ProtolHandler.NetMessageHandler(this.S10b5_BeginFightGuildLevel), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(16, 182, new ProtolHandler.NetMessageHandler(this.S10b6_CommitFightResult), true);
		Send.RegisterMsg(SendType.ReturnCity, OnReturnCity);
	}

	public void Clear() {
		// New delegates over the same instance and method compare equal, so they match the ones
		// registered in Init.
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 5, new ProtolHandler.NetMessageHandler(this.OnEnterLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 16, new ProtolHandler.NetMessageHandler(this.OnCommitLevelResult));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 36, new ProtolHandler.NetMessageHandler(this.OnEnterBossLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 37, new ProtolHandler.NetMessageHandler(this.OnCommitBossFight));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 42, new ProtolHandler.NetMessageHandler(this.OnBossdLevelDamage));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 80, new ProtolHandler.NetMessageHandler(this.OnEnterTrialLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 81, new ProtolHandler.NetMessageHandler(this.OnCommitTrialFight));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 67, new ProtolHandler.NetMessageHandler(this.OnS0543_EnterEndless));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 68, new ProtolHandler.NetMessageHandler(this.OnS0544_CommitEndlessFight));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 129, new ProtolHandler.NetMessageHandler(this.OnS0581_EnterLevelTower));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 181, new ProtolHandler.NetMessageHandler(this.S10b5_BeginFightGuildLevel));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 182, new ProtolHandler.NetMessageHandler(this.S10b6_CommitFightResult));
		Send.UnregisterMsg(SendType.ReturnCity, OnReturnCity);
	}

	private void OnReturnCity(object[] _objs) {//每次回城恢复初始
		// curTrailDamage, dungeonType, bossDamage and the two auto flags are left unchanged by
		// this reset.
		currentBossSid = 0;
		curGold = 0;
		curTrailDamage = 0;
		curTrailType = 0;
		curTrailDiffculty = 0;
		currentLevelID = 0;
		bossRefID = 0;
		bossLevel = 0;
		endlessResult = 0;
		endlessStar = 0;
		isEndlessBoss = false;
		isEndLessSingular = true;
	}

	/// <summary>
	/// On success, opens the combat window, starts the dungeon and records the level and its boss.
	/// Any other result is shown as a tooltip whose text is the enum name.
	/// </summary>
	private void OnEnterLevel(RenreVio.NetworkPacket _msg) {
		c2g.S_EnterLevel.data data = _msg.GetPacketData<c2g.S_EnterLevel.data>();

		switch (data.res) {
			case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
				WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
				// With the friend-leader option on, the list recorded with the combat window is
				// cleared and given one entry holding just the level info and resource bar
				// windows.
				if (Singleton<GeneralDefine>.Instance.OpenFriendLeader) {
					WindowManager.Instance.recordOpenList["CombatWindow"].Clear();
					WindowManager.Instance.recordOpenList["CombatWindow"].Push(new List<BaseWindow>{BaseWindowWrapper<LevelInfoWindow>.instance ,BaseWindowWrapper<PlayerResourceBarWindow>.instance});
				}
				Singleton<DungeonMgr>.Instance.StartDungeon(data.levelID);
				currentLevelID = data.levelID;
				// The RefLevel lookup is used without a null check, while the card lookup has one.
				bossRefID = RefLevel.GetRefLevel(data.levelID).BossID;
				RefCard cardData = RefCard.GetCardData(bossRefID);
				if (cardData != null) {
					bossLevel = cardData.CardLevel;
				}
				break;
			default:
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(data.res.ToString(), null, null);
				break;

		}
	}

	public void OnCommitLevelResult(RenreVio.NetworkPacket _packet) {
		c2g.S_CommitFight.data _data = _packet.GetPacketData<c2g.S_CommitFight.data>();

		// The reply is ignored unless a dungeon exists and reports itself ended.
		if (Singleton<DungeonMgr>.Instance.CurDungeon == null || !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd()) {
            return;
        }
		// sucess means the commit was accepted: res 0 then opens the win window and any other res
		// opens the lose window. A rejected commit shows an error whose callback returns to the
		// city.
		if (_data.sucess) {
			if (_data.res == 0) {
				BaseWindowWrapper<WinWindow>.instance.OpenWinWindow(_data);
			}
			else {
				BaseWindowWrapper<LoseWindow>.instance.OpenLoseWindow();
			}
		}
		else {
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);		
		}
	}

	protected void OnEnterBossLevel(RenreVio.NetworkPacket _packet) {
		c2g.S_EnterBossLevel.data data = _packet.GetPacketData<c2g.S_EnterBossLevel.data>();

		// sId is stored whatever res is, so even a failed entry replaces the key the next boss
		// commit sends; failures show nothing.
		currentBossSid = data.sId;

		switch (data.res) {
			case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
				BossLevelInfo bossInfo;
				WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
				// The level ID, boss card and grade come from the boss info for this sId rather
				// than from RefLevel, and the server's HP and grade go out in the CreatBoss
				// broadcast.
				bossInfo = Singleton<BossLevelMgr>.Instance.GetBossInfo(data.sId);
				Send.SendMsg(SendType.CreatBoss, bossInfo.refData.ID, data.bossHp, data.bossGrade);
				currentLevelID = bossInfo.refData.ID;
				bossRefID = bossInfo.refData.BOSSID;
				bossLevel = bossInfo.bossGrade;
				break;
			default:
				break;
		}
	}

	protected void OnCommitBossFight(RenreVio.NetworkPacket _packet) {
		c2g.S_CommitBossFight.data data = _packet.GetPacketData<c2g.S_CommitBossFight.data>();

		// Same ended-dungeon guard as the story commit.
		if (Singleton<DungeonMgr>.Instance.CurDungeon == null || !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd()) {
            return;
        }
		// An accepted commit is judged by the reply's boss HP: 0 counts as a win, any other value
		// as a loss. Either way a win or fail message carrying the boss card ID is sent before the
		// result window opens.
		if (data.success) {
			if (data.bossHp == 0) {//引导战boss血量空
				// boss战胜利
				WinMsg.SendMsg(WinMsgType.BossLevelWin, bossRefID);
				BaseWindowWrapper<BossLevelResultWindow>.instance.OpenBossLevelResult(data, true);
			}
			else {
				WinMsg.SendMsg(WinMsgType.BossLevelFailed, bossRefID);
				BaseWindowWrapper<BossLevelResultWindow>.instance.OpenBossLevelResult(data, false);
			}
		}
		else {
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CommitBossFailed"), BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
		}
	}

	private void OnEnterTrialLevel(RenreVio.NetworkPacket _msg) {
		c2g.S_EnterTrialLevel.data data = _msg.GetPacketData<c2g.S_EnterTrialLevel.data>();
		if (data.res == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS) {


			// Type and difficulty are kept for the commit request and for mapping to a level
			// below.
			curTrailType = data.trialTypeId;
			curTrailDiffculty = data.difficulty;	//curTrailDiffculty难度

			WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
			
			TrialInfo trialInfo = Singleton<ChallengeMgr>.Instance.GetTrialLevelType((TrialLevelType)curTrailType);
			if (trialInfo != null) {
				// For difficulty 2 of a trial whose LevelIDList is [a, b, c], this picks b. That
				// level is announced through CreatTrail, and its RefLevel supplies the level and
				// boss IDs.
				int leavelID = trialInfo.refInfo.LevelIDList[curTrailDiffculty - 1];

				Send.SendMsg(SendType.CreatTrail, leavelID, trialInfo.type);

				RefLevel refLevel = RefLevel.GetRefLevel(leavelID);
				currentLevelID = refLevel.LevelID;

				bossRefID = refLevel.BossID;
                // A bossRefID of 0 skips the card lookup, so bossLevel keeps its earlier value.
                if (bossRefID != 0) {
                    RefCard refCard = RefCard.GetCardData(bossRefID);
                    if (refCard != null) {
                        bossLevel = refCard.CardLevel;
                    }
                }
			}
		} else {
			GameMessage.ShowMessage("EnterTrailFail");
		}

	}

	private void OnCommitTrialFight(RenreVio.NetworkPacket _msg) {
		// The refresh is requested with the type before it is cleared below, so this call has to
		// stay ahead of the reset.
		Singleton<ChallengeMgr>.Instance.Query_TrialInfo((TrialLevelType)curTrailType);
		c2g.S_CommitTrialFight.data data = _msg.GetPacketData<c2g.S_CommitTrialFight.data>();

		// Cleared for every reply, accepted or not, so Send_CommitTrialFight sends zeros until the
		// next entry reply.
		curTrailType = curTrailDiffculty = 0;
		if (data.sucess) {
			if (data.res == 2) {//试炼攻击关卡无效数据
				return;
			}

			BaseWindowWrapper<TrailEndWindow>.instance.OpenWinWindow(data);
		} else {
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), 
				BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
		}
	}

	protected void OnBossdLevelDamage(RenreVio.NetworkPacket _packet) {
		c2g.S_BossLevelDamageList.data data = _packet.GetPacketData<c2g.S_BossLevelDamageList.data>();
		// Replaces the whole list with the reply's list and sorts it in place with CompareDamage,
		// so the lowest damage comes first.
		bossDamage = data.infos;

		bossDamage.Sort(CompareDamage);
	}

	public static Int32 CompareDamage(core.BossLevelDamageInfo.data c1, core.BossLevelDamageInfo.data c2)
	{
		// Ascending by damage: entries with 250 and 100 damage sort as 100, 250.
		return c1.damage.CompareTo(c2.damage);

	}

	private void OnS0543_EnterEndless(RenreVio.NetworkPacket _msg) {
		c2g.S_EnterEndless.data data = _msg.GetPacketData<c2g.S_EnterEndless.data>();

		core.ProtoEnum.EndlessResult res = data.res;
		switch (res) {
			// Only EndlessLEVEL_SUCCESS enters. The reply's level becomes currentLevelID and is
			// broadcast through CreatEndless, while every other result shows the endless failure
			// text.
			case core.ProtoEnum.EndlessResult.EndlessLEVEL_SUCCESS:
				currentLevelID = data.level;


				WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
				Send.SendMsg(SendType.CreatEndless, currentLevelID);

				break;
			default:
				GameMessage.ShowMessage("EndlessEnterFail");
				break;
		}

	}

	/// <summary>
	/// The event tower floor's fight runs as a level of the floor's RefLevel: no message of
	/// either client part carries a tower fight's result.
	/// </summary>
	private void OnS0581_EnterLevelTower(RenreVio.NetworkPacket _msg) {
		c2g.S_EnterLevelTower.data data = _msg.GetPacketData<c2g.S_EnterLevelTower.data>();
		RefLevelTower refTower = RefLevelTower.GetRef(data.level);
		// A failed result and a reply level with no RefLevelTower row are both treated as a failed
		// entry, with the endless failure text.
		if (data.res != core.ProtoEnum.EndlessResult.EndlessLEVEL_SUCCESS || refTower == null) {
			GameMessage.ShowMessage("EndlessEnterFail");
			return;
		}
		currentLevelID = refTower.LevelID;
		WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
		// No StartDungeon call is made and no boss fields are set here, so bossRefID and bossLevel
		// keep their earlier values. The floor's RefLevel is handed on through the CreatDungeon
		// broadcast.
		Send.SendMsg(SendType.CreatDungeon, RefLevel.GetRefLevel(refTower.LevelID));
	}

	private void OnS0544_CommitEndlessFight(RenreVio.NetworkPacket _msg) {
		// Guarded like the other commits. The window is then chosen from the endlessResult saved
		// when the commit was sent, not from the reply.
		if (Singleton<DungeonMgr>.Instance.CurDungeon == null || !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd()) {
			return;
		}
		c2g.S_CommitEndlessFight.data data = _msg.GetPacketData<c2g.S_CommitEndlessFight.data>();
		if (data.success) {
			if (endlessResult == 0) {
				BaseWindowWrapper<WinWindow>.instance.OpenWinWindow(data, endlessStar);
			}
			else if (endlessResult == 1) {
				BaseWindowWrapper<LoseWindow>.instance.OpenLoseWindow();
			}
		}
		else {
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
		}
	}
	
	private void S10b5_BeginFightGuildLevel(RenreVio.NetworkPacket _msg) {
		c2g.S_BeginFightGuildLevel.data data = _msg.GetPacketData<c2g.S_BeginFightGuildLevel.data>();
		
		switch (data.result) {
			case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
				// Merges every mob list of the guild level into one list. That list goes out with
				// the level ID and boss-level flag in the CreateGuildDungeon broadcast.
				GuildLevelInfo guildLevel = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(data.levelId);
				List<GuildLevelMobInfo> mobList = new List<GuildLevelMobInfo>();
				foreach (List<GuildLevelMobInfo> list in guildLevel.mobList.Values) {
					mobList.AddRange(list);
				}
				currentLevelID = data.levelId;
				bossRefID = guildLevel.levelData.BossID;
				RefCard cardData = RefCard.GetCardData(bossRefID);
				if (cardData != null) {
					bossLevel = cardData.CardLevel;
				}
				Send.SendMsg(SendType.CreateGuildDungeon, guildLevel.levelData.LevelID, guildLevel.isBossLevel, mobList);
				break;
			default:
				// On failure, the result's enum name is used as the message key.
				GameMessage.ShowMessage(data.result.ToString());
				break;
		}
	}
	private void S10b6_CommitFightResult(RenreVio.NetworkPacket _msg) {
		c2g.S_CommitFightResult.data data = _msg.GetPacketData<c2g.S_CommitFightResult.data>();
		switch (data.result) {
			case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
				BaseWindowWrapper<GuildLevelResultWindow>.instance.OpenWindow(data);
				break;
			default:
				// The result's name is looked up as language text and shown with a return-to-city
				// callback.
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(data.result.ToString()), BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
				break;
		}
	}

    public void Send_Fight(int _level) {
		// Nothing is sent when CheckLimitCard(true) returns true; the reply is handled by
		// OnEnterLevel.
		if (Singleton<CardListMgr>.Instance.CheckLimitCard(true)) {
			return;
		}
		Launch.session.Send(make_C0505_EnterLevel.Make(_level));

	}

	public void Send_CommitLevelFight(int _res, int _star, int _time, List<core.FightCheck.data> checks, List<int> teams, int bossId, int bossHp, List<int> _placeholder = null) {
		_placeholder = new List<int>();
		// currentLevelID must still hold the level from the entry reply here.
		Launch.session.Send(make_C0510_CommitFight.Make(currentLevelID, _res, _star, _time, _placeholder, checks, teams, bossId, bossHp));
	}

	public void SendEnterBossLevel(int _sid) {
		// Sends the entry request and then the damage list request for the same sId; their replies
		// go to OnEnterBossLevel and OnBossdLevelDamage.
		Launch.session.Send(make_C0524_EnterBossLevel.Make(_sid));

		Send_BossdLevelDamage(_sid);
	}

	public void SendCommitBossFight(int _damage, List<core.FightCheck.data> checks, int bossId, int bossHp) {
		// Uses the sId stored by the boss entry reply, not a parameter.
		Launch.session.Send(make_C0525_CommitBossFight.Make(currentBossSid, _damage, checks, bossId, bossHp));
	}

	public void Send_BossdLevelDamage(int _sid) {
		Launch.session.Send(make_C052a_BossLevelDamageList.Make(_sid));
	}

	public void Send_EnterTrialLevel(TrialLevelType trialLevelType, int diffculty) {
		Launch.session.Send(make_C0550_EnterTrialLevel.Make((int)trialLevelType, diffculty));
	}

	public void Send_CommitTrialFight(Int32 useTime, Int32 score, List<core.FightCheck.data> checks, Int32 result = 0) {
		// Type and difficulty come from the trial entry reply; after a commit reply both are zero.
		Launch.session.Send(make_C0551_CommitTrialFight.Make(curTrailType, curTrailDiffculty, result, useTime, score, checks));
	}

	public void Send_EnterEndlesslevel() {
		Launch.session.Send(make_C0543_EnterEndless.Make());
	}

	/// <summary>
	/// Enters the event tower's next floor with the tower team saved; the reply (5,129) starts
	/// the fight.
	/// </summary>
	public void Send_EnterTowerlevel() {
		Launch.session.Send(make_C0581_EnterLevelTower.Make());
	}

	public void Send_CommitEndlessFight(int _res, int _combatTime, List<core.FightCheck.data> checks, int star, int bossId, int bossHp) {
		// Result and star are saved before sending because the reply handler reads them to choose
		// the window. The four new lists go out as empty fields.
		endlessResult = _res;
		endlessStar = star;
		Launch.session.Send(make_C0544_CommitEndlessFight.Make(_res, currentLevelID, _combatTime, new List<Int64>(), new List<Int32>(), new List<Int32>(),
			new List<Int32>(), star, checks, bossId, bossHp));
	}

	public void Send_SelectFightReward(int levelId, int skillId) {
		Launch.session.Send(make_C0545_SelectFightReward.Make(levelId, skillId));
	}

	public void Send_BeginFightGuildLevel(int _levelId, MercenaryCard mercenaryCard) {
		// When a mercenary is chosen, its equipment info is queried first and its sId goes with
		// the entry; without one, the entry sends 0.
		if (mercenaryCard != null) {
			Singleton<GuildMercenaryMgr>.Instance.Send_QueryGuildMercenaryCardEquipInfo(mercenaryCard.sId, mercenaryCard.cid);
		}
		Launch.session.Send(make_C10b5_BeginFightGuildLevel.Make(_levelId, mercenaryCard != null ? mercenaryCard.sId : 0));
	}

	public void Send_CommitGuildDungeonFight(List<BaseFightObj> battleMobList, List<core.FightCheck.data> checks) {
		// Builds one mobInfo per configured mob of the current guild level: refresh ID, HP found
		// in the battle list and configured max HP.
		List<core.GuildLevelInfo.mobInfo> mobList = new List<core.GuildLevelInfo.mobInfo>();
		GuildLevelInfo guildLevel = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(currentLevelID);
		foreach (List<GuildLevelMobInfo> list in guildLevel.mobList.Values) {
			for (int i = 0; i < list.Count; i++) {
				core.GuildLevelInfo.mobInfo mob = new core.GuildLevelInfo.mobInfo();
				mob.refreshId = list[i].refreshData.ID;
				// A mob whose refresh ID is not in the battle list is reported with curHp 0.
				mob.curHp = GetMobCurHp(battleMobList, mob.refreshId);
				mob.maxHp = list[i].maxHp;
				mobList.Add(mob);
			}
		}
		MercenaryCard mercenaryCard = Singleton<CardTeamMgr>.Instance.guildTeam.IsExistMercenaryCard();
		int mercenaryCardId = mercenaryCard != null ? mercenaryCard.sId : 0;
		List<int> cards = new List<int>();
		// The card list is battle cards followed by reserve cards.
		cards.AddRange(Singleton<CardTeamMgr>.Instance.guildTeam.GetBattle());
		cards.AddRange(Singleton<CardTeamMgr>.Instance.guildTeam.GetReserve());
		Launch.session.Send(make_C10b6_CommitFightResult.Make(currentLevelID, mercenaryCardId, cards, checks, mobList));
	}

	public int GetMobCurHp(List<BaseFightObj> battleMobList, int refreshMobId) {
		// Linear search that skips null slots. The first mob with a matching refresh ID gives its
		// HP cast to int, and no match gives 0.
		for (int i = 0; i < battleMobList.Count; i++) {
			BaseFightObj mob = battleMobList[i];
			if (mob == null) {
				continue;
			}
			if (mob.RefreshId == refreshMobId) {
				return (int)mob.CurHP;
			}
		}
		return 0;
	}
}
