/*
 * Lists the rewards for one reward id in a window. OpenWindowWithRwdId stores the id, opens the
 * window, hides everything from the last showing, then rebuilds. Gold rewards go to a single
 * currency widget. All other rewards fill ItemGroup rows that are pooled in a dictionary and
 * reused by position across openings.
 */
using System.Collections.Generic;
using UnityEngine;

public class VipPrivilegeGift : BaseWindowWrapper<VipPrivilegeGift>
{
    UIPanel itemPanel;
    UITable itemTable;
    GameObject goldGO;
    UILabel goldNumLabel;

    int rwdId;
    Dictionary<int, ItemGroup> rewards = new Dictionary<int, ItemGroup>();

    protected override void OnInitUIControlLogic()
    {
        itemPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Gift/Panel");
        itemTable = uiPrefab.GetChildControl<UITable>("UISv_Gift/Panel/UIGrid");
        goldGO = uiPrefab.GetChildControl<Transform>("UISv_Gift/Panel/Prefab_Currency").gameObject;
        goldNumLabel = goldGO.GetChildControl<UILabel>("Lbl_Num");
        subUIPanels.Add(itemPanel);
    }

    public void OpenWindowWithRwdId(int _rwdId)
    {
        rwdId = _rwdId;
        Open();
        ClearUI();
        RefreshUI();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    /// <summary>
    /// Hides the gold widget and every pooled row first, so rows left over from a longer earlier
    /// list stay hidden.
    /// </summary>
    private void ClearUI()
    {
        NGUITools.SetActive(goldGO, false);
        foreach (var kv in rewards)
        {
            kv.Value.Show(false);
        }
    }

    private void RefreshUI()
    {
        var list = RefReward.GetRewardList(rwdId);
        
        if (list == null)
        {
            return;
        }
        // The counter advances for every reward, gold included, so a gold entry still uses up a
        // position in the row lookup.
        int i = 0;
        foreach (var reward in list)
        {
            if (reward.ItemType == PrizeType.Gold)
            {
                NGUITools.SetActive(goldGO, true);
                // If several gold entries appear, the last one's count is the one shown.
                goldNumLabel.text = string.Empty + reward.count;
            }
            else
            {
                ItemGroup group = null;
                
                if (!rewards.TryGetValue(i, out group))
                {
                    GameObject reawrdPrefab = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Reward");
                    GameObject itemGO = NGUITools.AddChild(itemTable.gameObject, reawrdPrefab);
                    itemGO.name = string.Empty + rewards.Count;

                    group = new ItemGroup();
                    group.InitGroup(itemGO);
                    rewards.Add(rewards.Count, group);
                }
                group.SetGroupValue(reward, true);
                group.Show(true);
                group.UseItemTips(UIWidget.Pivot.Left);
            }
            ++i;
        }
        // Asks NGUI's table to lay out its rows again on its next update, after rows were added or
        // shown.
        itemTable.repositionNow = true;
    }
}
