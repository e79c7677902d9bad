/*
 * Shows one guild-war defending slot as a row: slot number, owner name, power, portrait, level,
 * sign-up tip, up to four battle cards and three reserve cards, plus buttons to kick, reorder or
 * change the team. InitGroup looks up the child controls by path once. SetGroupValue then fills
 * them from a PointTeamInfo and reapplies the shared view mode, and RefreshTips sets the sign-up
 * text and tap handler from the slot's sid. The static viewMode and sortingSelect are shared by
 * every row, so a mode change or a pending sort pick made in one row is seen by all the others.
 * Reordering takes two taps: the first tapped row is remembered, and a tap on a second row swaps
 * the two teams and sends the new order.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefendTeamGroup : UIGroup
{
    public enum ViewMode
    {
        ViewIndex,
        ViewSorting,
        ViewFire,
    }

    public UILabelEx index;
    public UIButton fireTeam;
    public UIButton sorting;
    public TweenRotation rotateSort;
    public GameObject select;
    public UILabelEx name;
    public UILabelEx power;
    public UISprite icon;
    public UILabelEx level;
    public UILabelEx signup;
    public UIEventTrigger signupEvent;
    public UIButton changeTeam;
    public PointTeamInfo pointTeamInfo;


    /// <summary>
    /// The lists start with null slots so the loops below can assign by index. The position loops
    /// run over the team list counts, so four battle positions and three reserve positions get
    /// filled.
    /// </summary>
    public List<Transform> battlePos = new List<Transform>(new Transform[4]);
    public List<UIGuildWarCardGroup> battleTeam = new List<UIGuildWarCardGroup>(new UIGuildWarCardGroup[4]);
    public List<Transform> reservePos = new List<Transform>(new Transform[4]);
    public List<UIGuildWarCardGroup> reserveTeam = new List<UIGuildWarCardGroup>(new UIGuildWarCardGroup[3]);

    /// <summary>
    /// Shared by all rows and kept between calls; SetGroupValue reapplies it so a newly filled row
    /// matches the mode already chosen.
    /// </summary>
    public static  DefendTeamGroup.ViewMode viewMode = DefendTeamGroup.ViewMode.ViewIndex;
    /// <summary>
    /// Holds the row picked by the first tap of a two-tap reorder, and is null while no pick is
    /// pending. ChangeViewMode resets it to null.
    /// </summary>
    public static  DefendTeamGroup sortingSelect;
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        index = _parent.GetChildControl<UILabelEx>("Lbl_Num");
        fireTeam = _parent.GetChildControl<UIButton>("Btn_Del");
        sorting = _parent.GetChildControl<UIButton>("Btn_Order");
        rotateSort = _parent.GetChildControl<TweenRotation>("Btn_Order");
        select = _parent.GetChildControl<Transform>("Spt_Selected").gameObject;

        name = _parent.GetChildControl<UILabelEx>("Info/Lbl_Name");
        power = _parent.GetChildControl<UILabelEx>("Info/Lbl_Power");
        icon = _parent.GetChildControl<UISprite>("Info/Prefab_OwnCard/Spt_Portrait");
        level = _parent.GetChildControl<UILabelEx>("Info/Prefab_OwnCard/Lbl_Lv");
        signup = _parent.GetChildControl<UILabelEx>("Info/Lbl_Tip");
        // AddMissingComponent returns the trigger already on the card if there is one, and adds a
        // new one only when the card has none.
        signupEvent = _parent.GetChildControl<Transform>("Info/Prefab_OwnCard").gameObject.AddMissingComponent<UIEventTrigger>();
        changeTeam = _parent.GetChildControl<UIButton>("Btn_Exange");

        // Child names count from 1, so slot 0 binds to "Spt_TeamMember1" and slot 3 to
        // "Spt_TeamMember4".
        for (int i = 0; i != battleTeam.Count; ++i)
        {
            string name = string.Format("Container_Team/Spt_TeamMember{0}", i + 1);
            battlePos[i] = _parent.GetChildControl<Transform>(name);
        }

        for (int i = 0; i != reserveTeam.Count; ++i)
        {
            string name = string.Format("Container_Friend/Spt_ReserveMember{0}", i + 1);
            reservePos[i]= _parent.GetChildControl<Transform>(name);
        }
    }

    public void SetGroupValue(PointTeamInfo _pointTeamInfo)
    {
        // A sid of 0 marks a slot with no owner. Below, it selects the placeholder portrait and
        // hides the name, power and level in favour of the sign-up tip.
        sid = _pointTeamInfo != null ? _pointTeamInfo.cid: 0;
        pointTeamInfo = _pointTeamInfo;
        parent.SetActive(_pointTeamInfo != null);

        if (_pointTeamInfo == null)
        {
            ClearGroup();
            return;
        }

        // position is zero-based and the label is one-based, so position 0 shows "1".
        index.text = (_pointTeamInfo.position + 1).ToString();
        name.text = _pointTeamInfo.name;
        power.text = _pointTeamInfo.power.ToString();
        if (sid != 0)
        {
            RefIcon.SetSprite(icon, _pointTeamInfo.icon);
        }
        else
        {
            RefIcon.SetSprite(icon, "Unknowplayer");
        }
        level.text = _pointTeamInfo.ownerLevel.ToString();
        signup.gameObject.SetActive(sid == 0);
        power.gameObject.SetActive(sid != 0);
        name.gameObject.SetActive(sid != 0);
        level.gameObject.SetActive(sid != 0);

        // Card views are created the first time a slot holds a card, cloned from the shared
        // GuildWarCard prefab under that slot's position. When the slot later holds null, the view
        // is cleared instead of destroyed, so it can be reused.
        for (int i = 0; i != 4; ++i)
        {
            CardInfo battleCard = _pointTeamInfo.defenderBattle[i];
            if (battleCard != null)
            {
                if (battleTeam[i] == null)
                {
                    battleTeam[i] = new UIGuildWarCardGroup();
                    battleTeam[i].InitGroup(NGUITools.AddChild(battlePos[i].gameObject, Singleton<CommonControlMgr>.Instance.GuildWarCard));
                }
                battleTeam[i].SetCardGroupValue(battleCard);
            }
            else if (battleTeam[i] != null)
            {
                battleTeam[i].SetCardGroupValue(null);
            }
        }

        for (int i = 0; i != 3; ++i)
        {
            CardInfo battleCard = _pointTeamInfo.defenderReserve[i];
            if (battleCard != null)
            {
                if (reserveTeam[i] == null)
                {
                    reserveTeam[i] = new UIGuildWarCardGroup();
                    reserveTeam[i].InitGroup(NGUITools.AddChild(reservePos[i].gameObject, Singleton<CommonControlMgr>.Instance.GuildWarCard));
                }
                reserveTeam[i].SetCardGroupValue(battleCard);
            }
            else if (reserveTeam[i] != null)
            {
                reserveTeam[i].SetCardGroupValue(null);
            }
        }
        // Reapplied after sid is set because button visibility depends on whether the slot is
        // empty and whether it belongs to the player.
        ChangeViewMode(viewMode);

        EventDelegate.Add(fireTeam.onClick, FirePointTeam);
        EventDelegate.Add(sorting.onClick, SortPointTeam);
        EventDelegate.Add(changeTeam.onClick, ChangePointTeam);

        // Eight-digit zero padding keeps name order equal to position order, for example position
        // 3 becomes "00000003" and sorts before "00000012".
        parent.name = _pointTeamInfo.position.ToString("D8");
    }

    /// <summary>
    /// Reads sid, so it gives the right result only after SetGroupValue has run for the current
    /// slot.
    /// </summary>
    public void RefreshTips(bool _hasSignup)
    {
        // Outside Plunder the tip reads "has signup" or "signup" depending on whether the player
        // already holds a slot.
        signup.text = Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Plunder ? GameMessage.GetLang("PointTeam_Emty") : _hasSignup ? GameMessage.GetLang("PointTeam_HasSignup") : GameMessage.GetLang("PointTeam_Signup");

        // Tapping the empty card only signs up when the player has no slot yet, the slot is empty
        // and the war is in Garrison; otherwise the handler is removed so a reused row cannot keep
        // it.
        if (!_hasSignup && sid == 0 && Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Garrison)
        {
            EventDelegate.Add(signupEvent.onClick, SignupPoint);
        }
        else
        {
            EventDelegate.Remove(signupEvent.onClick, SignupPoint);
        }
    }

    /// <summary>
    /// Every mode change drops any pending reorder pick, stops the rotate tween and rewinds it, and
    /// hides the selected marker. The sort button is finally shown only in sorting mode.
    /// </summary>
    public void ChangeViewMode(DefendTeamGroup.ViewMode _viewMode)
    {
        viewMode = _viewMode;
        sortingSelect = null;
        rotateSort.enabled = false;
        rotateSort.ResetToBeginning();
        select.SetActive(false);
        sorting.gameObject.SetActive(true);
        // Change is offered only in index mode, on the player's own team, during Garrison.
        changeTeam.gameObject.SetActive(viewMode == DefendTeamGroup.ViewMode.ViewIndex && sid == Singleton<PlayerInforMgr>.Instance.playerInfo.id && Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Garrison);
        // In fire mode an empty slot keeps its number, because it has no team to kick.
        index.gameObject.SetActive(viewMode == DefendTeamGroup.ViewMode.ViewIndex || (viewMode == DefendTeamGroup.ViewMode.ViewFire && sid == 0));
        fireTeam.gameObject.SetActive(viewMode == DefendTeamGroup.ViewMode.ViewFire && sid != 0);
        sorting.gameObject.SetActive(viewMode == DefendTeamGroup.ViewMode.ViewSorting);
    }
    /// <summary>
    /// Asks for confirmation using the team's name. Confirming sends a kick for this point id and
    /// owner cid, and cancelling does nothing.
    /// </summary>
    private void FirePointTeam()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PointTeam_Fire", pointTeamInfo.name), () =>
        {
            Singleton<GuildWarMgr>.Instance.Send_KickOutPointTeam(pointTeamInfo.id, pointTeamInfo.cid);
        }, UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// There are three cases: no pick yet, so this row becomes the pick; a tap on the picked row
    /// itself cancels the pick; a tap on another row swaps the two owners in the point's cid list
    /// and sends the whole list.
    /// </summary>
    private void SortPointTeam()
    {
        if (sortingSelect != null)
        {
            if (sortingSelect != this)
            {

                List<int> posList = Singleton<GuildWarMgr>.Instance.GetGuildPointInfo(pointTeamInfo.id).GetPosList();
                List<int> cidList = Singleton<GuildWarMgr>.Instance.GetGuildPointInfo(pointTeamInfo.id).GetCidList();

                // The two positions are mapped to list indices, and the cids at those indices are
                // swapped. For example, with posList [0,1,2] and cidList [A,B,C], picking position
                // 2 and then tapping position 0 gives select 2 and self 0, and sends [C,B,A].
                int select = posList.IndexOf(sortingSelect.pointTeamInfo.position);
                int self = posList.IndexOf(pointTeamInfo.position);

                int temp = cidList[self];
                cidList[self] = cidList[select];
                cidList[select] = temp;

                Singleton<GuildWarMgr>.Instance.Send_SortPointTeam(pointTeamInfo.id, cidList);
            }
            else
            {
                sortingSelect = null;
            }
        }
        else
        {
            // On the first tap the row is marked, the window is told to rotate the sort buttons,
            // and this row hides its own sort button so it cannot be chosen as the second row.
            sortingSelect = this;
            select.SetActive(true);
            BaseWindowWrapper<GuildWarDefendWindow>.instance.RotateSort();
            sorting.gameObject.SetActive(false);     
        }
    }

    /// <summary>
    /// Opens a two-choice prompt. The first callback kicks this slot's owner from the point, and
    /// the second runs SignupPoint to open the team editor.
    /// </summary>
    private void ChangePointTeam()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PointTeam_ChangeTips"), GameMessage.GetLang("PointTeam_Exit"), GameMessage.GetLang("PointTeam_Change"), () =>
        {
            Singleton<GuildWarMgr>.Instance.Send_KickOutPointTeam(pointTeamInfo.id, pointTeamInfo.cid);
        }, SignupPoint);
    }

    /// <summary>
    /// Works only in index mode. It stores the slot's team data on GuildWarMgr and then opens the
    /// card team window on that data, filtered by the slot's PredicateOther.
    /// </summary>
    private void SignupPoint()
    {
        if (viewMode == DefendTeamGroup.ViewMode.ViewIndex)
        {
            Singleton<GuildWarMgr>.Instance.viewTeamData = pointTeamInfo.teamData;
            BaseWindowWrapper<CardTeamWindow>.instance.OpenTeamWindow((CardTeamData)pointTeamInfo.teamData, pointTeamInfo.PredicateOther);
        }
    }
}
