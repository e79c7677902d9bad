/*
 * Turns SendType messages into a prepared dungeon and a stage load. Init registers one handler per
 * SendType and Clear unregisters the same set. Each create handler unpacks a positional object[]
 * by casting, so the sender's order and types must match exactly. Each handler that does not
 * return early builds a dungeon subclass and calls Init with a level id, static position and birth
 * position, and usually InitExtraSkill. It then stores the dungeon in DungeonMgr.nextDungeon
 * before asking StageMgr to load the Dungeon stage with the level's scene. The return handlers
 * optionally store a callback for when the city or guild stage starts, then load that stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonCreatMgr : Singleton<DungeonCreatMgr>
{
	/// <summary>
	/// Each registration here has a matching unregister in DestoryMsg; a new handler needs both
	/// lines, or it stays registered after Clear.
	/// </summary>
	void InitMsg ()
	{
		Send.RegisterMsg (SendType.CreatDungeon,OnCreatDungeon);
		Send.RegisterMsg (SendType.CreatArena,OnCreatArena);
		Send.RegisterMsg (SendType.CreatBoss,OnCreatBoss);
		Send.RegisterMsg (SendType.CreatWorldBoss,OnCreatWorldBoss);
		Send.RegisterMsg (SendType.CreatTrail,OnCreatTrail);
		Send.RegisterMsg (SendType.CreatEndless,OnCreatEndless);
		Send.RegisterMsg (SendType.CreatTeachDungeon,OnCreatTeach);
		Send.RegisterMsg (SendType.CreatManualArena,OnCreatManualArena);
		Send.RegisterMsg (SendType.CreatElement,OnCreatElement);
		Send.RegisterMsg (SendType.CreateGuildDungeon, OnCreatGuildDungeon);
		Send.RegisterMsg (SendType.CreatTDDefenseDungeon, OnCreatTDDefense);
		Send.RegisterMsg (SendType.CreatTDAttackDungeon, OnCreatTDAttack);
		Send.RegisterMsg (SendType.ReturnCity,OnReturnCity);
		Send.RegisterMsg (SendType.ReturnGuild,OnReturnGuild);
	}

	void DestoryMsg ()
	{
		Send.UnregisterMsg (SendType.ReturnCity,OnReturnCity);
		Send.UnregisterMsg (SendType.CreateGuildDungeon, OnCreatGuildDungeon);
		Send.UnregisterMsg (SendType.CreatTDDefenseDungeon, OnCreatTDDefense);
		Send.UnregisterMsg (SendType.CreatTDAttackDungeon, OnCreatTDAttack);
		Send.UnregisterMsg (SendType.CreatArena,OnCreatArena);
		Send.UnregisterMsg (SendType.CreatBoss,OnCreatBoss);
		Send.UnregisterMsg (SendType.CreatWorldBoss,OnCreatWorldBoss);
		Send.UnregisterMsg (SendType.CreatTrail,OnCreatTrail);
		Send.UnregisterMsg (SendType.CreatEndless,OnCreatEndless);
		Send.UnregisterMsg (SendType.CreatManualArena,OnCreatManualArena);
		Send.UnregisterMsg (SendType.CreatElement,OnCreatElement);
		Send.UnregisterMsg (SendType.CreatTeachDungeon,OnCreatTeach);
		Send.UnregisterMsg (SendType.CreatDungeon,OnCreatDungeon);
		Send.UnregisterMsg (SendType.ReturnGuild,OnReturnGuild);
	}

	public void Init ()
	{
		InitMsg ();
	}
	
	public void Clear ()
	{
		DestoryMsg ();
	}

	/// <summary>
	/// _params[0] must be a RefLevel; any other type throws InvalidCastException on the cast.
	/// </summary>
	public void OnCreatDungeon (object[] _params)
	{
		RefLevel refl = (RefLevel)_params [0];
		NormalDungeon dungeon = new NormalDungeon ();
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// Six params in order: side A attack slots, backup slots and guild ref, then the same three
	/// for side B. The battlefield level id is fixed.
	/// </summary>
	public void OnCreatArena (object[] _params)
	{
		List<CardInfo> aAttackSlots = (List<CardInfo>)_params [0];
		List<CardInfo> aBackUpSlots = (List<CardInfo>)_params [1];
		RefGuildBuildingLevel aDefGuildRef = (RefGuildBuildingLevel)_params [2];
		List<CardInfo> bAttackSlots = (List<CardInfo>)_params [3];
		List<CardInfo> bBackUpSlots = (List<CardInfo>)_params [4];
		RefGuildBuildingLevel bDefGuildRef = (RefGuildBuildingLevel)_params [5];
		RefLevel refl = RefLevel.GetRefLevel (100000);
		ArenaDungeon dungeon = new ArenaDungeon (aAttackSlots, 
			aBackUpSlots, aDefGuildRef, 
			bAttackSlots, bBackUpSlots, bDefGuildRef);
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// Params are three ints: boss level id, cId and guild id. The boss row's ID becomes the
	/// dungeon id, and no extra skill is applied.
	/// </summary>
	public void OnCreatBoss (object[] _params)
	{
		int levelID = (int)_params [0];
		int cId = (int)_params [1];
		int guildId = (int)_params [2];
		RefBossLevel bossRef = RefBossLevel.GetRefBossLevel (levelID);
		BossDungeon dungeon = new BossDungeon (cId, guildId);
		dungeon.Init (bossRef.ID, bossRef.StaticPos, bossRef.BirthPos);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, bossRef.SceneName);
	}

	public void OnCreatWorldBoss (object[] _params)
	{
		int worldBossId = (int)_params [0];
		int guildId = (int)_params [1];
		RefWorldBoss bossRef = RefWorldBoss.GetWorldBoss (worldBossId);
		WorldBossDungeon dungeon = new WorldBossDungeon (guildId);
		dungeon.Init (bossRef.ID, bossRef.StaticPos, bossRef.BirthPos);
		DungeonMgr.Instance.nextDungeon = dungeon;
		CombatMgr.Instance.bossRefID = bossRef.BOSSID;
		// Falls back to boss level 1 when WorldBossMgr has no boss info yet.
		CombatMgr.Instance.bossLevel = Singleton<WorldBossMgr>.Instance.worldBossInfo == null ? 1 : Singleton<WorldBossMgr>.Instance.worldBossInfo.bossGrade;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, bossRef.SceneName);
	}

	void OnCreatTrail (object[] _params)
	{
		int levelId = (int)_params [0];
		TrialLevelType type = (TrialLevelType)(int)_params [1];
		RefLevel refl = RefLevel.GetRefLevel (levelId);
		
		TrailExpDungeon dungeon;
		
		// HideAndSeek gets a TrailExpDungeon; every other trial type gets a TrailGoldDungeon,
		// which the declared type requires to be assignable to TrailExpDungeon.
		if (type == TrialLevelType.HideAndSeek) {
			dungeon = new TrailExpDungeon ();
		} else {
			dungeon = new TrailGoldDungeon ();
		}
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}
	
	void OnCreatEndless (object[] _params)
	{
		int levelId = (int)_params [0];
		
		RefEndlessLevel endlessRef = RefEndlessLevel.GetRef (levelId);
		// An unknown endless id returns silently, so no stage is loaded.
		if (endlessRef == null) {
			return;
		}
		
		RefLevel refl = RefLevel.GetRefLevel (endlessRef.LevelID);
		
		EndlessDungeon dungeon;
		EndlessType type = RefEndlessLevel.GetEndlessType (endlessRef.ID, endlessRef.Group);
		// Curse, Hunt, Gender and Protect map to their own dungeon class; any other endless type
		// falls through to CombinationDungeon.
		switch (type) {
		case EndlessType.Curse:
			dungeon = new CurseDungeon ();
			break;
		case EndlessType.Hunt:
			dungeon = new HuntDungeon ();
			break;
		case EndlessType.Gender:
			dungeon = new GenderDungeon ();
			break;
		case EndlessType.Protect:
			dungeon = new ProtectDungeon ();
			break;
		default:
			dungeon = new CombinationDungeon ();
			break;
		}
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		// The endless conditions are applied after Init and InitExtraSkill.
		dungeon.SetCondition (endlessRef.ConditionIDList);
		DungeonMgr.Instance.nextDungeon = dungeon;
		// bossRefID is overwritten even when it is 0, but bossLevel changes only when BossID is
		// non-zero and card data exists; otherwise it keeps the value from an earlier battle.
		CombatMgr.Instance.bossRefID = refl.BossID;
		if (refl.BossID != 0) {
			RefCard cardData = RefCard.GetCardData (CombatMgr.Instance.bossRefID);
			if (cardData != null) {
				CombatMgr.Instance.bossLevel = cardData.CardLevel;
			}
		}
		CombatMgr.Instance.isEndlessBoss = endlessRef.IsBoss;
		CombatMgr.Instance.isEndLessSingular = RefEndlessLevel.GetIsSingular (endlessRef.ID, endlessRef.Group);
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}
	
	/// <summary>
	/// Params: level id, then the card level that TeachDungeon is built with. A missing level row
	/// returns without loading.
	/// </summary>
	void OnCreatTeach (object[] _params)
	{
		int levelID = (int)_params [0];
		int cardLevel = (int)_params [1];
		RefLevel refl = RefLevel.GetRefLevel (levelID);
		if (refl == null) {
			return;
		}
		TeachDungeon dungeon = new TeachDungeon (cardLevel);
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	void OnCreatManualArena (object[] _params)
	{
		List<CardInfo> aAttackSlots = (List<CardInfo>)_params [0];
		List<CardInfo> aBackUpSlots = (List<CardInfo>)_params [1];
		RefGuildBuildingLevel aDefGuildRef = (RefGuildBuildingLevel)_params [2];
		List<CardInfo> bAttackSlots = (List<CardInfo>)_params [3];
		List<CardInfo> bBackUpSlots = (List<CardInfo>)_params [4];
		RefGuildBuildingLevel bDefGuildRef = (RefGuildBuildingLevel)_params [5];
		// 手动切磋的战场Level也是固定的100000
		RefLevel refl = RefLevel.GetRefLevel (100000);
		ManualArenaDungeon dungeon = new ManualArenaDungeon (aAttackSlots, 
			aBackUpSlots, aDefGuildRef, 
			bAttackSlots, bBackUpSlots, bDefGuildRef);
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	void OnCreatElement (object[] _params)
	{
		RefLevel refl = (RefLevel)_params [0];
		ElementDungeon dungeon = new ElementDungeon ();
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// Params: level id, a retry flag that selects GuildLevelTryAgain over GuildLevel, and the mob
	/// list from the previous attempt.
	/// </summary>
	void OnCreatGuildDungeon (object[] _params)
	{
		int curLevelId = (int)_params [0];
		bool isReTry = (bool)_params [1];
		List<GuildLevelMobInfo> lastMobInfos = (List<GuildLevelMobInfo>)_params [2];

		RefLevel refl = RefLevel.GetRefLevel (curLevelId);

		BattleType battleType = isReTry ? BattleType.GuildLevelTryAgain : BattleType.GuildLevel;

		// BirthPos is a semicolon-separated list. A single entry is used as is; with several, the
		// code picks the entry for the earliest wave group that still has a living mob, and
		// lastMobInfos must be non-null there because its Count is read.
		string[] birthPos = refl.BirthPos.Split (';');
		string bornPos = "";
		if (birthPos.Length == 1) {
			bornPos = birthPos[0];
		} else {
			// idx大的为boss or 最后一波
			int minStartWave = 100;
			int cnt = lastMobInfos.Count;
			for (int i=0;i!=cnt;++i) {
				// 有怪没杀死
				GuildLevelMobInfo info=lastMobInfos[i];
				if(info==null){continue;}
				if (info.curHp != 0) {
					minStartWave = Mathf.Min (info.refreshData.Group, minStartWave);
				}
			}
			// Clamped to at least 1 so the index below is never negative. Example: "a;b;c" with
			// living mobs in groups 2 and 3 gives 2, so "b". With every mob dead the value stays
			// 100, which is out of range, so "a" is used.
			minStartWave = Mathf.Max (minStartWave, 1);
			bornPos = ((minStartWave - 1) < birthPos.Length) ? birthPos [minStartWave - 1] : birthPos [0];
		}
		// Set before the dungeon is built and the stage loads.
		CombatMgr.Instance.bossRefID = refl.BossID;
		GuildDungeon dungeon = new GuildDungeon (battleType, lastMobInfos);
		dungeon.Init (refl.LevelID, refl.StaticPos, bornPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// Params: the mine info and an enemy team array from which entries 0, 1 and 2 are read, so it
	/// needs at least three elements.
	/// </summary>
	void OnCreatTDDefense (object[] _params)
	{
		TDMineInfo teamInfo = (TDMineInfo)_params [0];
		CardTeamData[] enemyTeamDatas = (CardTeamData[])_params [1];
		// A null mine info only logs an error; no dungeon is created and no stage loads.
		if (teamInfo == null) {
			Debug.LogError ("矿洞信息为空，无法正常开始");
			return;
		}
		// The mine id is recorded in GuildTDMgr before the battle is built.
		Singleton<GuildTDMgr>.Instance.lastRefMineId = teamInfo.refTDMine.ID;
		RefLevel refl = RefLevel.GetRefLevel (teamInfo.refTDMine.Level);
		DefenseTDDungeon dungeon = new DefenseTDDungeon (teamInfo.refTDMine.Gate, enemyTeamDatas [0].recordBattle, enemyTeamDatas [1].recordBattle, enemyTeamDatas [2].recordBattle, teamInfo.mineId);
		dungeon.Init (refl.LevelID, refl.StaticPos, refl.BirthPos);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		// The combat window is opened before the stage load starts.
		WindowManager.Instance.OpenAndRecordAllOpen<TDCombatWindow> ();
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// Eight params: attacker slots, attacker backup and guild ref, three defender slot lists, the
	/// defender guild ref, and a map from card sId to defence HP.
	/// </summary>
	void OnCreatTDAttack (object[] _params)
	{
		List<CardInfo> aAttackSlots = (List<CardInfo>)_params [0];
		List<CardInfo> aBackUpSlots = (List<CardInfo>)_params [1];
		RefGuildBuildingLevel aDefGuildRef = (RefGuildBuildingLevel)_params [2];

		List<CardInfo> cAttack1Slots = (List<CardInfo>)_params [3];
		List<CardInfo> cAttack2Slots = (List<CardInfo>)_params [4];
		List<CardInfo> cAttack3Slots = (List<CardInfo>)_params [5];
		RefGuildBuildingLevel bDefGuildRef = (RefGuildBuildingLevel)_params [6];
		Dictionary<int,TDDfenceHp> bInfos=(Dictionary<int,TDDfenceHp>)_params[7];

		// The battlefield level id is fixed for every attack.
		RefLevel refl = RefLevel.GetRefLevel (70011);
		// These loops null out defender cards whose sId has an HP record at 0; cards without a
		// record are kept. The lists are the caller's own objects, so the caller sees the changes.
		for (int i = 0; i < cAttack1Slots.Count; ++i) {
			CardInfo info = cAttack1Slots [i];
			if(info==null){continue;}
			TDDfenceHp defHp = null;
			bInfos.TryGetValue (info.sId, out defHp);
			if (defHp == null) {
				continue;
			}
			if (defHp == null || defHp.curHp == 0) {
				cAttack1Slots [i] = null;
			}
		}
		for (int i = 0; i < cAttack2Slots.Count; ++i) {
			CardInfo info = cAttack2Slots [i];
			if(info==null){continue;}
			TDDfenceHp defHp = null;
			bInfos.TryGetValue (info.sId, out defHp);
			if (defHp == null) {
				continue;
			}
			if (defHp == null || defHp.curHp == 0) {
				cAttack2Slots [i] = null;
			}
		}
		for (int i = 0; i < cAttack3Slots.Count; ++i) {
			CardInfo info = cAttack3Slots [i];
			if(info==null){continue;}
			TDDfenceHp defHp = null;
			bInfos.TryGetValue (info.sId, out defHp);
			if (defHp == null) {
				continue;
			}
			if (defHp.curHp == 0) {
				cAttack3Slots [i] = null;
			}
		}

		// Removes both the cards nulled above and any null slots that were already there.
		cAttack1Slots.RemoveAll (Predicate);
		cAttack2Slots.RemoveAll (Predicate);
		cAttack3Slots.RemoveAll (Predicate);

		// Picks the first group that still has defenders, in order 1, 2, 3; for example, group 1
		// wiped and group 2 alive gives "pos_200". If all three are empty, a message is shown and
		// no stage loads. The prefix is passed where the other handlers pass a birth position.
		string birthPosPrefix = "pos_100";
		if (cAttack1Slots.Count > 0) {
			birthPosPrefix="pos_100";
		}else if (cAttack2Slots.Count > 0) {
			birthPosPrefix="pos_200";
		}else if (cAttack3Slots.Count > 0) {
			birthPosPrefix="pos_300";
		} else {
			GameMessage.ShowMessage ("MineCannotFight");
			return;
		}

		AttackTDDungeon dungeon = new AttackTDDungeon (aAttackSlots, 
			                          aBackUpSlots, aDefGuildRef, 
			                          cAttack1Slots,cAttack2Slots,cAttack3Slots,
			                          bDefGuildRef,bInfos);
		dungeon.Init (refl.LevelID, refl.StaticPos, birthPosPrefix);
		dungeon.InitExtraSkill (refl);
		DungeonMgr.Instance.nextDungeon = dungeon;
		StageMgr.Instance.LoadStage (GameStage.Dungeon, refl.SceneName);
	}

	/// <summary>
	/// RemoveAll predicate that is true for null entries.
	/// </summary>
	protected bool Predicate (CardInfo _card)
	{
		return _card == null;
	}

	/// <summary>
	/// Params may be empty; _params[0], if present, is an Action to run when the city starts.
	/// </summary>
	public void OnReturnCity (object[] _params)
	{
		// While a mercenary hire is selected, the optional callback is wrapped so it runs first
		// and the friend prompt follows. With no hire and no params, OnStartCity is left unchanged
		// and keeps its previous value.
		if (FriendMercenaryMgr.Instance.selectHireInfo != null) {
			CityStage.OnStartCity = () => {
				if(_params.Length>0){
					Action cb = (Action)_params [0];
					if (cb != null) {
						cb();
					}
				}
				ShowAddFriendTip();
			};
		}else if (_params.Length > 0) {
			CityStage.OnStartCity = (Action)_params [0];
		}
		// The city stage is loaded with a fixed scene name.
		StageMgr.Instance.LoadStage (GameStage.City, "TileSet097_Prefab00");
	}

	/// <summary>
	/// Same pattern as OnReturnCity but without the friend prompt; OnStartGuild is left unchanged
	/// when no callback is passed.
	/// </summary>
	public void OnReturnGuild (object[] _params)
	{
		if (_params.Length > 0) {
			GuildStage.OnStartGuild = (Action)_params [0];
		}
		StageMgr.Instance.LoadStage (GameStage.Guild, "TileSet098_Prefab00");
	}

	/// <summary>
	/// Runs when the city starts, so it checks the hire selection again; it returns if there is
	/// none or if the hired player is already a friend.
	/// </summary>
	void ShowAddFriendTip ()
	{
		if (FriendMercenaryMgr.Instance.selectHireInfo == null) {
			return;
		}
		//不是好友  在判断
		if (FriendMgr.Instance.IsFriend (FriendMercenaryMgr.Instance.selectHireInfo.friendName)) {
			return;
		}
		// The prompt text is formatted with the hired player's name and level.
		string content = string.Format (GameMessage.GetLang ("AddFriendCard"), FriendMercenaryMgr.Instance.selectHireInfo.friendName, FriendMercenaryMgr.Instance.selectHireInfo.level);
		
		BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip (content
		                                                                  , GameMessage.GetLang ("$Win_PlayerChangeName_Cancel")
		                                                                  , GameMessage.GetLang ("$Win_PlayerChangeName_Sure"),
		                                                                  delegate() {
			FriendMercenaryMgr.Instance.selectHireInfo = null;
		}, delegate() {
				// The friend request reads the name before the selection is cleared; clearing
				// first would dereference null. The other delegate only clears the selection.
				FriendMgr.Instance.Send_RequestAddFriend (FriendMercenaryMgr.Instance.selectHireInfo.friendName);
				FriendMercenaryMgr.Instance.selectHireInfo = null;
			});
	}
}
