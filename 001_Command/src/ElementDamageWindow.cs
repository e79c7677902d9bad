/*
 * Shows the damage tallies the dungeon manager kept for each attacker in the last fight. OnPreOpen
 * sorts them, finds the top and the total, and fills a fixed set of rows; the return key is hooked
 * to close the window only while it is open.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damage dealt by each card of the player's team in the fight just played (the dungeon's
/// tallies), highest first, each bar scaled to the top damage.
/// </summary>
public class ElementDamageWindow : BaseWindowWrapper<ElementDamageWindow>
{
    /// <summary>
    /// Only the first seven entries of the sorted list get a row, but the total counts every entry.
    /// </summary>
    const int MaxRow = 7;

    private ArenaDamageStatisticsWindow.DamageRow[] rows = new ArenaDamageStatisticsWindow.DamageRow[MaxRow];
    private UILabelEx lblTotal;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < MaxRow; i++)
        {
            rows[i] = new ArenaDamageStatisticsWindow.DamageRow();
            rows[i].InitGroup(uiPrefab.GetChildControl<Transform>("Row" + (i + 1)).gameObject);
        }
        lblTotal = uiPrefab.GetChildControl<UILabelEx>("Lbl_Total");
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Close").onClick, DoClose);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Removed again in OnPreClose, so the return key does not keep closing this window after
        // it is gone.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        List<DamageInfo> list = new List<DamageInfo>(Singleton<DungeonMgr>.Instance.attackerDamageList.Values);
        list.Sort((a, b) => b.resultValue.CompareTo(a.resultValue));
        // max starts at 1, so an empty list or all-zero damage still gives the rows a positive
        // scale.
        int max = 1;
        // The sum is a long, since adding many int tallies could pass the int range.
        long total = 0;
        foreach (DamageInfo info in list)
        {
            max = Mathf.Max(max, info.resultValue);
            total += info.resultValue;
        }
        for (int i = 0; i < MaxRow; i++)
        {
            // Rows past the end of the list get null, which is how unused rows are cleared.
            rows[i].SetGroupValue(i < list.Count ? list[i] : null, max);
        }
        lblTotal.text = total.ToString();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }
}
