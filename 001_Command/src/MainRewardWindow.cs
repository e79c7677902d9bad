/*
 * Builds one row for each commission by copying a hidden template into the table, and sums the
 * prices into the total. SetData opens the window itself, and OK clears FriendMercenaryMgr's
 * reward list before closing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The commissions earned while away: each friend who hired the player's leader card and what
/// it paid, and the total. Closing marks them as seen.
/// </summary>
public class MainRewardWindow : BaseWindowWrapper<MainRewardWindow>
{
    private UITable rewardTable;
    private GameObject rewardTemp;
    private UILabelEx lblTotal;
    private List<GameObject> rows = new List<GameObject>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rewardTable = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UITable");
        rewardTemp = uiPrefab.GetChildControl<Transform>("UISv_Reward/RewardTemp").gameObject;
        rewardTemp.SetActive(false);
        lblTotal = uiPrefab.GetChildControl<UILabelEx>("Lbl_Total");
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_OK").onClick, OnOK);
    }

    public void SetData(List<core.CommissionInfo.data> _rewards)
    {
        // Rows from an earlier call are destroyed first, so calling SetData again replaces the
        // list instead of adding to it.
        foreach (GameObject row in rows)
        {
            row.Destroy();
        }
        rows.Clear();
        int total = 0;
        for (int i = 0; i < _rewards.Count; i++)
        {
            GameObject row = NGUITools.AddChild(rewardTable.gameObject, rewardTemp);
            // The zero padding keeps name order the same as list order up to 999 rows: row 2 is
            // "002", which comes before "010".
            row.name = i.ToString("D3");
            row.SetActive(true);
            row.GetChildControl<UILabelEx>("Lbl_Name").text = _rewards[i].playerName;
            row.GetChildControl<UILabelEx>("Lbl_Price").text = _rewards[i].price.ToString();
            total += _rewards[i].price;
            rows.Add(row);
        }
        rewardTable.repositionNow = true;
        lblTotal.text = total.ToString();
        DoOpen();
    }

    private void OnOK()
    {
        // Emptying the manager's list marks these rewards as seen.
        Singleton<FriendMercenaryMgr>.Instance.rewardList.Clear();
        DoClose();
    }
}
