/*
 * Owns one CardTeamData per team type and moves lineups between them and the server.
 * Send_GetCardTeam and Send_SetCardTeam send requests. Their replies reach OnGetCardTeam and
 * OnSetCardTeam, which write the returned lineup into the matching team through SetTeam and then
 * run that team's ChangeTeamFinish callbacks. Init must run before replies are expected, and Clear
 * removes the same four handlers. Static helpers check membership and total power over a team's
 * record lists.
 */
using System;
using System.Collections.Generic;
using core;
using c2g;
using RenreVio;

public class CardTeamMgr : Singleton<CardTeamMgr> 
{
	/// <summary>
	/// 排位队伍
	/// </summary>
	public CardTeamData normalTeam = new CardTeamData(TeamType.Normal);
	
	/// <summary>
	/// 竞技场进攻队伍
	/// </summary>
	public CardTeamData arenaTeam = new CardTeamData(TeamType.Arena);
	
	/// <summary>
	/// 无冬之第
	/// </summary>
	public CardTeamData endlessTeam = new CardTeamData(TeamType.EndLess);
	
	/// <summary>
	/// 公会队伍
	/// </summary>
	public CardTeamData guildTeam = new CardTeamData(TeamType.Guild);

	/// <summary>
	/// Event tower team (the tower's prepare window).
	/// </summary>
	public CardTeamData towerTeam = new CardTeamData(TeamType.LevelTower);

	/// <summary>
	/// Championship team.
	/// </summary>
	public CardTeamData championTeam = new CardTeamData(TeamType.JBS);

	public CardTeamMgr()
	{
	}

	public void Init()
	{
		Singleton<ProtolHandler>.Instance.RegisterHandler(3,8,OnGetCardTeam,true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3,9,OnSetCardTeam,true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(14,0,OnBuyCheerNo,true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(14,1,OnCheerNoUnlock,true);
	}
	
	public void Clear()
	{
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3,8,OnGetCardTeam);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3,9,OnSetCardTeam);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(14,0,OnBuyCheerNo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(14,1,OnCheerNoUnlock);
	}

	/// <summary>
	/// Unknown types fall back to the normal team instead of returning null.
	/// </summary>
	public CardTeamData GetTeam(TeamType _type)
	{
		switch(_type)
		{
		case TeamType.Normal:
			return normalTeam;
		case TeamType.Arena:
			return arenaTeam;
		case TeamType.EndLess:
			return endlessTeam;
		// Guild data is kept in its own team, here and in SetTeam.
		case TeamType.Guild:
			return guildTeam;
		case TeamType.LevelTower:
			return towerTeam;
		case TeamType.JBS:
			return championTeam;
		default:
			return normalTeam;
		}
	}
	
	/// <summary>
	/// Picks the team the same way as GetTeam. The three setters write both committed and record
	/// copies, so the team shows no unsaved change afterwards. Running ChangeTeamFinish then
	/// delivers queued one-shot callbacks, such as those added by SaveTeamMembers.
	/// </summary>
	private void SetTeam(TeamType _type,List<int> _battles,List<int> _reserves,List<core.CheerCard.data> _cheers)
	{
		CardTeamData team = null;
		switch(_type)
		{
		case TeamType.Normal:
			team = normalTeam;
			break;
		case TeamType.Arena:
			team = arenaTeam;
			break;
		case TeamType.EndLess:
			team = endlessTeam;
			break;
		case TeamType.Guild:
			team = guildTeam;
			break;
		case TeamType.LevelTower:
			team = towerTeam;
			break;
		case TeamType.JBS:
			team = championTeam;
			break;
		default:
			team = normalTeam;
			break;
		}
		team.SetBattle(_battles);
		team.SetReserve(_reserves);
		team.SetCheer(_cheers);
		
		EventDelegate.Execute(team.ChangeTeamFinish);
	}
	/// <summary>
	/// 队伍里是否已有相同的sid的卡
	/// </summary>
	public bool IsExistTeamBySid(int _sid)
	{
		// Searches only the normal, arena and endless teams; guild, tower and championship lineups
		// are not checked.
		if (Singleton<CardTeamMgr>.Instance.normalTeam.IsExistTeamBySid(_sid))
		{
			return true;
		}
		else if (Singleton<CardTeamMgr>.Instance.arenaTeam.IsExistTeamBySid(_sid))
		{
			return true;
		}
		else if (Singleton<CardTeamMgr>.Instance.endlessTeam.IsExistTeamBySid(_sid))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 获得服务器队伍信息
	/// </summary>
	private void OnGetCardTeam(NetworkPacket _msg)
	{
		c2g.S_GetCardTeam.data data = _msg.GetPacketData<c2g.S_GetCardTeam.data>();
		switch (data.ret)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			{
				TeamType type = (TeamType)data.teamType;
				SetTeam(type,data.battleCards,data.reserveCards,data.cheerCards);
				// An arena team still without a leader after the server data is seeded from the
				// normal team's record lists and sent back. Only the record copy is filled here;
				// the committed copy updates when the set-team reply runs SetTeam.
				if (type ==TeamType.Arena)
				{
					if (arenaTeam.recordBattle[0] == null)
					{
						for (int i = 0; i < 4; i++)
						{
							arenaTeam.recordBattle[i] = normalTeam.recordBattle[i];
						}
						for (int i = 0; i < 3; i++)
						{
							arenaTeam.recordReserve[i] = normalTeam.recordReserve[i];
						}
						for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
						{
							arenaTeam.recordCheer[i] = normalTeam.recordCheer[i];
						}
						arenaTeam.RefreshCheerBuff();
						Send_SetCardTeam(TeamType.Arena);
					}
				}
				break;
			}
		default:
			{
				// Any other result is shown as the error enum's name.
				GameMessage.ShowMessage(data.ret.ToString());
				break;
			}
		}
	}

	private void OnSetCardTeam(NetworkPacket _msg)
	{
		c2g.S_SetCardTeam.data data = _msg.GetPacketData<c2g.S_SetCardTeam.data>();
		switch (data.ret)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			{
				TeamType type = (TeamType)data.teamType;
				SetTeam(type,data.battleCards,data.reserveCards,data.cheerCards);
				break;
			}
		default:
			GameMessage.ShowMessage(data.ret.ToString());
			break;
		}
	}
	
	private void OnBuyCheerNo(NetworkPacket _msg)
	{
	}
	
	private void OnCheerNoUnlock(NetworkPacket _msg)
	{
		c2g.S_NotifyCheerNoUnlock.data data = _msg.GetPacketData<c2g.S_NotifyCheerNoUnlock.data>();
		// Adds the newly unlocked slot number once and keeps the list sorted, so GetCheer sends
		// slots in ascending order. The slot's card is left unchanged.
		CardTeamData team = GetTeam((TeamType)data.cheer.type);
		if (team.unlockCheer.Contains(data.cheer.No))
		{
			return;
		}
		team.unlockCheer.Add(data.cheer.No);
		team.unlockCheer.Sort();
	}
	
	/// <summary>
	/// 获得服务器驻防队伍信息
	/// </summary>
	public void Send_GetCardTeam(TeamType _type)
	{
		Launch.session.Send(make_C0308_GetCardTeam.Make((int)_type));
	}
	// 保存驻防队伍信息
	public void Send_SetCardTeam(TeamType _type)
	{
		// Sends the record copy, unsaved edits included, through GetBattle, GetReserve and
		// GetCheer, together with an empty tower defence list. The lineup becomes committed only
		// when the reply runs SetTeam.
		CardTeamData team = GetTeam(_type);
		List<core.TowerDefenceCard.data> towerTeam = new List<core.TowerDefenceCard.data>();
		Launch.session.Send(make_C0309_SetCardTeam.Make((int)_type,team.GetBattle(),team.GetReserve(),team.GetCheer(),towerTeam));
	}
	
	public void Send_BuyCheerNo(int _cheerNo)
	{
		Launch.session.Send(make_C0e00_BuyCheerNo.Make(_cheerNo));
	}
	/// <summary>
	/// 队伍里是否已有相同的id的卡
	/// </summary>
	public static bool IsExistTeamByRefID(int _refID,CardTeamData _team)
	{
		// Stops at the first group that matches, checking battle, then reserve, then cheer.
		return IsExistListByRefID(_refID,_team.recordBattle)
			|| IsExistListByRefID(_refID,_team.recordReserve)
				|| IsExistListByRefID(_refID,_team.recordCheer);
	}
	
	public static bool IsExistTeamBySid(int _sid,CardTeamData _team)
	{
		return IsExistListByRefSid(_sid,_team.recordBattle)
			|| IsExistListByRefSid(_sid,_team.recordReserve)
				|| IsExistListByRefSid(_sid,_team.recordCheer);
	}
	
	public static bool IsExistListByRefID(int _refID,List<CardInfo> _cardList)
	{
		for (int i = 0; i != _cardList.Count; i++)
		{
			if (_cardList[i]!=null)
			{
				// A card matches on its own ID or its ConnectionID, so linked cards count as the
				// same.
				if (_cardList[i].cardData.ID==_refID||_cardList[i].cardData.ConnectionID==_refID)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public static bool IsExistListByRefSid(int _sid,List<CardInfo> _cardList)
	{
		for (int i = 0; i != _cardList.Count; i++)
		{
			if (_cardList[i]!=null)
			{
				if (_cardList[i].sId==_sid)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// 队伍综合战力
	/// </summary>
	public static int GetTeamPower(TeamType _type,CardTeamData _team)
	{
		// Cheer slots add nothing; each card's power is computed for the given type.
		int power = 0;
		for (int i = 0; i != _team.recordBattle.Count; ++i)
		{
			if (_team.recordBattle[i] != null)
			{
				power += _team.recordBattle[i].GetCardPower(_type);
			}
		}
		for (int i = 0; i != _team.recordReserve.Count; ++i)
		{
			if (_team.recordReserve[i] != null)
			{
				power += _team.recordReserve[i].GetCardPower(_type);
			}
		}
		return power;
	}
}
