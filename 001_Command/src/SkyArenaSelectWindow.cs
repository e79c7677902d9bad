/*
 * Lets the player pick one of three sky-arena defenders to challenge. Each ArenaOpponentGroup
 * binds one Spt_OpponentN slot, showing the defender's grade, name, score and portrait or hiding
 * the slot when given null. Holding the portrait shows the opponent's team tooltip, and releasing
 * it hides the tooltip. The challenge button checks the daily count and the equipment limit, then
 * sends the fight request and closes the window. The slots are redrawn from
 * SkyArenaMgr.skyArenaDefenders when the 6/113 reply succeeds, and a failed reply closes the
 * window.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkyArenaSelectWindow : BaseWindowWrapper<SkyArenaSelectWindow>
{
    public class ArenaOpponentGroup : UIGroup
    {
        /// <summary>
        /// The defender's cid, or 0 for an empty slot; both the challenge request and the team
        /// lookup use it.
        /// </summary>
        public long sid;

        public UIEventTrigger buttonPortrait;
        public UIButton buttonChallenge;

        public UISprite portrait;
        public UILabelEx opponentName;
        public UILabelEx opponentLevel;
        public UILabelEx arenaLevel;
        public UISprite sptArenaLevel;
        public UILabelEx teamPower;
        int score;

        public override void InitGroup(UnityEngine.GameObject _parent)
        {
            base.InitGroup(_parent);
            // AddMissingComponent reuses an existing trigger if the object already has one.
            groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            buttonPortrait = _parent.GetChildControl<Transform>("Spt_Portrait").gameObject.AddMissingComponent<UIEventTrigger>();
            portrait = buttonPortrait.GetComponentInChildrenFast<UISprite>();
            buttonChallenge = _parent.GetChildControl<UIButton>("Btn_Challenge");
            opponentName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            opponentLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            arenaLevel = _parent.GetChildControl<UILabelEx>("Lbl_Grade");
            sptArenaLevel = _parent.GetChildControl<UISprite>("Lbl_Grade/Spt_Bg");
            teamPower = _parent.GetChildControl<UILabelEx>("Lbl_Valve");
        }
        
        public void SetGroupValue(core.TJArenaDefender.data _player)
        {
            // The id is reset before the empty-slot return, so a hidden slot never keeps the
            // previous defender's id.
            sid = _player == null ? 0 : _player.cid;
            parent.SetActive(_player != null);
            if (_player == null)
            {
                ClearGroup();
                return;
            }

            score = _player.score;

            parent.SetActive(true);

            // grade indexes both ArenaMgr grade arrays, so it must lie within their bounds.
            arenaLevel.text = ArenaMgr.ArenaGradeLabel[_player.grade];
            RefIcon.SetSprite(sptArenaLevel, ArenaMgr.ArenaGradeIcon[_player.grade]);
            opponentName.text = _player.name;
            opponentLevel.text = _player.grade.ToString();
            // The team-power label shows the defender's score.
            teamPower.text = score.ToString();
            RefIcon.SetSprite(portrait, _player.icon);

            EventDelegate.Add(buttonChallenge.onClick, OnChanllenge);
            EventDelegate.Add(buttonPortrait.onPress, ViewOpponentTeam);
            EventDelegate.Add(buttonPortrait.onRelease, HideTeamTips);
        }

        void OnChanllenge()
        {
            var data = Singleton<SkyArenaMgr>.Instance.skyArenaData;
            // Fights are refused only when status is 0 and no fights remain. For example, with
            // status 0 and remain 0 a notice appears and nothing is sent, while any other status
            // skips this count check.
            if (data.status == 0 && data.remain <= 0)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("TodaySkyArenaFightNumUseOut"), MessageWindowType.FlyUp);
                return;
            }
            
            if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
            {
                return;
            }

            Singleton<SkyArenaMgr>.Instance.SendBeginSkyArenaFight(sid);

            // The window closes right after sending, without waiting for the fight reply.
            BaseWindowWrapper<SkyArenaSelectWindow>.Close();        
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
        }

        void ViewOpponentTeam()
        {
            CardTeamData data = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(sid, TeamType.Arena, false);
            ArenaInfo info = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(sid);
            // The tooltip needs both the cached team and the arena info for this sid.
            if(data != null && info != null)
            {
                Singleton<TeamToolTips>.Instance.ShowTeamTips(portrait.gameObject, UIWidget.Pivot.Top, data, info);
            }
            else
            {
                Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(sid, TeamType.Arena);
                // When data is missing it is requested, and this method is queued as a one-shot
                // callback on the info reply, so it runs again once the data arrives.
                EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, ViewOpponentTeam, true);
            }
        }

        void HideTeamTips()
        {
            Singleton<TeamToolTips>.Instance.HideToolTips();
            // Removing the pending callback keeps a reply that arrives after release from popping
            // the tooltip up.
            EventDelegate.Remove(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, ViewOpponentTeam);
        }
    }

    /// <summary>
    /// The three null placeholders fix the slot count. OnInitUIControlLogic replaces each one,
    /// binding Spt_Opponent1 to Spt_Opponent3.
    /// </summary>
    List<ArenaOpponentGroup> opponentList = new List<ArenaOpponentGroup>() { null, null, null };

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        for (int i = 0; i != opponentList.Count; i++)
        {
            string childName = string.Format( "Spt_Opponent{0}", i + 1);
            Transform child = uiPrefab.GetChildControl<Transform>(childName);
            opponentList[i] = new ArenaOpponentGroup();
            opponentList[i].InitGroup(child.gameObject);
            // Slots start hidden until defender data arrives.
            opponentList[i].SetGroupValue(null);
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 113, OnGetSkyArenaDefenders, false);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 113, OnGetSkyArenaDefenders);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    void RefreshUI()
    {
        // Fills all three slots. Slots beyond the defender count are hidden by SetGroupValue(null).
        for (int i = 0; i < opponentList.Count; i++)
        {
            opponentList[i].SetGroupValue(i < Singleton<SkyArenaMgr>.Instance.skyArenaDefenders.Count ? Singleton<SkyArenaMgr>.Instance.skyArenaDefenders[i] : null);
        }
    }

    void OnGetSkyArenaDefenders(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GetTJArenaDefenders.data recvData = _msg.GetPacketData<c2g.S_GetTJArenaDefenders.data>();

        if (recvData.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)            
        {
            BaseWindowWrapper<SkyArenaSelectWindow>.Close();
            return;
        }
        // RefreshUI reads the defenders from SkyArenaMgr, not from this packet.
        RefreshUI();
    }
}
