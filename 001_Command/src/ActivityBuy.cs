/*
 * Shows the agate activity's purchase panel: countdown, current award price and a buy button paid
 * in crystal. Opening registers handlers for protocols 12/247 and 12/248 and a per-frame countdown
 * update, and closing removes the same three. Both server replies only re-run Refresh, which finds
 * the price of the award selected in ActivityMgr and caches it in nowPrice. The buy button reads
 * that cached price, so Refresh must run before a purchase can use the right amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityBuy : ActivitySubWindow
{
    private UILabelEx lblTime;
    private UILabelEx lblCost;
    private UILabelEx lblActivityEnd;
    private UIButton btnOneMoreTime;
    private UISprite sprCanNotBuy;

    /// <summary>
    /// Price of the award entry whose aid matches agatePanel.awardAid, set by Refresh and read by
    /// OnSureBuy; it keeps its previous value when no entry matches.
    /// </summary>
    private int nowPrice;

    protected override void OnInitUIControlLogic()
    {
        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        lblCost = uiPrefab.GetChildControl<UILabelEx>("Btn_Buy/Lbl_Cost");
        lblActivityEnd = uiPrefab.GetChildControl<UILabelEx>("Btn_Buy/Lbl_one");
        btnOneMoreTime = uiPrefab.GetChildControl<UIButton>("Btn_Buy");
        sprCanNotBuy = uiPrefab.GetChildControl<UISprite>("Spt_Finish");

        EventDelegate.Set(btnOneMoreTime.onClick, OnSureBuy);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Each registration is paired with an UnregisterHandler using the same method in
        // OnPreClose, so replies stop reaching this window once it closes.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 247, S0cf7_AgateActivityPanel);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 248, S0cf8_AgateActivityBuy);
        // Runs RefreshTime every frame while the window is open, so the countdown text stays
        // current.
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 247, S0cf7_AgateActivityPanel);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 248, S0cf8_AgateActivityBuy);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void Refresh()
    {
        List<core.AgateActivityAward.data> list = PluginSingleton<ActivityMgr>.Instance.agateAwardList;

        bool haveAid = false;
        // The loop stops at the first entry whose aid matches, leaving haveAid false. Each
        // non-matching entry sets it true, so it ends true only when the list is non-empty and no
        // entry matches. An empty list leaves it false.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].aid == PluginSingleton<ActivityMgr>.Instance.agatePanel.awardAid)
            {
                nowPrice = list[i].price;
                haveAid = false;
                break;
            }
            else
            {
                haveAid = true;
            }
        }         

        // Shows the finished sprite in exactly the case where the loop set haveAid true.
        sprCanNotBuy.gameObject.SetActive(haveAid);

        lblCost.text = nowPrice.ToString();
        // Red when the player cannot afford the price, for example 80 crystal against a price of
        // 100; white at 100 or more.
        lblCost.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= nowPrice ? Color.white : Color.red;
    }

    private void RefreshTime()
    {
        lblTime.text = TimeUtil.GetActivityTime(PluginSingleton<ActivityMgr>.Instance.agatePanel.endTime);
    }

    private void OnSureBuy()
    {
        // The request is sent only when the crystal check passes. The panel is redrawn when the
        // 12/248 reply arrives, not here.
        if (ItemMgr.CheckItemCount(PrizeType.Crystal, nowPrice))
        { 
            PluginSingleton<ActivityMgr>.Instance.Send_C0cf8_AgateActivityBuy(PluginSingleton<ActivityMgr>.Instance.agatePanel.awardAid);
        }
    }

    #region 协议部分

    private void S0cf7_AgateActivityPanel(RenreVio.NetworkPacket _msg)
    {
        Refresh();
    }

    private void S0cf8_AgateActivityBuy(RenreVio.NetworkPacket _msg)
    {
        Refresh();
    }

    #endregion
}
