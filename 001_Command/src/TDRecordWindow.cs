/*
 * Lists up to ten tower-defence defence records. OnPreOpen registers the (18, 35) handler before
 * sending the query, so a reply cannot arrive before its handler exists; that handler rebuilds the
 * rows from GuildTDMgr.recordList. Rows are RecordGroup instances cloned from a template and
 * reused across refreshes. The table sorts children alphabetically by GameObject name, which each
 * row derives from its save time.
 */
using UnityEngine;
using System.Collections.Generic;

public class TDRecordWindow : BaseWindowWrapper<TDRecordWindow>
{
	private UIButton close;
	private UITable listGrid;
	private UIPanel listPanel;
	private GameObject recordGroup;
	private List<RecordGroup> recordList = new List<RecordGroup>();
	
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		
		this.listPanel			= uiPrefab.GetChildControl<UIPanel>("UISv_RecordList/Panel");
		this.listGrid			= uiPrefab.GetChildControl<UITable>("UISv_RecordList/Panel/UIGrid");
		// Row order follows the names written in RecordGroup.SetGroupValue, not the order of
		// recordList.
		this.listGrid.sorting	= UITable.Sorting.Alphabetic;

		this.close				= uiPrefab.GetChildControl<UIButton>("Btn_Out");
		this.recordGroup		= listPanel.gameObject.GetChildControl<Transform>("Group_Record").gameObject;
		EventDelegate.Set(this.close.onClick, this.OnReturn);
		
		// Adds the scroll panel to the window's sub-panel list.
		this.subUIPanels.Add(this.listPanel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		Singleton<ProtolHandler>.Instance.RegisterHandler(18, 35, OnGetRecordList);

		Singleton<GuildTDMgr>.Instance.Send_C1223_QueryDefenceRecordList();
	}
	protected override void OnOpen()
	{
		base.OnOpen();
	}
	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 35, OnGetRecordList);
	}

	private void RefreshRecordList()
	{
		// Caps the list at 10 rows; for example, 15 records fill only 10 rows.
		int iMax		= Mathf.Min(10, Singleton<GuildTDMgr>.Instance.recordList.Count);

		// Creates only the rows missing beyond those built by earlier refreshes; existing rows are
		// reused.
		for (int i = recordList.Count; i < iMax; i++)
		{
			recordList.Add(AddGroup());
			this.listGrid.repositionNow = true;
		}
		
		for (int i = 0; i != iMax; i++)
		{
			recordList[i].SetGroupValue(Singleton<GuildTDMgr>.Instance.recordList[i]);
		}

		// Hides leftover rows. Example: 4 rows from an earlier refresh and 2 records now leave
		// rows 2 and 3 hidden.
		for (int i = Singleton<GuildTDMgr>.Instance.recordList.Count; i < this.recordList.Count; i++)
		{
			recordList[i].SetGroupValue(null);
			this.listGrid.repositionNow = true;
		}
	}

	private RecordGroup AddGroup()
	{
		RecordGroup recordGroup	= new RecordGroup();
		// Clones the hidden Group_Record template as a child of the table.
		GameObject groupGo		= NGUITools.AddChild(listGrid.gameObject, this.recordGroup);
		recordGroup.InitGroup(groupGo);
		return recordGroup;
	}

	#region 消息回调
	void OnGetRecordList(RenreVio.NetworkPacket _msg)
	{
		this.RefreshRecordList();
	}
	#endregion

	public class RecordGroup : UIGroup
	{
		private long		fightId;
		private UIEventTrigger buttonPortrait;

		private UIButton	buttonPrivateChat;
		private UIButton	buttonView;
		private UISprite	sptHead;

		private UILabelEx	playerName;
		private UILabelEx	playerLevel;
		private UILabelEx	recordTime;
		private Color		deltaScoreColor;
		private UISprite	matchResult;
		private UISprite	matchType;
		
		private ArenaRecordInfo record;
		
		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			this.buttonPortrait		= NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Btn_OppoHeadPicture").gameObject);
			this.sptHead			= _parent.GetChildControl<UISprite>("Btn_OppoHeadPicture");
			this.buttonPrivateChat	= _parent.GetChildControl<UIButton>("Btn_Transmit");
			this.buttonView			= _parent.GetChildControl<UIButton>("Btn_Damage");
			
			this.playerName			= _parent.GetChildControl<UILabelEx>("Lbl_OppoName");
			this.playerLevel		= _parent.GetChildControl<UILabelEx>("Btn_OppoHeadPicture/Lbl_Content");

			this.recordTime			= _parent.GetChildControl<UILabelEx>("Lbl_WhenToFight");
			this.matchResult		= _parent.GetChildControl<UISprite>("Spt_State/Spt_State");
			this.matchType			= _parent.GetChildControl<UISprite>("Spt_Action");
		}
		
		public void SetGroupValue(ArenaRecordInfo _record)
		{
			// sid takes the record's cid, and fightId is kept for the detail query; both become 0
			// for an empty row.
			base.sid				= _record != null ? _record.cid : 0;
			this.fightId			= _record != null ? _record.fightId : 0;

			if ( _record == null)
			{
				base.parent.SetActive(false);
				return;
			}
			
			this.record				= _record;
			
			base.parent.SetActive(true);
			this.playerName.text	= _record.name;
			this.playerLevel.text	= _record.teamLevel.ToString();
			// saveTime is in milliseconds, so dividing by 1000 gives the seconds that
			// TimeStampToMaxDesc receives.
			this.recordTime.text	= TimeUtil.TimeStampToMaxDesc((int)(_record.saveTime/1000));

			RefIcon.SetSprite(this.matchResult, _record.result == 1 ? "ArenaWin" : "ArenaLose");
			RefIcon.SetSprite(this.matchType, _record.fightType == 0 ? "ArenaAtk" : "ArenaDef");
			RefIcon.SetSprite(this.sptHead, ItemMgr.GetItemIconID(PrizeType.Card, _record.icon));
			
			// A later save gives a smaller name, so newest records sort first while all names have
			// the same digit count. Example: saveTime 1000 gives 999999999999000.
			base.parent.name		= (1000000000000000L - _record.saveTime).ToString();

			EventDelegate.Set(this.buttonPrivateChat.onClick, OnPrivateChateClick);
			EventDelegate.Set(this.buttonView.onClick, OnReviewClick);
			EventDelegate.Add(this.buttonPortrait.onClick, ViewOpponentData);
		}

		void OnPrivateChateClick()
		{
			BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(this.record.name);
			DefaultOpen.OpenChatWindow();
		}

		void OnReviewClick()
		{
			// Uses the fightId stored by SetGroupValue.
			Singleton<GuildTDMgr>.Instance.Send_C1224_QueryDefenceRecordDetail(this.fightId);
		}

		void ViewOpponentData()
		{
			// Guards rows that have never received a record.
			if (record == null) return;
			BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(record));
		}
	}
}
