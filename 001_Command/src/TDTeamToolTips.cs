/*
 * Shows a floating tooltip with a defence team's battle cards and the owner's level and name,
 * placed beside a given widget and kept inside its panel's view. The prefab is built on first use
 * and kept; each show fills the battle slots, places the tip and fades it in over 0.15 seconds. A
 * call with any null argument fades it out instead, and the tip is deactivated when that fade
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TDTeamToolTips : Singleton<TDTeamToolTips>
{
    private GameObject tipsObject;
    private UISprite tipsBg;
    private TweenAlpha tweenTip;

    private UILabelEx level;
    private UILabelEx playerName;

    private Vector3 offset = Vector3.zero;
    private List<Transform> battlePos = new List<Transform>(new Transform[4]);
    /// <summary>
    /// A slot's card group is created on its first non-null card and reused afterwards; null means
    /// the slot has never shown a card.
    /// </summary>
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);


    public void ShowTeamTips(GameObject _parent, UIWidget.Pivot _pivot, TDDefenceTeam _tdTeam)
    {
        if (tipsObject == null)
        {
            InitWidget();
        }

        // This branch is the hide path: fade to alpha 0, then HideGameObject runs when the tween
        // finishes.
        if (_parent == null || _tdTeam == null || _tdTeam.team == null)
        {
            tweenTip = TweenAlpha.Begin(tipsObject, .15f, 0f);
            EventDelegate.Add(tweenTip.onFinished, HideGameObject);
            return;
        }

        CardTeamData _teamData = _tdTeam.team;
        tipsObject.SetActive(true);
        tweenTip = TweenAlpha.Begin(tipsObject, .15f, 1f);
        // TweenAlpha.Begin reuses the tween already on the object, so a pending fade-out callback
        // must be removed or it would deactivate the tip just shown; from = 0 makes each show
        // start fully transparent.
        EventDelegate.Remove(tweenTip.onFinished, HideGameObject);
        tweenTip.from = 0f;

        List<CardInfo> battle = _teamData.recordBattle;
        for (int _i = 0; _i < battle.Count; _i++)
        {
            CardInfo _info = battle[_i];
            if (_info != null)
            {
                if (battleTeam[_i] == null)
                {
                    battleTeam[_i] = new UITeamCardGroup();
                    // The pooled card is placed under the slot's transform, and its collider is
                    // turned off so cards in the tip take no touches.
                    battleTeam[_i].InitGroup(CardPoolManager.Instance.RequireCard(battlePos[_i].gameObject, true));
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

        // Blanks slots past the end of recordBattle: with two cards, slots 2 and 3 are cleared.
        for (int _i = battle.Count; _i < battleTeam.Count; _i++)
        {
            if (battleTeam[_i] != null)
            {
                battleTeam[_i].SetCardGroupValue(null);
            }
        }

        level.text = _tdTeam.owenerTeamLvl.ToString();
        playerName.text = _tdTeam.ownerName;

        // The tip goes on the _pivot side of the parent, so the background is pinned at the
        // opposite point: Bottom (0.5, 0) gives Top (0.5, 1), hanging the tip below.
        Vector2 _offset = NGUIMath.GetPivotOffset(_pivot);
        tipsBg.pivot = NGUIMath.GetPivot(Vector2.one - _offset);
        tipsBg.Update();

        Bounds _bounds = NGUIMath.CalculateAbsoluteWidgetBounds(_parent.transform);
        UIWidget _widget = _parent.GetComponent<UIWidget>();
        Vector2 _pivotOffset = Vector2.zero;

        if (_widget != null)
        {
            _pivotOffset = NGUIMath.GetPivotOffset(_widget.pivot);
        }

        // Moves from the parent's own pivot point to its _pivot point; for a centered parent 2
        // units tall and _pivot Bottom, y drops by 1.
        offset.x = _parent.transform.position.x + _bounds.size.x * (_offset.x - _pivotOffset.x);
        offset.y = _parent.transform.position.y + _bounds.size.y * (_offset.y - _pivotOffset.y);
        tipsObject.transform.position = offset;

        offset = tipsObject.transform.localPosition;
        Vector2 _viewSize = UIPanel.Find(tipsObject.transform).GetViewSize();
        // Keeps both edges in the panel's view: a 1000-wide view, a 200-wide background and _pivot
        // Bottom hold x within [-400, 400].
        offset.x = Mathf.Clamp(offset.x, -_viewSize.x / 2f + tipsBg.width * (1f - _offset.x), _viewSize.x / 2f - tipsBg.width * _offset.x);
        offset.y = Mathf.Clamp(offset.y, -_viewSize.y / 2f + tipsBg.height * (1f - _offset.y), _viewSize.y / 2f - tipsBg.height * _offset.y);
        tipsObject.transform.localPosition = offset;
        // Puts the background's pivot point back on the tip's origin, which the clamp above
        // assumes.
        tipsBg.transform.localPosition = Vector3.zero;
    }

    public void HideToolTips()
    {
        if (tipsObject == null)
        {
            InitWidget();
        }

        ShowTeamTips(null, UIWidget.Pivot.Bottom, null);
    }

    private void InitWidget()
    {
        GameObject _rsc = LocalAssetMgr.Instance.Load_UIAsset<GameObject>("TeamTips2.prefab");
        if (_rsc == null)
        {
            return;
        }

        tipsObject = NGUITools.AddChild(WindowManager.Instance.gameObject, _rsc);
        tipsBg = tipsObject.GetChildControl<UISprite>("Spt_Bg");

        for (int _i = 0; _i != battleTeam.Count; _i++)
        {
            // Slot i maps to child Spt_TeamMember{i+1}, so the prefab needs members 1 to 4.
            string _path = string.Format(@"Spt_Bg/Container_Team/Spt_TeamMember{0}", _i + 1);
            battlePos[_i] = tipsObject.GetChildControl<Transform>(_path);
        }

        level = tipsObject.GetChildControl<UILabelEx>(@"Spt_Bg/Container_PlayerInfo/Lbl_Lv");
        playerName = tipsObject.GetChildControl<UILabelEx>(@"Spt_Bg/Container_PlayerInfo/Lbl_Name");
    }

    void HideGameObject()
    {
        tipsObject.SetActive(false);
    }
}
