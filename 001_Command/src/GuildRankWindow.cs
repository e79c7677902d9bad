/*
 * Shows the guild ranking list that GuildMgr holds, one row per guild with rank, icon, name, level
 * and member count. The list is read once on open and not updated while the window is showing.
 * Rows are matched to list entries by position and reused across openings; surplus rows are hidden
 * rather than destroyed.
 */
using System.Collections.Generic;
using c2g;
using RenreVio;
using UnityEngine;

public class GuildRankWindow : BaseWindowWrapper<GuildRankWindow>
{
	#region UI Controls

	UIButton buttonClose;
	UITable listGrid;
	UIPanel listPanel;
	GameObject rankGroup;

	#endregion UI Controls

	#region Inner Classes

	/// <summary>
	/// One ranking row; SetGroupValue(null) hides it and a guild shows it.
	/// </summary>
	public class RankGroup : UIGroup
	{
		UILabelEx ranking;
		UISprite sptRanking;
		UISprite guildIcon;
		UILabelEx guildName;
		UILabelEx guildLevel;
		UILabelEx memberCnt;
		GuildInfo guild;
		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			ranking = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
			sptRanking = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
			guildIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
			guildName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
			guildLevel = _parent.GetChildControl<UILabelEx>("Lbl_RankInfor");
			memberCnt = _parent.GetChildControl<UILabelEx>("Lbl_GuildMemNum");
		}

		public void SetGroupValue(GuildInfo _guild)
		{
			sid = _guild != null ? _guild.sid : 0;
			parent.SetActive(_guild != null);
			if (_guild == null)
			{
				ClearGroup();
				return;
			}
			guild = _guild;
			// The top three ranks show only a medal sprite taken from ArenaMgr.ArenaRankIcon by
			// rank number. Lower ranks show the rank text over the "ArenaRankBg" sprite.
			ranking.text = guild.rank <= 3 ? string.Empty : GeneralDefine.GetRankString(guild.rank);
			RefIcon.SetSprite(sptRanking, guild.rank <= 3 ? ArenaMgr.ArenaRankIcon[guild.rank] : "ArenaRankBg");
			GuildMgr.SetGuildIcon(guildIcon, _guild.icon);
			guildName.text = guild.name;
			guildLevel.text = "Lv." + guild.guildLevel.Level;
			// Reads the count from the guild record and the cap from its level, e.g. "18/30".
			memberCnt.text = string.Format("{0}/{1}", _guild.memberCnt, guild.guildLevel.MaxMemberAmount);
		}
	}

	#endregion Inner Classes

	#region Staff

	/// <summary>
	/// Rows in rank order; index i always shows guildRankList[i].
	/// </summary>
	List<RankGroup> rankListView = new List<RankGroup>();

	#endregion Staff

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
		EventDelegate.Add(buttonClose.onClick, OnReturn);

		rankListView.Clear();
		listPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
		listGrid = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
		rankGroup = uiPrefab.GetChildControl<Transform>("Group_Rank").gameObject;
		rankGroup.SetActive(false);
		subUIPanels.Add(listPanel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshRank();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	void RefreshRank()
	{
		// Creates rows only when the list is longer than any seen before, then fills each row by
		// position.
		for (int i = 0, maxi = Singleton<GuildMgr>.Instance.guildRankList.Count; i < maxi; i++)
		{
			if (rankListView.Count <= i)
			{
				RankGroup rank = new RankGroup();
				GameObject obj = NGUITools.AddChild(listGrid.gameObject, rankGroup);
				rank.InitGroup(obj);
				rankListView.Add(rank);
			}
			rankListView[i].SetGroupValue(Singleton<GuildMgr>.Instance.guildRankList[i]);
		}

		// If the list shrank, for example from 20 guilds to 15, rows 15 to 19 get null and are
		// hidden.
		for (int i = Singleton<GuildMgr>.Instance.guildRankList.Count; i < rankListView.Count; i++)
		{
			rankListView[i].SetGroupValue(null);
		}
		listGrid.Reposition();
	}
}
