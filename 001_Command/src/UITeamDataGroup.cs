/*
 * Shows a team's power, its battle cards and its reserve cards in fixed slots. Each slot the
 * player has unlocked shows a pooled card view, or none when the team record is empty there. Each
 * locked slot shows a label with the level that unlocks it. InitGroup must run first to find the
 * slot transforms and fill those labels. SetGroupValue then takes card views from the pool or
 * returns them, depending on which slots hold cards.
 */
using UnityEngine;
using core;
using System.Collections.Generic;

public class UITeamDataGroup : UIGroup
{
	UILabelEx teamPower;
	/// <summary>
	/// Four battle slots. Reserve has four position entries but only three card groups, and both
	/// reserve loops go by reserveTeam's count, so the fourth position is never filled.
	/// </summary>
	List<Transform> battlePos = new List<Transform>(new Transform[4]);
	List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);

	List<Transform> reservePos = new List<Transform>(new Transform[4]);
	List<UITeamCardGroup> reserveTeam = new List<UITeamCardGroup>(new UITeamCardGroup[3]);

	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);
		teamPower = _parent.GetChildControl<UILabelEx>("Lbl_Power");

		// battle
		for (int i = 0; i != battleTeam.Count; ++i)
		{
			string str = string.Format("Spt_TeamMember{0}", i + 1);
			battlePos[i] = _parent.GetChildControl<Transform>(str);
			str = string.Format("Spt_TeamMember{0}/Lbl_OpenLevel", i + 1);
			UILabelEx openLevel = _parent.GetChildControl<UILabelEx>(str);
			// Slot numbers start at 1 when asking for the unlock level.
			openLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
		}

		// reserve
		for (int i = 0; i != reserveTeam.Count; ++i)
		{
			string str = string.Format("Spt_ReserveMember{0}", i + 1);
			reservePos[i] = _parent.GetChildControl<Transform>(str);
			str = string.Format("Spt_ReserveMember{0}/Lbl_OpenLevel", i + 1);
			UILabelEx openLevel = _parent.GetChildControl<UILabelEx>(str);
			openLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
		}
	}

	public void SetGroupValue(CardTeamData _teamData)
	{
		teamPower.text = CardTeamMgr.Instance.normalTeam.GetTeamPower().ToString();

		// battle
		int battleCount = PlayerInforMgr.Instance.GetTotalBattleNumber();
		// The player's unlocked battle count sets how many slots are read, so it must not exceed 4
		// or the record's length.
		for (int i = 0; i != battleCount; ++i)
		{
			CardInfo info = _teamData.recordBattle[i];
			if (info != null)
			{
				// A group whose parent is gone is treated as missing, and a new card is taken from
				// the pool.
				if (battleTeam[i] == null || battleTeam[i].parent == null)
				{
					battleTeam[i] = new UITeamCardGroup();
					battleTeam[i].InitGroup(CardPoolManager.Instance.RequireCard(battlePos[i].gameObject));
				}
				battleTeam[i].SetCardGroupValue(info);
			}
			else if (battleTeam[i] != null)
			{
				// Clears the card view before returning its object to the pool, then drops the
				// group so the slot counts as empty.
				battleTeam[i].SetCardGroupValue(null);
				CardPoolManager.Instance.Recycle(battleTeam[i].parent);
				battleTeam[i] = null;
			}

			// Unlocked slots hide the unlock-level label; the loop below shows it for each locked
			// slot up to 4.
			battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
		}

		for (int i = battleCount; i < 4; ++i)
			battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);

		// little friend
		int lilCount = PlayerInforMgr.Instance.GetTotalLittleFriend();
		// The unlocked reserve count must not exceed 3, the number of reserve groups.
		for (int i = 0; i != lilCount; ++i)
		{
			CardInfo info = _teamData.recordReserve[i];
			if (info != null)
			{
				if (reserveTeam[i] == null || reserveTeam[i].parent == null)
				{
					reserveTeam[i] = new UITeamCardGroup();
					reserveTeam[i].InitGroup(CardPoolManager.Instance.RequireCard(reservePos[i].gameObject));
				}
				reserveTeam[i].SetCardGroupValue(info);
			}
			else if (reserveTeam[i] != null)
			{
				reserveTeam[i].SetCardGroupValue(null);
				CardPoolManager.Instance.Recycle(reserveTeam[i].parent);
				reserveTeam[i] = null;
			}

			reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
		}
		for (int i = lilCount; i < 3; ++i)
			reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
	}
}
