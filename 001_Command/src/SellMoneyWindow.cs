/*
 * Shows a confirmation list of the items to be sold, with the gold they yield, and on confirmation
 * sends one use-item request per item. OpenWindow stores the list and opens the window. Each open
 * rebuilds the rows and the total from that list, and closing destroys the rows so the next open
 * starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SellMoneyWindow : BaseWindowWrapper<SellMoneyWindow>
{
    private UIPanel panel;
    private UITable table;
    private UILabel lblGold;
    private UIButton btnSure;
    private UIButton btnCancel;
    List<BagItemGroup> rewardList = new List<BagItemGroup>();

    private List<ItemInfo> itemInfoList;
    private int totalGold;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        panel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        table = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        lblGold = uiPrefab.GetChildControl<UILabel>("Lbl_Money");
        btnSure = uiPrefab.GetChildControl<UIButton>("Btn_Sure");
        btnCancel = uiPrefab.GetChildControl<UIButton>("Btn_Cancel");

        EventDelegate.Set(btnSure.onClick, OnSureClick);
        EventDelegate.Set(btnCancel.onClick, DoClose);

        subUIPanels.Add(panel);

        rewardList.Clear();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Destroying the cloned rows here keeps Refresh from piling new rows on top of old ones
        // each time the window reopens.
        for (int i = 0; i < rewardList.Count; i++)
        {
            rewardList[i].parent.Destroy();
        }
        rewardList.Clear();
    }

    public void OpenWindow(List<ItemInfo> _itemInfoList)
    {
        itemInfoList = _itemInfoList;
        DoOpen();
    }

    private void OnSureClick()
    {
        for (int i = 0, iMax = itemInfoList.Count; i < iMax; i++)
        {
            ItemInfo info = itemInfoList[i];
            if (info == null) continue;
            // Each non-null entry is sent with its full count in a C0805 use-item message. The
            // window closes right after all the messages are sent and does not wait for replies.
            Launch.session.Send(make_C0805_UseItem.Make(info.refItem.ID, info.count));
        }
        DoClose();
    }

    private void Refresh()
    {
        totalGold = 0;
        List<RewardStruct> _items = new List<RewardStruct>();
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            ItemInfo info = itemInfoList[i];
            BagItemGroup bagItemGroup = new BagItemGroup();
            bagItemGroup.InitGroup(NGUITools.AddChild(table.gameObject, CommonControlMgr.Instance.PrefabItem));
            bagItemGroup.SetData(new RewardStruct(PrizeType.Item, info.refItem.ID, info.count), false);
            bagItemGroup.UseItemTips(UIWidget.Pivot.Top);

            rewardList.Add(bagItemGroup);
            _items.Add(bagItemGroup.itemData);
            // The gold added is the item's gold reward times its stack count: an item rewarding 50
            // gold with a count of 3 adds 150.
            totalGold += RefReward.GetTotalItemNum(info.refItem.RewardList, PrizeType.Gold) * info.count;
        }
        table.Reposition();
        lblGold.text = totalGold.ToString();
    }
}
