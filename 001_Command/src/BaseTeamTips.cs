/*
 * Turns a server team record into a CardTeamData and shows teams in a floating tooltip placed next
 * to a UI widget. OtherPlayerTeamData builds the cards, camps and equips for another player's
 * team. BaseTeamTips is a singleton that builds its tooltip from a prefab on first use and keeps
 * its slot lists for reuse. ShowTeamTips fades the tooltip in, lets the subclass fill the card
 * slots through RefreshTeam, writes the owner's details, then positions the tooltip and clamps it
 * inside the panel. Hiding calls ShowTeamTips with nulls, which fades the tooltip out and
 * deactivates it when the fade finishes. GuildWarTeamTips fills the slots with guild war card
 * groups.
 */
#region Using directives
using UnityEngine;
using System.Collections.Generic;
using RenreVio;
#endregion
//卡牌数据
public class OtherPlayerTeamData
{
    public CardTeamData teamData = new CardTeamData();
    public ArenaFightInfo fightInfo = new ArenaFightInfo();

    /// <summary>
    /// Builds another player's team as OtherPlayerMgr does for a queried arena team: cards 0-3 in
    /// battle, 4-6 in reserve, then one per cheer slot, with the player's camps and worn equips.
    /// </summary>
    public void SetData(core.CardTeamInfo.data _info)
    {
        Dictionary<CampType, CampSkillInfo> campState = new Dictionary<CampType, CampSkillInfo>();
        foreach (CampType camp in System.Enum.GetValues(typeof(CampType)))
            campState[camp] = new CampSkillInfo();
        foreach (int campId in _info.campList)
        {
            RefCampSkill refData = RefCampSkill.GetRef(campId);
            campState[refData.Camp].SetData(refData);
        }
        // Groups worn equips by the sid of the card wearing them, so each card can take its own
        // list below.
        Dictionary<long, List<EquipInfo>> equipDic = new Dictionary<long, List<EquipInfo>>();
        foreach (core.EquipInfo.data equipData in _info.equipList)
        {
            if (!equipDic.ContainsKey(equipData.equipCardId))
                equipDic.Add(equipData.equipCardId, new List<EquipInfo>());
            EquipInfo equip = new EquipInfo();
            equip.SetData(equipData);
            equipDic[equipData.equipCardId].Add(equip);
        }
        List<CardInfo> cards = new List<CardInfo>();
        for (int i = 0; i < _info.cards.Count; i++)
        {
            // AddCard can return null. The slot assignment below still runs, so that position gets
            // a null card.
            CardInfo card = CardListMgr.AddCard(cards, _info.cards[i]);
            if (card != null)
            {
                card.campSkillList = campState;
                // All four team references of the card point at the same teamData instance.
                card.arenaTeam = card.normalTeam = card.endlessTeam = card.guildTeam = teamData;
                if (equipDic.ContainsKey(card.sId))
                    card.RefreshExtraEquips(equipDic[card.sId]);
            }
            // Index maps to slot. With 9 cards and 2 cheers, 0-3 go to battle, 4-6 to reserve
            // slots 0-2, 7 to the cheer numbered cheers[0].No and 8 to cheers[1].No. Cards past 7
            // + cheers.Count are dropped.
            if (i < 4)
                teamData.SetBattle(i, card);
            else if (i < 7)
                teamData.SetReserve(i - 4, card);
            else if (i - 7 < _info.cheers.Count)
                teamData.SetCheer(_info.cheers[i - 7].No, card);
        }
        fightInfo.SetData(_info.playerInfo, _info.guildPVPLv);
    }
}

/// <summary>
/// 竞技场、联盟战Tips基类
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class BaseTeamTips<T> : Singleton<T> where T : ISingleton, new()
{
    protected GameObject tipsObject;
    protected UISprite tipsBg;
    protected TweenAlpha tweenTip;
    /// <summary>
    /// Scratch vector reused by ShowTeamTips, first for the world position and then for the clamped
    /// local position.
    /// </summary>
    protected Vector3 offset = Vector3.zero;

    protected List<Transform> battlePos = new List<Transform>(new Transform[4]);
    protected List<UIBaseCardGroup> battleTeam = new List<UIBaseCardGroup>(new UIBaseCardGroup[4]);

    /// <summary>
    /// Four reserve positions against three reserve groups. InitWidget fills only the first three
    /// positions, because its loop is bounded by reserveTeam.Count.
    /// </summary>
    protected List<Transform> reservePos = new List<Transform>(new Transform[4]);
    protected List<UIBaseCardGroup> reserveTeam = new List<UIBaseCardGroup>(new UIBaseCardGroup[3]);

    protected UISprite icon;
    protected UILabelEx level;
    protected UILabelEx playerName;
    protected UILabelEx guildName;
    protected UILabelEx dps;

    protected BaseTeamTips()
    { }
    public void ShowTeamTips(GameObject _parent, UIWidget.Pivot _pivot, CardTeamData _teamData, ArenaInfo _playerInfo, bool _showTeamPower = false)
    {
        // Builds the tooltip on first use. If the prefab fails to load, tipsObject stays null.
        if (tipsObject == null)
        {
            InitWidget();
        }
        // Any null argument hides the tooltip. It fades to alpha 0 over 0.15 s, and HideGameObject
        // deactivates it when the tween finishes.
        if (_parent == null || _teamData == null || _playerInfo == null)
        {
            tweenTip = TweenAlpha.Begin(tipsObject, 0.15f, 0.0f);
            EventDelegate.Add(tweenTip.onFinished, HideGameObject);
            return;
        }

        tipsObject.SetActive(true);
        tweenTip = TweenAlpha.Begin(tipsObject, 0.15f, 1.0f);
        // Detaches the hide callback so an unfinished fade-out cannot deactivate the tooltip that
        // is now being shown. Setting from to 0 restarts the fade from fully transparent.
        EventDelegate.Remove(tweenTip.onFinished, HideGameObject);
        tweenTip.from = 0.0f;

        RefreshTeam(_teamData);
        RefIcon.SetSprite(icon, _playerInfo.icon);
        level.text = _playerInfo.teamLevel.ToString();
        playerName.text = _playerInfo.name;
        dps.gameObject.SetActive(_showTeamPower);
        if (_showTeamPower)
        {
            // For the local player's own team, power is recomputed from the cards; for other
            // players, the server's fightPower is shown.
            int power = _playerInfo.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id?_teamData.GetTeamPower():_playerInfo.fightPower ;
            dps.text = GameMessage.GetLang("$TeamTip_Power", power);
        }
        else
        {
            // The guild label is updated only when power is hidden; otherwise it keeps whatever
            // state it had before.
            guildName.gameObject.SetActive(!string.IsNullOrEmpty(_playerInfo.guildName));
            guildName.text = _playerInfo.guildName;
        }
        // The background takes the opposite pivot of _pivot, and the tooltip is anchored at the
        // parent's matching edge. For Bottom (0.5,0), the background pivot becomes (0.5,1), Top.
        // With a centered parent, y moves down by half the parent's height, so the tooltip's top
        // sits on the parent's bottom edge.
        Vector2 wigetPivotOffset = NGUIMath.GetPivotOffset(_pivot);

        tipsBg.pivot = NGUIMath.GetPivot(Vector2.one - wigetPivotOffset);
        tipsBg.Update();
        Bounds itemBounds = NGUIMath.CalculateAbsoluteWidgetBounds(_parent.transform);
        UIWidget pWidget = _parent.GetComponent<UIWidget>();
        Vector2 pivotOffset = Vector2.zero;
        if (pWidget != null)
            pivotOffset = NGUIMath.GetPivotOffset(pWidget.pivot);
        offset.x = _parent.transform.position.x + itemBounds.size.x * (wigetPivotOffset.x - pivotOffset.x);
        offset.y = _parent.transform.position.y + itemBounds.size.y * (wigetPivotOffset.y - pivotOffset.y);
        tipsObject.transform.position = offset;
        // Switches to local coordinates, because the panel's view size is measured around its own
        // origin.
        offset = tipsObject.transform.localPosition;
        Vector2 viewRange = UIPanel.Find(tipsObject.transform).GetViewSize();
        // Keeps the whole background inside the view. With a 1280-wide view, a 400-wide background
        // and pivot x 0.5, x is clamped to [-440, 440].
        offset.x = Mathf.Clamp(offset.x, -viewRange.x / 2 + tipsBg.width * (1 - wigetPivotOffset.x), viewRange.x / 2 - tipsBg.width * wigetPivotOffset.x);
        offset.y = Mathf.Clamp(offset.y, -viewRange.y / 2 + tipsBg.height * (1 - wigetPivotOffset.y), viewRange.y / 2 - tipsBg.height * wigetPivotOffset.y);
        tipsObject.transform.localPosition = offset;
        tipsBg.transform.localPosition = Vector3.zero;
    }
    protected abstract void RefreshTeam(CardTeamData _teamData);

    public void HideToolTips()
    {
        if (tipsObject == null)
        {
            InitWidget();
        }
        // Hiding is just a show call with null arguments, which takes the fade-out branch.
        ShowTeamTips(null, UIWidget.Pivot.Bottom, null,null);
    }
    private void InitWidget()
    {
        GameObject prefab = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("TeamTips.prefab");
        if (prefab == null)
            return;

        tipsObject = NGUITools.AddChild(WindowManager.Instance.gameObject, prefab);
        tipsBg = tipsObject.GetChildControl<UISprite>("Spt_Bg");

        // Fresh lists replace any earlier ones, so card groups created before are no longer
        // referenced here.
        battlePos = new List<Transform>(new Transform[4]);
        battleTeam = new List<UIBaseCardGroup>(new UIBaseCardGroup[4]);

        reservePos = new List<Transform>(new Transform[4]);
        reserveTeam = new List<UIBaseCardGroup>(new UIBaseCardGroup[3]);
        for (int i = 0; i != battleTeam.Count; ++i)
        {
            string path = string.Format("Spt_Bg/Container_Team/Spt_TeamMember{0}", i + 1);
            battlePos[i] = tipsObject.GetChildControl<Transform>(path);
        }

        for (int i = 0; i != reserveTeam.Count; ++i)
        {
            string path = string.Format("Spt_Bg/Container_Friend/Spt_ReserveMember{0}", i + 1);
            reservePos[i] = tipsObject.GetChildControl<Transform>(path);
        }

        icon = tipsObject.GetChildControl<UISprite>("Spt_Bg/Container_PlayerInfo/Spt_Icon");
        level = tipsObject.GetChildControl<UILabelEx>("Spt_Bg/Container_PlayerInfo/Lbl_Lv");
        playerName = tipsObject.GetChildControl<UILabelEx>("Spt_Bg/Container_PlayerInfo/Lbl_Name");
        guildName = tipsObject.GetChildControl<UILabelEx>("Spt_Bg/Container_PlayerInfo/Lbl_GuildName");
        dps = tipsObject.GetChildControl<UILabelEx>("Spt_Bg/Container_PlayerInfo/Lbl_Dps");
    }
    private void HideGameObject()
    {
        tipsObject.SetActive(false);
    }
}


/// <summary>
/// Fills tooltip slots with guild war card groups. Each group is created the first time its slot
/// gets a card and is reused after that.
/// </summary>
public class GuildWarTeamTips : BaseTeamTips<GuildWarTeamTips>
{
    protected override void RefreshTeam(CardTeamData _teamData)
    {
        // Index i addresses battleTeam and battlePos directly, so recordBattle must hold at most 4
        // entries, and recordReserve at most 3.
        List<CardInfo> cardList = _teamData.recordBattle;
        for (int i = 0; i < cardList.Count; ++i)
        {
            CardInfo card = cardList[i];
            if (card != null)
            {
                if (battleTeam[i] == null)
                {
                    battleTeam[i] = new UIGuildWarCardGroup();
                    battleTeam[i].InitGroup(NGUITools.AddChild(battlePos[i].gameObject, Singleton<CommonControlMgr>.Instance.GuildWarCard));
                    // Turns off the card's collider, so the card in the tooltip does not take
                    // input.
                    battleTeam[i].parent.collider.enabled = false;
                }

                battleTeam[i].SetCardGroupValue(card);
            }
            else
            {
                if (battleTeam[i] != null)
                {
                    // A null card clears a slot that already has a group. A slot that never had a
                    // group stays absent.
                    battleTeam[i].SetCardGroupValue(null);
                }
            }
        }

        List<CardInfo> reserveList = _teamData.recordReserve;
        for (int i = 0; i != reserveList.Count; ++i)
        {
            CardInfo card = reserveList[i];
            if (card != null)
            {
                if (reserveTeam[i] == null)
                {
                    reserveTeam[i] = new UIGuildWarCardGroup();
                    reserveTeam[i].InitGroup(NGUITools.AddChild(reservePos[i].gameObject, Singleton<CommonControlMgr>.Instance.GuildWarCard));
                    reserveTeam[i].parent.collider.enabled = false;
                }

                reserveTeam[i].SetCardGroupValue(card);
            }
            else
            {
                if (reserveTeam[i] != null)
                {
                    reserveTeam[i].SetCardGroupValue(null);
                }
            }
        }
    }
}
