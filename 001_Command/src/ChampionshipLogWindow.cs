/*
 * Builds a scrollable list of championship fight records for the current room, with one section
 * per round and one row per fight, each row showing two players. Refresh reads the room from
 * ChampionshipMgr and fills RoundRecordGroup sections. Each section fills its UIRecordGroup rows,
 * and each row fills two PlayerGroup panels. Sections and rows are cloned from two static
 * templates captured in OnInitUIControlLogic, so initialisation must run before any refresh.
 * Clones are kept and reused; surplus ones are hidden rather than destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///录像记录窗口
/// </summary>
public class ChampionshipLogWindow : BaseWindowWrapper<ChampionshipLogWindow> {
    /// <summary>
    /// One round's section: a title plus a table of fight rows cloned from single_Record_Tmp.
    /// </summary>
    public class RoundRecordGroup : UIGroup {
        public UILabelEx lblTitle;
        UITable         recordTable;
        public List<UIRecordGroup> recordGroups = new List<UIRecordGroup>();

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);
            lblTitle    = parent.GetChildControl<UILabelEx>("Lbl_Title");
            recordTable = parent.GetComponent<UITable>();
        }



        /// <summary>
        /// The title is set even when the section ends up hidden for having no records.
        /// </summary>
        public void SetGroupValue(Championship.RoomInfo room, JBSRoomRound round) {
            lblTitle.text = GameMessage.GetLang("Champion_RoomRound", (int)round);
            var records = room.GetFightRecordInfo(round);
            // Hiding an empty section matters beyond looks, because Refresh later checks
            // activeSelf on each section to decide whether to show the no-record tip.
            if (records.Count == 0) {
                parent.gameObject.SetActive(false);
                return;
            } else {
                parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < records.Count; i++) {
                // The row pool only grows: new rows are cloned only when this round has more
                // records than any earlier fill, and extra rows are hidden by the loop below.
                if (i >= recordGroups.Count) {
                    UIRecordGroup group = new UIRecordGroup();
                    group.InitGroup(recordTable.gameObject.AddChild(single_Record_Tmp ));
                    recordGroups.Add(group);
                }
                recordGroups[i].parent.gameObject.SetActive(true);
                recordGroups[i].SetGroupValue(records[i]);
                // This runs after the row's own SetGroupValue, so it replaces the name set there;
                // for example, fightId 42 gives "0000000042".
                recordGroups[i].parent.name = records[i].fightId.ToString("D10");
            }
            for (int i = records.Count; i < recordGroups.Count; i++) {
                recordGroups[i].parent.gameObject.SetActive(false);
            }
            // Asks the table to lay out again so shown and hidden rows are rearranged.
            recordTable.repositionNow = true;
        }
    }
    
    /// <summary>
    /// One fight row with a playback button and two player panels.
    /// </summary>
    public class UIRecordGroup : UIGroup {
        public UIButton viewReport;
        public PlayerGroup attacker;
        public UISprite attackTag;
        public PlayerGroup defender;
        public UISprite defendTag;
        public Championship.FightRecordInfo record;

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);
            viewReport = _parent.GetChildControl<UIButton>("Btn_Playback");
            // The click handler is bound once here and reads the record field at click time, so it
            // follows whichever record the row holds then.
            EventDelegate.Add( viewReport.onClick, ViewReport );

            attacker = new PlayerGroup();
            attacker.InitGroup( _parent.GetChildControl<Transform>("Container_Attacker").gameObject );
            attackTag = _parent.GetChildControl<UISprite>("Spt_StateAttacker");

            defender = new PlayerGroup();
            defender.InitGroup(_parent.GetChildControl<Transform>("Container_Defender").gameObject);
            defendTag = _parent.GetChildControl<UISprite>("Spt_StateDefender");
        }

        /// <summary>
        /// A null record hides and clears the row and sets sid to 0; otherwise sid takes the
        /// fightId.
        /// </summary>
        public void SetGroupValue(Championship.FightRecordInfo _record) {
            sid = _record == null ? 0 : (int)_record.fightId;
            record = _record;
            parent.SetActive( _record != null );
            if (_record == null) {
                ClearGroup();
                return;
            }
            // The Container_Attacker panel gets the winner and the Container_Defender panel gets
            // the loser, whatever the field names say.
            attacker.SetGroupValue( _record.winner );
            defender.SetGroupValue( _record.loser );
            // The name is a large constant minus groupNo; for example, groupNo 5 gives
            // "999999999999995", so a larger groupNo yields a smaller number.
            parent.name = ( 1000000000000000 - (long)_record.groupNo ).ToString() ;
        }

        /// <summary>
        /// Requests the fight detail by groupNo, cast to int, which needs record to have been set
        /// by SetGroupValue.
        /// </summary>
        public void ViewReport() {
            //打开单场战斗回放.
            Singleton<ChampionshipMgr>.Instance.Send_C1517_JinBiaoSaiFightDetail( ( int)record.groupNo );
        }
    }

    public class PlayerGroup : UIGroup {
        public UISprite icon;
        public UILabelEx level;
        public UILabelEx playerName;
        public UILabelEx lblDps;
        public UISprite self;
        public ArenaInfo arenaInfo;

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);
            // Adds an event trigger to the container if it has none, so clicking the panel can
            // open the player's info.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            icon    = _parent.GetChildControl<UISprite>("Spt_Icon");
            level   = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            playerName   = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            lblDps  = _parent.GetChildControl<UILabelEx>("Lbl_Dps");
            self    = _parent.GetChildControl<UISprite>("Spt_Me");
        }

        public void SetGroupValue(ArenaInfo _player) {
            // sid holds the player's cid and is compared with the local player's id to show or
            // hide the Spt_Me marker.
            sid = _player == null ? 0 : _player.cid;
            parent.SetActive( _player != null  );
            if (_player == null) {
                ClearGroup();
                return;
            }
            arenaInfo = _player;
            RefIcon.SetSprite( icon , _player.icon );
            level.text = _player.teamLevel.ToString();
            playerName.text = _player.name;
            lblDps.text = GameMessage.GetLang("FightPower") + _player.fightPower.ToString();
            self.gameObject.SetActive( sid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id );
            EventDelegate.Add(groupButton.onClick, ViewOpponentData);
        }

		void ViewOpponentData()
		{
            // arenaInfo stays null until a non-null player has been set, so a click before that
            // does nothing.
            if (arenaInfo == null) return;
            ChatInfoWindow.instance.Open(new InteractiveObj( arenaInfo));
		}
    }

	/// <summary>
	/// The templates are static, so every instance shares them; they are hidden after capture so
	/// only the clones are ever shown.
	/// </summary>
	private static GameObject round_Record_Tmp;
    private static GameObject single_Record_Tmp;
    UITable uiTable;
	UIScrollViewEx scroll;
    List<RoundRecordGroup> roundRecordGroupList = new List<RoundRecordGroup>();
    GameObject goNoRecordTip;

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

        // Starts with an empty section pool, since any clones from an earlier init are not reused.
        roundRecordGroupList.Clear();

        UIButtonEx btn = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        EventDelegate.Set(btn.onClick, Close);
        string path = "UISv_RecordList/Panel";
        uiPanel = uiPrefab.GetChildControl<UIPanel>(path);
        uiTable = uiPrefab.GetChildControl<UITable>( path + "/UIGrid" );
        scroll = uiPrefab.GetChildControl<UIScrollViewEx>(path);
        if (uiTable != null) {
            uiTable.sorting = UITable.Sorting.Custom;
            // After each table layout, the scroll view resets its position so the list starts in
            // view.
            uiTable.onReposition = scroll.ResetPosition;
        }

        round_Record_Tmp = uiPrefab.GetChildControl<Transform>(path + "/Round_Record").gameObject;
        round_Record_Tmp.gameObject.SetActive(false);
        single_Record_Tmp = uiPrefab.GetChildControl<Transform>(path + "/Single_Record").gameObject;
        single_Record_Tmp.gameObject.SetActive( false );

        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_RecordList/Panel"));

        // The tip shown when no round has records starts hidden; Refresh decides its state.
        goNoRecordTip = uiPrefab.GetChildControl<Transform>("Tex_IfNoEquip").gameObject;
        goNoRecordTip.SetActive( false );
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
	}

	protected override void OnOpen()
	{
		base.OnOpen();

        Refresh();
	}

    /// <summary>
    /// Without room info, Refresh returns early and leaves the previous list and tip unchanged.
    /// </summary>
    void Refresh() {
        Championship.RoomInfo roomInfo = Singleton<ChampionshipMgr>.Instance.roomInfo;
        if( roomInfo == null) return;
        List<JBSRoomRound> packageRound = new List<JBSRoomRound>();
        // Builds the rounds 1, 2 and 3 as JBSRoomRound values.
        for( int i = 1; i <4; i++) {
            packageRound.Add((JBSRoomRound)i);
        }
        for( int i = 0; i< packageRound.Count; i++) {
            if( i >= roundRecordGroupList.Count) {
                RoundRecordGroup group = new RoundRecordGroup();
                group.InitGroup(uiTable.gameObject.AddChild( round_Record_Tmp));
                roundRecordGroupList.Add( group );
            }
            roundRecordGroupList[ i ].SetGroupValue( roomInfo , packageRound[i]);
            // Sections are named "00000000", "00000001" and "00000002" by position.
            roundRecordGroupList[i].parent.name = i.ToString("D8");
        }
        for( int i = packageRound.Count; i < roundRecordGroupList.Count; i++) {
            roundRecordGroupList[i].parent.gameObject.SetActive( false );
        }
        uiTable.repositionNow = true;

        // The tip shows only when every section is inactive, meaning every round had zero records
        // or the section lies past the three rounds.
        bool haveRecord = false;
        for( int i = 0; i < roundRecordGroupList.Count; i++) {
            if( roundRecordGroupList[i].parent.activeSelf) {
                haveRecord = true;
                break;
            }
        }
        goNoRecordTip.SetActive( !haveRecord );
    }

}
