/*
 * Pause menu for a fight. OnPreOpen saves the current time scale, freezes the game at speed 0, and
 * loads the audio settings from PlayerPrefs into the toggles. It also checks the toggle for the
 * current quality level. OnPreClose restores the saved speed. The audio and quality toggles save
 * and apply their settings as soon as they change. Exit commits the current fight to the server
 * with a call chosen by dungeon type, then sends a return-to-city request whose callback opens the
 * next window.
 */
using core.ProtoEnum;
using UnityEngine;

public class PauseWindow : BaseWindowWrapper<PauseWindow>
{
	UIButton resume;
	UIButton exit;
	UIToggle musicToggle;
	UIToggle soundToggle;
	UIToggle simpleQualityToggle;
	UIToggle fastQualityToggle;
	UIToggle goodQualityToggle;

	/// <summary>
	/// Stored volume levels, kept apart from the on/off switches. Turning a switch off sets the
	/// live volume to 0 without losing the level restored when it is turned back on.
	/// </summary>
	float musicVolumn;
	float soundVolumn;

	/// <summary>
	/// Time scale in effect when the window opened, restored on close.
	/// </summary>
	float preGameSpeed = 1f;

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		resume = uiPrefab.GetChildControl<UIButton>("UIButtonEx_Resume");
		exit = uiPrefab.GetChildControl<UIButton>("UIButtonEx_Exit");
		EventDelegate.Set(resume.onClick,DoClose);
		EventDelegate.Set(exit.onClick,Exit);

		musicToggle = uiPrefab.GetChildControl<UIToggle>("Setting/1Music/Tge_Button");
		soundToggle = uiPrefab.GetChildControl<UIToggle>("Setting/2Sound/Tge_Button");
		fastQualityToggle = uiPrefab.GetChildControl<UIToggle>("Setting/3Image/Tge_Low");
		simpleQualityToggle = uiPrefab.GetChildControl<UIToggle>("Setting/3Image/Tge_Middle");
		goodQualityToggle = uiPrefab.GetChildControl<UIToggle>("Setting/3Image/Tge_High");

		// All three start unchecked, and OnPreOpen checks only the one matching the current level.
		fastQualityToggle.value = false;
		simpleQualityToggle.value = false;
		goodQualityToggle.value = false;

		// Each switch is saved as 1 or 0 and applied to the sound manager at once.
		EventDelegate.Set(musicToggle.onChange,()=>
		                 {
			PlayerPrefs.SetInt(ConstValue.MUSIC_SWITCH_KEY,musicToggle.value?1:0);
			SoundManager.instance.audioMusic_Volumn = musicToggle.value?musicVolumn:0f;
		});
		EventDelegate.Set(soundToggle.onChange,()=>
		                 {
			PlayerPrefs.SetInt(ConstValue.SOUND_SWITCH_KEY,soundToggle.value?1:0);
			SoundManager.instance.audioSound_Volumn = soundToggle.value?soundVolumn:0f;
		});

		EventDelegate.Set(fastQualityToggle.onChange,()=>
		{
			// Acting only on a value of true means the toggle that turns off does nothing; only
			// the newly chosen level is applied.
			if(fastQualityToggle.value)
			{
				QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Fast);
			}
		});

		EventDelegate.Set(simpleQualityToggle.onChange,()=>
		{
			if(simpleQualityToggle.value)
			{
				QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Simple);
			}
		});
		
		EventDelegate.Set(goodQualityToggle.onChange,()=>
		{
			if(goodQualityToggle.value)
			{
				QualitySetting.Instance.SetQualityLevel(QualitySetting.QualityLevel.Good);
			}
		});
	}

	protected override void OnPreOpen ()
	{
		base.OnPreOpen ();
		// Saved before the game is frozen at 0, so closing restores the player's own speed, such
		// as 2, rather than always 1.
		preGameSpeed = Time.timeScale;
		PauseControl.ChangeGameSpeed(0);
		ConvergeFightMgr.Instance.HideFocusNotices();

		EventDelegate.Add(Launch.OnClickReturn, DoClose);

		// Read before the toggles are set, so any change handler this triggers uses the stored
		// volume. Defaults are music 0.2 and sound 1, and both switches are on when no key is
		// saved.
		musicVolumn = PlayerPrefs.GetFloat(ConstValue.MUSIC_VALUE_KEY,0.2f);
		soundVolumn = PlayerPrefs.GetFloat(ConstValue.SOUND_VALUE_KEY,1f);
		musicToggle.value = PlayerPrefs.GetInt(ConstValue.MUSIC_SWITCH_KEY,1)==1;
		soundToggle.value = PlayerPrefs.GetInt(ConstValue.SOUND_SWITCH_KEY,1)==1;

		// Any other level leaves all three quality toggles unchecked.
		switch(QualitySetting.Instance.GetQualityLevel())
		{
		case QualitySetting.QualityLevel.Fast:
			fastQualityToggle.value = true;
			break;
		case QualitySetting.QualityLevel.Simple:
			simpleQualityToggle.value = true;
			break;
		case QualitySetting.QualityLevel.Good:
			goodQualityToggle.value = true;
			break;
		}

		exit.isEnabled = true;
		// Exit is disabled in Arena dungeons and enabled again each time the window opens anywhere
		// else.
		if (DungeonMgr.Instance.CurDungeon != null && DungeonMgr.Instance.CurDungeon.dungeonType == DungeonType.Arena)
		{
			exit.isEnabled = false;
		}

	}

	protected override void OnPreClose ()
	{
		base.OnPreClose ();
		PauseControl.ChangeGameSpeed(preGameSpeed);
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

	/// <summary>
	/// Sends the commit call for the current dungeon type, then a return-to-city request. Its
	/// callback opens the combat window, or a tower-defense window for those two types.
	/// </summary>
	void Exit()
	{
		if(DungeonMgr.Instance.CurDungeon != null)
		{
			switch(DungeonMgr.Instance.CurDungeon.dungeonType)
			{
				case DungeonType.Endless:
				{
					((EndlessDungeon)DungeonMgr.Instance.CurDungeon).hasSend = true;
					CombatMgr.Instance.Send_CommitEndlessFight(2, (int)DungeonMgr.Instance.CurDungeon.battleTime,
						DungeonMgr.Instance.CurDungeon.checks, 0, DungeonMgr.Instance.CurDungeon.checkBossId,
						DungeonMgr.Instance.CurDungeon.checkBossHp);
				}
				break;

				case DungeonType.Trail:
				{
					CombatMgr.Instance.Send_CommitTrialFight((int)DungeonMgr.Instance.CurDungeon.battleTime, 0,
						DungeonMgr.Instance.CurDungeon.checks, 2);
				}
				break;

				case DungeonType.Normal:
				{
					CombatMgr.Instance.Send_CommitLevelFight(1, 0, 0, 
						DungeonMgr.Instance.CurDungeon.checks, ((NormalDungeon)DungeonMgr.Instance.CurDungeon).hireBattleTeam, 
						DungeonMgr.Instance.CurDungeon.checkBossId, DungeonMgr.Instance.CurDungeon.checkBossHp);
				}
				break;

				case DungeonType.Boss:
				{
					CombatMgr.Instance.SendCommitBossFight(0, DungeonMgr.Instance.CurDungeon.checks,
						DungeonMgr.Instance.CurDungeon.checkBossId, DungeonMgr.Instance.CurDungeon.checkBossHp);
				}
				break;

				case DungeonType.ManualArena:
				{
					SkyArenaMgr.Instance.SendCommitSkyArenaFightResult(TJArenaFightResult.TJARENA_FIGHT_LOSE, DungeonMgr.Instance.CurDungeon.checks);
				}
				break;

				case DungeonType.Element:
				{
					ElementLevelMgr.Instance.Send_C0562_CommitElemLevel(false, DungeonMgr.Instance.CurDungeon.checks);
				}
				break;

				case DungeonType.TDAttack:
				{
					// Both tower-defense cases return early, so they go back to their own map or
					// team window instead of the combat window below.
					ArenaCombatMgr.Instance.Send_CommitTDPlunderFightResult(FightResult.FightResult_Lose, DungeonMgr.Instance.CurDungeon.checks, 
						((AttackTDDungeon)DungeonMgr.Instance.CurDungeon).GetCardHpList());
					Send.SendMsg(SendType.ReturnCity, () => { WindowManager.Instance.OpenRecordAndCloseAll<TDMapViewWindow>(); });
					return;
				}

				case DungeonType.TDDefense:
				{
					Send.SendMsg(SendType.ReturnCity, () => { WindowManager.Instance.OpenRecordAndCloseAll<TDTeamWindow>(); });
					return;
				}
			}
		}
		// Reached when there is no current dungeon and after every type except the two
		// tower-defense cases, including types with no case here.
		Send.SendMsg(SendType.ReturnCity, () => { WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>(); });
	}
}
