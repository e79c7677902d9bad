/*
 * Shows the damage each card dealt, up to seven rows per side. Setup binds the two names, the win
 * sprite, seven Attacker and seven Defender rows and the close button. While the window is open,
 * the return key closes it. OpenResultInfo scales every bar to the highest damage on either side;
 * OpenRecoredInfo shows only the stored winner, with every row hidden. Both pass through FillRows,
 * which sorts highest first and hides rows it has no card for.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damage dealt by each card of both sides of a fight: after an arena fight from the dungeon's
/// tallies (OpenResultInfo), or for a stored fight record (OpenRecoredInfo).
/// </summary>
public class ArenaDamageStatisticsWindow : BaseWindowWrapper<ArenaDamageStatisticsWindow>
{
    /// <summary>
    /// Rows per side; the prefab needs Row1 to Row7 under both Attacker and Defender.
    /// </summary>
    const int MaxRow = 7;

    private UILabelEx lblAttackName;
    private UILabelEx lblDefendName;
    private UISprite sptWin;
    private DamageRow[] attackRows = new DamageRow[MaxRow];
    private DamageRow[] defendRows = new DamageRow[MaxRow];
    private UIButton btnClose;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblAttackName = uiPrefab.GetChildControl<UILabelEx>("Attacker/Lbl_Name");
        lblDefendName = uiPrefab.GetChildControl<UILabelEx>("Defender/Lbl_Name");
        sptWin = uiPrefab.GetChildControl<UISprite>("Attacker/Spt_Win");
        for (int i = 0; i < MaxRow; i++)
        {
            attackRows[i] = new DamageRow();
            attackRows[i].InitGroup(uiPrefab.GetChildControl<Transform>("Attacker/Row" + (i + 1)).gameObject);
            defendRows[i] = new DamageRow();
            defendRows[i].InitGroup(uiPrefab.GetChildControl<Transform>("Defender/Row" + (i + 1)).gameObject);
        }
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(btnClose.onClick, DoClose);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        // Removing the callback on close stops the return key from calling DoClose once the window
        // is shut.
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    /// <summary>
    /// The tallies of the fight just played; bars are scaled to the highest damage of both sides.
    /// </summary>
    public void OpenResultInfo(string _attackName, string _defendName, Dictionary<int, DamageInfo> _attack, Dictionary<int, DamageInfo> _defend, bool _win)
    {
        lblAttackName.text = _attackName;
        lblDefendName.text = _defendName;
        sptWin.gameObject.SetActive(_win);
        // max starts at 1, so the bar ratio never divides by zero; with a highest damage of 2400,
        // a card with 600 fills 0.25 of its bar.
        int max = 1;
        foreach (DamageInfo info in _attack.Values) max = Mathf.Max(max, info.resultValue);
        foreach (DamageInfo info in _defend.Values) max = Mathf.Max(max, info.resultValue);
        // FillRows sorts the list it is given, so each side gets a fresh list of the dictionary's
        // values.
        FillRows(attackRows, new List<DamageInfo>(_attack.Values), max);
        FillRows(defendRows, new List<DamageInfo>(_defend.Values), max);
        DoOpen();
    }

    /// <summary>
    /// A stored fight: the record tells who won; its per-card tallies are not in the message.
    /// </summary>
    public void OpenRecoredInfo(core.FightReviewInfo.data _review)
    {
        lblAttackName.text = string.Empty;
        lblDefendName.text = string.Empty;
        // A record result of 0 lights the attacker's win sprite.
        sptWin.gameObject.SetActive(_review.result == 0);
        // Empty lists hide every row; the max of 1 is never used, since no bar is filled.
        FillRows(attackRows, new List<DamageInfo>(), 1);
        FillRows(defendRows, new List<DamageInfo>(), 1);
        DoOpen();
    }

    private void FillRows(DamageRow[] _rows, List<DamageInfo> _list, int _max)
    {
        // Highest damage first; cards past the seventh are not shown, and rows past the list's end
        // get null and are hidden.
        _list.Sort((a, b) => b.resultValue.CompareTo(a.resultValue));
        for (int i = 0; i < _rows.Length; i++)
        {
            _rows[i].SetGroupValue(i < _list.Count ? _list[i] : null, _max);
        }
    }

    public class DamageRow : UIGroup
    {
        private UISprite sptPortrait;
        private UILabelEx lblDamage;
        private UIProgressBar prgDamage;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            sptPortrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
            lblDamage = _parent.GetChildControl<UILabelEx>("Lbl_Damage");
            prgDamage = _parent.GetChildControl<UIProgressBar>("UIPrg_Damage");
        }

        public void SetGroupValue(DamageInfo _info, int _max)
        {
            // A null entry only hides the row; its old portrait and values are left as they were.
            parent.SetActive(_info != null);
            if (_info == null)
            {
                return;
            }
            RefIcon.SetSprite(sptPortrait, _info.cardId);
            lblDamage.text = _info.resultValue.ToString();
            // The float cast keeps the fraction, e.g. 600 / 2400f gives 0.25, where integer
            // division would give 0.
            prgDamage.value = _info.resultValue / (float)_max;
        }
    }
}
