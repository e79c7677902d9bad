/*
 * Shows one mail's sender, title, text and attached rewards in a window, and asks the mail manager
 * to claim them. SetData looks the mail up by id, splits its rewards into item and currency lists,
 * and grows or shrinks two pools of reward rows to match, so rows are reused between calls. After
 * each grid repositions, it calls ResizeHeight, which moves the item grid down by 100 units for
 * each currency line beyond the first. The claim button sends a pick-up request, and the matching
 * network reply, handled only while the window is open, closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
using c2a;
using RenreVio;

public class ActivityRewardWindow : BaseWindowWrapper<ActivityRewardWindow>
{
    /// <summary>
    /// Id of the mail currently shown. SetData sets it and the claim request sends it, so SetData
    /// must run before the claim button is pressed.
    /// </summary>
    long sid;

    UIButton getReward;
    UIButton btnClose;
    UIGrid itemGrid;
    UIGrid currencyGrid;
    UILabelEx messageContent;
    UILabelEx title;
    UILabelEx lblSendName;

    /// <summary>
    /// Item grid's local Y as laid out in the prefab, captured once at init. ResizeHeight always
    /// offsets from this value rather than from the current position, so repeated resizes do not
    /// add up.
    /// </summary>
    float startItemGridPosY;
    /// <summary>
    /// Row pools kept across SetData calls. Each entry wraps one child object of the matching grid,
    /// in grid order.
    /// </summary>
    List<ItemGroup> itemGridList = new List<ItemGroup>();
    List<ItemGroup> currencyGridList = new List<ItemGroup>();

    protected override void OnOpen()
    {
        base.OnOpen();
        // The reply handler is registered on open and removed on close, so a pick-up reply that
        // arrives while the window is closed does not close it.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 50, OnPickUpMail, false);
    }

    protected override void OnClose()
    {
        base.OnClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 50, OnPickUpMail);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Hooks the shared return action to close this window. OnPreClose removes it again, so the
        // hook does not outlive the window.
        EventDelegate.Add(Launch.OnClickReturn, this.DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, this.DoClose);
    }

    protected override void OnInitUIControlLogic()
    {
        this.getReward = this.uiPrefab.GetChildControl<UIButton>("Btn_Get");
        this.itemGrid = this.uiPrefab.GetChildControl<UIGrid>("AttachmentExample/ItemGrid");
        this.currencyGrid = this.uiPrefab.GetChildControl<UIGrid>("AttachmentExample/CurrencyGrid");
        this.messageContent = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Information");
        this.title = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        this.btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
        this.lblSendName = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Information/Lbl_Addressor");
        EventDelegate.Set(this.getReward.onClick, this.OnGetReward);
        EventDelegate.Set(this.btnClose.onClick, this.DoClose);
        this.startItemGridPosY = this.itemGrid.transform.localPosition.y;
        this.itemGridList.Clear();
        this.currencyGridList.Clear();
    }

    public void SetData(long _sid)
    {
        this.sid = _sid;
        MailInfo __mailInfo = Singleton<MailMgr>.Instance.mailInfoList[_sid];
        this.lblSendName.text = __mailInfo.senderName;
        this.messageContent.text = __mailInfo.messageContent;
        this.title.text = __mailInfo.title;
        foreach (ItemGroup item in itemGridList)
        {
            item.Clear();
        }
        // The same reward list is filtered twice, once into item rewards and once into currency
        // rewards, and each part fills its own grid.
        List<RewardStruct> __itemRewardStructList = RefReward.GetItemRewardList(__mailInfo.rewardList);
        List<RewardStruct> __currencyRewardStructList = RefReward.GetCurrencyRewardList(__mailInfo.rewardList);
        this.SetCurrencyData(__currencyRewardStructList);
        this.SetItemData(__itemRewardStructList);
    }
    void SetCurrencyData(List<RewardStruct> rewardStructList)
    {
        // A positive difference means rows must be added and a negative one means surplus rows are
        // destroyed. For example, 3 rewards with 5 pooled rows removes indices 4 and 3, leaving
        // rows 0 to 2 to be filled.
        int __differenceInItemGridList = rewardStructList.Count - this.currencyGridList.Count;
        if (__differenceInItemGridList > 0)
        {
            for (int ii = 0; ii < __differenceInItemGridList; ii++)
            {
                GameObject __obj = NGUITools.AddChild(this.currencyGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabCurrency);
                ItemGroup __item = new ItemGroup();
                __item.InitGroup(__obj);
                this.currencyGridList.Add(__item);
            }
        }
        else if (__differenceInItemGridList < 0)
        {
            // Walks backward so that removing from the list does not shift the indices still to be
            // visited.
            for (int ii = this.currencyGridList.Count - 1; ii >= rewardStructList.Count; ii--)
            {
                ItemGroup __item = this.currencyGridList[ii];
                this.currencyGridList.Remove(__item);
                __item.parent.Destroy();
            }
        }
        for (int jj = 0; jj < rewardStructList.Count; jj++)
        {
            RewardStruct __rewardStruct = rewardStructList[jj];
            ItemGroup __itemGroup = this.currencyGridList[jj];
            __itemGroup.SetGroupValue(__rewardStruct, false);
        }

        // Layout is deferred to the grid's next reposition. onReposition then runs ResizeHeight
        // with the final child count.
        this.currencyGrid.repositionNow = true;
        this.currencyGrid.onReposition = ResizeHeight;
    }
    void SetItemData(List<RewardStruct> rewardStructList)
    {
        int __differenceInItemGridList = rewardStructList.Count - this.itemGridList.Count;
        if (__differenceInItemGridList > 0)
        {
            for (int ii = 0; ii < __differenceInItemGridList; ii++)
            {
                GameObject __obj = NGUITools.AddChild(this.itemGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
                ItemGroup __item = new ItemGroup();
                __item.InitGroup(__obj);
                // The tip pivot alternates in groups of five: ii 0, 1 and 2 get Right, 3 and 4 get
                // Left, and the pattern repeats. ii counts only the rows added in this call, not
                // the row's position in the whole grid.
                __item.UseItemTips(ii % 5 <= 2 ? UIWidget.Pivot.Right : UIWidget.Pivot.Left);
                itemGridList.Add(__item);
            }
        }
        else if (__differenceInItemGridList < 0)
        {
            for (int ii = this.itemGridList.Count - 1; ii >= rewardStructList.Count; ii--)
            {
                ItemGroup __item = this.itemGridList[ii];
                this.itemGridList.Remove(__item);
                __item.parent.Destroy();
            }
        }
        for (int jj = 0; jj < rewardStructList.Count; jj++)
        {
            RewardStruct __rewardStruct = rewardStructList[jj];
            ItemGroup __itemGroup = this.itemGridList[jj];
            __itemGroup.SetGroupValue(__rewardStruct, false);
        }

        this.itemGrid.repositionNow = true;
        this.itemGrid.onReposition = ResizeHeight;
    }

    void ResizeHeight()
    {
        // With no currency rows, the item grid moves up 100 units into the space those rows would
        // take.
        if (this.currencyGrid.children.Count == 0)
        {
            this.itemGrid.transform.localPosition = this.itemGrid.transform.localPosition.SetY(this.startItemGridPosY + 100);
        }
        else
        {
            // Integer division gives the number of currency lines beyond the first. For example, 5
            // currency rows with maxPerLine 4 gives (5 - 1) / 4 = 1, so the grid sits 100 units
            // below its start, while 1 to 4 rows leave it at the start.
            this.itemGrid.transform.localPosition = this.itemGrid.transform.localPosition.SetY(this.startItemGridPosY - ((this.currencyGrid.children.Count - 1) / this.currencyGrid.maxPerLine) * 100);
        }
    }

    void OnGetReward()
    {
        Singleton<MailMgr>.Instance.Send_PickUpMail(this.sid);
    }

    void OnPickUpMail(NetworkPacket _packet)
    {
        this.DoClose();
    }
}
