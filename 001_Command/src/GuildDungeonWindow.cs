/*
 * Shows the guild's dungeons as a scrolling list with one row per dungeon: boss portrait, name,
 * clear progress, a status line and a button that opens that dungeon's level window. Rows are
 * created on demand, cached by dungeon ID and filled from the records held by GuildDungeonMgr.
 * They are rewritten when the window opens and when a dungeon-list or single-dungeon packet
 * arrives. The packet handlers are registered in OnPreOpen and removed in OnPreClose, so packets
 * only reach the list while the window is open.
 */
using System.Collections.Generic;
using c2g;
using RenreVio;
using UnityEngine;

public class GuildDungeonWindow : BaseWindowWrapper<GuildDungeonWindow>
{
	#region UI Controls

	private UIButton buttonClose;
	private UIPanel listPanel;
	private UIScrollView listScroll;
	private UITable listTable;
	private GameObject prefab;

	#endregion UI Controls

	#region Inner Classes

	/// <summary>
	/// One list row bound to a single GuildDungeonInfo; InitGroup must run on the row's GameObject
	/// before SetGroupValue is called.
	/// </summary>
	public class DungeonGroup : UIGroup
	{
		public UISprite icon;
		public UILabelEx lblName;
		public UIProgressBar progress;
		public UILabelEx percent;
		public UILabelEx bossInfo;
		public UISprite rewardIcon;
		public UIButton buttonGo;

		GuildDungeonInfo dungeonInfo;
		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			icon = _parent.GetChildControl<UISprite>("Spt_Portrait");
			lblName = _parent.GetChildControl<UILabelEx>("Lbl_LevelName");
			progress = _parent.GetChildControl<UIProgressBar>("UIPrg_Progress");
			percent = _parent.GetChildControl<UILabelEx>("Lbl_Percent");
			bossInfo = _parent.GetChildControl<UILabelEx>("Lbl_BossInfo");
			rewardIcon = _parent.GetChildControl<UISprite>("Lbl_BossInfo/Spt_Icon");
			buttonGo = _parent.GetChildControl<UIButton>("Btn_Go");
		}

		public void SetGroupValue(GuildDungeonInfo _data)
		{
			// A null record hides and clears the row; any other record makes the row visible and
			// fills it, which is how copies of the hidden template become visible.
			sid = _data != null ? _data.dungeonData.ID : 0;
			parent.SetActive(_data != null);
			if (_data == null)
			{
				ClearGroup();
				return;
			}
			dungeonInfo = _data;
			// The object name is the zero-padded ID, so dungeon 7 is named "0007".
			parent.name = _data.dungeonData.ID.ToString("D4");
			RefIcon.SetSprite(icon, RefLevel.GetRefLevel(_data.dungeonData.BossLevelID).BossID);
			lblName.text = _data.dungeonData.GetName();
			// Progress is stored in ten-thousandths: a stored 2550 becomes 0.255 on the bar and
			// shows as 25.50 percent with the two-decimal percent format.
			float progressValue = _data.progress / 10000f;
			progress.value = progressValue;
			percent.text = string.Format("{0:P2}", progressValue);

			// An unlocked dungeon shows the boss reward text once progress reaches BossProgress
			// (same ten-thousandths scale), otherwise the threshold to reach. A locked one names
			// the previous dungeon if that dungeon's boss has never been killed, and otherwise
			// shows the NeedLevel requirement.
			bool unlocked = Singleton<GuildDungeonMgr>.Instance.CheckDungeonUnlock(dungeonInfo, false);
			if (unlocked)
			{
				if (_data.progress >= _data.dungeonData.BossProgress)
				{
					bossInfo.text = GameMessage.GetLang("KillBossReward");
				}
				else
				{
					bossInfo.text = GameMessage.GetLang("OpenGuildDungeonTip", _data.dungeonData.BossProgress / 10000f);
				}
			}
			else
			{
				GuildDungeonInfo prevInfo = Singleton<GuildDungeonMgr>.Instance.GetDungeonInfo(dungeonInfo.dungeonData.PreDungeonID);
				if (prevInfo != null && prevInfo.killBossTimes <= 0)
				{
					bossInfo.text = GameMessage.GetLang("LockedGuildDungeon", prevInfo.dungeonData.GetName());
				}
				else
				{
					bossInfo.text = GameMessage.GetLang("LowPlayerLevel", dungeonInfo.dungeonData.NeedLevel);
				}
			}

			EventDelegate.Add(buttonGo.onClick, EnterDungeon);
			// The Go button is clickable only while unlocked; EnterDungeon still rechecks the
			// unlock when clicked, because the state can change while the row is on screen.
			buttonGo.isEnabled = unlocked;
		}

		public void EnterDungeon()
		{
			if (Singleton<GuildDungeonMgr>.Instance.CheckDungeonUnlock(dungeonInfo, true))
			{
				DefaultOpen.OpenGuildDungeonLevelWindow(dungeonInfo.dungeonData.ID);
			}
		}
	}

	#endregion Inner Classes

	#region Staff

	/// <summary>
	/// Row cache keyed by dungeon ID, so each dungeon keeps one row that is reused across
	/// refreshes.
	/// </summary>
	Dictionary<int, DungeonGroup> dungeonList = new Dictionary<int, DungeonGroup>();

	#endregion Staff

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Add(buttonClose.onClick, OnReturn);

		dungeonList.Clear();
		listPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Level/Panel");
		listScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Level/Panel");
		listTable = uiPrefab.GetChildControl<UITable>("UISv_Level/Panel/UIGrid");
		prefab = uiPrefab.GetChildControl<Transform>("UISv_Level/Prefab_Temp").gameObject;
		// The template stays hidden; rows are copied from it in RefreshDungeonView.
		prefab.SetActive(false);
		subUIPanels.Add(listPanel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0xa0, S10a0_QueryGuildDungeonList, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(0x10, 0xa1, S10a1_UpdateGuildDungeon, false);
		BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.GuildDungeon);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshDungeonList();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0xa0, S10a0_QueryGuildDungeonList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(0x10, 0xa1, S10a1_UpdateGuildDungeon);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public override void OnReturn()
	{
		base.OnReturn();
		// Returning swings the guild camera back and scrolls the list to its start, ready for the
		// next opening.
		GuildStage.guildControl.CameraTween(false);
		listScroll.ResetPosition();
	}

	/// <summary>
	/// Refreshes a row for every dungeon the manager holds, then lays the table out at once instead
	/// of waiting for the deferred reposition.
	/// </summary>
	void RefreshDungeonList()
	{
		foreach (GuildDungeonInfo info in Singleton<GuildDungeonMgr>.Instance.dungeonList)
		{
			RefreshDungeonView(info);
		}
		listTable.Reposition();
	}

	void RefreshDungeonView(GuildDungeonInfo _info)
	{
		// Records without dungeonData are skipped, since the cache key and every label come from
		// dungeonData.
		if (_info == null || _info.dungeonData == null)
		{
			return;
		}
		DungeonGroup dungeonGroup = null;
		if (!dungeonList.TryGetValue(_info.dungeonData.ID, out dungeonGroup))
		{
			dungeonGroup = new DungeonGroup();
			GameObject obj = NGUITools.AddChild(listTable.gameObject, prefab);
			dungeonGroup.InitGroup(obj);
			dungeonList.Add(_info.dungeonData.ID, dungeonGroup);
		}
		dungeonGroup.SetGroupValue(_info);
		// Deferred reposition covers rows added or changed by a single-dungeon packet.
		listTable.repositionNow = true;
	}

	#region Logic

	#region NetMessage

	void S10a0_QueryGuildDungeonList(NetworkPacket _msg)
	{
		RefreshDungeonList();
	}

	void S10a1_UpdateGuildDungeon(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_UpdateGuildDungeon.data>();
		// Only the dungeon ID is read from the packet; the row shows GuildDungeonMgr's copy, and a
		// null lookup result is ignored by RefreshDungeonView.
		RefreshDungeonView(Singleton<GuildDungeonMgr>.Instance.GetDungeonInfo(data.guildDungeon.refId));
	}

	#endregion NetMessage

	#endregion Logic
}
