/*
 * Shows a floating tooltip for an arena player: four battle slots, three reserve slots, icon,
 * level, name and guild name, placed beside a given widget and clamped inside its panel's view.
 * The prefab is loaded and wired once and then reused; card groups are created per slot on first
 * use. A call with any null argument fades the tip out over 0.15 seconds and deactivates it when
 * the fade ends, while a full call reactivates it and fades it in.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamToolTips : Singleton<TeamToolTips>
{
    private GameObject tipsObject;
    private UISprite tipsBg;
    private TweenAlpha tweenTip;

    private UISprite icon;
    private UILabelEx level;
    private UILabelEx playerName;
    private UILabelEx guildName;

    private Vector3 offset = Vector3.zero;
    private List<Transform> battlePos = new List<Transform>(new Transform[4]);
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);
    private List<Transform> reservePos = new List<Transform>(new Transform[4]);
    /// <summary>
    /// reservePos has four entries but only the first three are filled by InitWidget and read,
    /// since both loops run to reserveTeam.Count.
    /// </summary>
    private List<UITeamCardGroup> reserveTeam = new List<UITeamCardGroup>(new UITeamCardGroup[3]);

    public void ShowTeamTips(GameObject _parent, UIWidget.Pivot _pivot, CardTeamData _teamData,ArenaInfo _playerInfo)
    {
        if (tipsObject == null)
        {
            InitWidget();
        }

        // This branch is the hide path; HideGameObject is attached to the fade-out tween and runs
        // once alpha reaches 0.
        if (_parent == null || _teamData == null || _playerInfo == null)
        {
            tweenTip = TweenAlpha.Begin(tipsObject, .15f, 0f);
            EventDelegate.Add(tweenTip.onFinished, HideGameObject);
            return;
        }

        tipsObject.SetActive(true);
        tweenTip = TweenAlpha.Begin(tipsObject, .15f, 1f);
        // The same tween component is reused by TweenAlpha.Begin, so removing the callback stops a
        // fade-out still in progress from hiding the tip after this show.
        EventDelegate.Remove(tweenTip.onFinished, HideGameObject);
        tweenTip.from = 0f;

        // Every slot is set: a slot past the end of recordBattle or recordReserve is blanked, and
        // entries beyond the four battle and three reserve slots are not shown.
        List<CardInfo> battle = _teamData.recordBattle;
        for (int _i = 0; _i < battleTeam.Count; _i++)
        {
            // Reading past recordBattle gives null, so with one card slots 1 to 3 are blanked.
            CardInfo _info = _i < battle.Count ? battle[_i] : null;
            if (_info != null)
            {
                if (battleTeam[_i] == null)
                {
                    battleTeam[_i] = new UITeamCardGroup();
                    battleTeam[_i].InitGroup(CardPoolManager.Instance.RequireCard(battlePos[_i].gameObject, true));
                    // The card comes from the pool under the slot's transform; disabling its
                    // collider keeps cards in the tooltip from taking touches.
                    battleTeam[_i].parent.collider.enabled = false;
                }

                battleTeam[_i].SetCardGroupValue(_info);
            }
            else
            {
                if (battleTeam[_i] != null)
                {
                    battleTeam[_i].SetCardGroupValue(null);
                }
            }
        }

        List<CardInfo> reserve = _teamData.recordReserve;
        for (int _i = 0; _i < reserveTeam.Count; _i++)
        {
            // The reserve loop follows the same rules, with three slots under Container_Friend.
            CardInfo _info = _i < reserve.Count ? reserve[_i] : null;
            if (_info != null)
            {
                if (reserveTeam[_i] == null)
                {
                    reserveTeam[_i] = new UITeamCardGroup();
                    reserveTeam[_i].InitGroup(CardPoolManager.Instance.RequireCard(reservePos[_i].gameObject, true));
                    reserveTeam[_i].parent.collider.enabled = false;
                }
                reserveTeam[_i].SetCardGroupValue(_info);
            }
            else
            {
                if (reserveTeam[_i] != null)
                {
                    reserveTeam[_i].SetCardGroupValue(null);
                }
            }
        }

        RefIcon.SetSprite(icon, _playerInfo.icon);
        level.text = _playerInfo.teamLevel.ToString();
        playerName.text = _playerInfo.name;
        // The guild label is hidden when the player has no guild, so an empty label never shows.
        guildName.gameObject.SetActive(!string.IsNullOrEmpty(_playerInfo.guildName));
        guildName.text = _playerInfo.guildName;

        Vector2 _offset = NGUIMath.GetPivotOffset(_pivot);
        // The background is pinned at the point opposite _pivot: _pivot Right (1, 0.5) gives Left
        // (0, 0.5), so the tip extends to the right of the parent.
        tipsBg.pivot = NGUIMath.GetPivot(Vector2.one - _offset);
        tipsBg.Update();

        Bounds _bounds = NGUIMath.CalculateAbsoluteWidgetBounds(_parent.transform);
        UIWidget _widget = _parent.GetComponent<UIWidget>();
        Vector2 _pivotOffset = Vector2.zero;

        if (_widget != null)
        {
            _pivotOffset = NGUIMath.GetPivotOffset(_widget.pivot);
        }

        // The offset runs from the parent's own pivot point to its _pivot point in world space; a
        // widget with no UIWidget is treated as pivoted at (0, 0).
        offset.x = _parent.transform.position.x + _bounds.size.x * (_offset.x - _pivotOffset.x);
        offset.y = _parent.transform.position.y + _bounds.size.y * (_offset.y - _pivotOffset.y);
        tipsObject.transform.position = offset;

        offset = tipsObject.transform.localPosition;
        Vector2 _viewSize = UIPanel.Find(tipsObject.transform).GetViewSize();
        // The bounds keep each edge inside the centered view: a 600-wide view, 200-wide background
        // and _pivot Right allow x from -300 to 100.
        offset.x = Mathf.Clamp(offset.x, -_viewSize.x / 2f + tipsBg.width * (1f - _offset.x), _viewSize.x / 2f - tipsBg.width * _offset.x);
        offset.y = Mathf.Clamp(offset.y, -_viewSize.y / 2f + tipsBg.height * (1f - _offset.y), _viewSize.y / 2f - tipsBg.height * _offset.y);
        tipsObject.transform.localPosition = offset;
        // The background's pivot point is put back on the tip's origin, matching the clamp above.
        tipsBg.transform.localPosition = Vector3.zero;
    }

    public void HideToolTips()
    {
        if (tipsObject == null)
        {
            InitWidget();
        }

        // Hiding goes through the null-argument path of ShowTeamTips.
        ShowTeamTips(null, UIWidget.Pivot.Bottom, null, null);
    }

    private void InitWidget()
    {
        // If the prefab fails to load, tipsObject stays null and every field is left unset.
        GameObject _rsc = LocalAssetMgr.Instance.Load_UIAsset<GameObject>("TeamTips.prefab");
        if (_rsc == null)
        {
            return;
        }

        tipsObject = NGUITools.AddChild(WindowManager.Instance.gameObject, _rsc);
        tipsBg = tipsObject.GetChildControl<UISprite>("Spt_Bg");

        for (int _i = 0; _i != battleTeam.Count; _i++)
        {
            string _path = string.Format(@"Spt_Bg/Container_Team/Spt_TeamMember{0}", _i+1);
            battlePos[_i] = tipsObject.GetChildControl<Transform>(_path);
        }

        for (int _i = 0; _i != reserveTeam.Count; _i++)
        {
            string _path = string.Format(@"Spt_Bg/Container_Friend/Spt_ReserveMember{0}", _i+1);
            reservePos[_i] = tipsObject.GetChildControl<Transform>(_path);
        }

        icon = tipsObject.GetChildControl<UISprite>(@"Spt_Bg/Container_PlayerInfo/Spt_Icon");
        level = tipsObject.GetChildControl<UILabelEx>(@"Spt_Bg/Container_PlayerInfo/Lbl_Lv");
        playerName = tipsObject.GetChildControl<UILabelEx>(@"Spt_Bg/Container_PlayerInfo/Lbl_Name");
        guildName = tipsObject.GetChildControl<UILabelEx>(@"Spt_Bg/Container_PlayerInfo/Lbl_GuildName");
    }

    void HideGameObject()
    {
        tipsObject.SetActive(false);
    }
}
