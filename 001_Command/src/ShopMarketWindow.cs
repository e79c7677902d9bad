/*
 * Drives the shop window with three store tabs (Gold, MagicBox, Secret) and a Recyle tab that only
 * logs. OnInitUIControlLogic binds controls once. OnPreOpen registers network handlers, which
 * OnPreClose removes in the same set, and asks ShopMarketMgr for the goods lists and refresh info
 * of all three stores; OnOpen then picks the starting tab and draws. Nearly every server message
 * ends in RefreshWnd, which reads cached data back from ShopMarketMgr into a growing pool of
 * ShopItemGroup rows under the grid. The active tab lives in togViewType, and autoRedirect carries
 * a requested tab from OpenShopMarket into the next OnOpen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商城界面 windowName:"ShopMarketWindow"
/// </summary>
public class ShopMarketWindow : BaseWindowWrapper<ShopMarketWindow>
{

    /// <summary>
    /// Shared prefab that every row in shopGrid is cloned from; it is reloaded and deactivated on
    /// each init, so RefreshShop activates each clone explicitly.
    /// </summary>
    private static GameObject ITEM_TEMPLATE = null;

    /// <summary>
    /// Item id whose owned count is shown beside the refresh icon on the Secret tab; a count of
    /// zero turns that label red.
    /// </summary>
    private const int REFRESH_STORE_ITEM_ID = 96;

    private UIButton btnRecharge;
    private UIButton btnRefresh;
    private UIButton btnPrivilegeGift;
    private UIButton[] btnMarketTabs = new UIButton[3];

    private UIPanel shopPanel;
    private UIGrid shopGrid;
    private UIScrollView shopScrollView;
    private UILabelEx lblSoulStone;
    private UIButtonEx btnAddSoulStone;
    private UILabelEx lblRefreshTimeTip;

    private UILabelEx lblRefreshRoll;
    private UISprite sptRefreshRoll;
    /// <summary>
    /// Label color captured at init so RefreshRollNum can restore it after the count leaves zero.
    /// </summary>
    private Color origRollColor;

    /// <summary>
    /// Row pool that only grows; rows beyond the current goods count are hidden rather than
    /// destroyed.
    /// </summary>
    private List<ShopItemGroup> goodUIList = new List<ShopItemGroup>();

    /// <summary>
    /// Writing this field directly skips the refresh the property performs, so OnOpen and
    /// SetSelectedTogView write it and then rely on a separate RefreshWnd call.
    /// </summary>
    private MarketTab togViewType = MarketTab.Gold;
    public MarketTab TogViewType
    {
        get { return togViewType; }
        set
        {
            // Redraws only on a real change, so clicking the already selected tab button does
            // nothing.
            if (togViewType != value)
            {
                togViewType = value;
                RefreshWnd();
            }
        }
    }
    /// <summary>
    /// Tab requested by OpenShopMarket for the next open; OnOpen consumes it and sets it to None,
    /// so a later open that skips OpenShopMarket falls back to Gold.
    /// </summary>
    private MarketTab autoRedirect = MarketTab.Gold;

    protected override void OnInitUIControlLogic()
    {

        base.OnInitUIControlLogic();

        goodUIList.Clear();

        ITEM_TEMPLATE = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_ShopItem");
        ITEM_TEMPLATE.SetActive(false);

        btnRecharge = uiPrefab.GetChildControl<UIButton>("Btn_BuyCrystal");
        btnRefresh = uiPrefab.GetChildControl<UIButton>("Content_Shop/Btn_Refresh");
        btnPrivilegeGift = uiPrefab.GetChildControl<UIButton>("Btn_PrivilegeGift");
        // The order here fixes the index mapping SetSelectedTogView relies on: index 0 Gold, 1
        // MagicBox, 2 Secret.
        btnMarketTabs[0] = uiPrefab.GetChildControl<UIButton>("Tge_GoldShop");
        EventDelegate.Set(btnMarketTabs[0].onClick, () =>
        {
            TogViewType = MarketTab.Gold;
        });
        btnMarketTabs[1] = uiPrefab.GetChildControl<UIButton>("Tge_MagicBox");
        EventDelegate.Set(btnMarketTabs[1].onClick, () =>
        {
            TogViewType = MarketTab.MagicBox;
        });
        btnMarketTabs[2] = uiPrefab.GetChildControl<UIButton>("Tge_Shop");
        EventDelegate.Set(btnMarketTabs[2].onClick, () =>
        {
            TogViewType = MarketTab.Secret;
        });

        shopPanel = uiPrefab.GetChildControl<UIPanel>("Content_Shop/UISv_Item/Panel");
        shopGrid = shopPanel.gameObject.GetComponentInChildrenFast<UIGrid>();
        shopScrollView = shopPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (shopGrid != null)
        {
            // Alphabetic sorting works because RefreshShop names each row with its index padded to
            // eight digits.
            shopGrid.sorting = UIGrid.Sorting.Alphabetic;
            shopGrid.animateSmoothly = false;
            // After each grid reposition the scroll view position is reset.
            shopGrid.onReposition = shopScrollView.ResetPosition;
        }

        subUIPanels.Add(shopPanel);

        EventDelegate.Set(btnRecharge.onClick, OnRecharge);
        EventDelegate.Set(btnRefresh.onClick, OnManualRefresh);

        EventDelegate.Set(btnPrivilegeGift.onClick, BaseWindowWrapper<VipWindow>.Open);

        lblSoulStone = uiPrefab.GetChildControl<UILabelEx>("Content_Shop/Lbl_CoinValue");
        lblSoulStone.text = "0";
        btnAddSoulStone = uiPrefab.GetChildControl<UIButtonEx>("Content_Shop/Lbl_CoinValue/Btn_AddSoulStone");
        EventDelegate.Set(btnAddSoulStone.onClick, () => { DefaultOpen.OpenRecyleWindow(); });

        lblRefreshTimeTip = uiPrefab.GetChildControl<UILabelEx>("Content_Shop/Lbl_RefreshTimeTip");

        lblRefreshRoll = uiPrefab.GetChildControl<UILabelEx>("Content_Shop/Lbl_RefreshNum");
        origRollColor = lblRefreshRoll.color;
        sptRefreshRoll = uiPrefab.GetChildControl<UISprite>("Content_Shop/Lbl_RefreshNum/Spt_Icon");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Each handler registered here has a matching UnregisterHandler in OnPreClose; adding one
        // without the other leaves callbacks on this window after it closes.
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 16, OnStoreGoodsList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 17, OnUpdateStoreGoodsInfo);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 13, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 10, OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange);

        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 82, S0952_UpdateStoreRefreshTime);
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 44, S0c2c_RebateStorePanel);

        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, OnUpdateActivityIcon);

        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 2, OnAddItem);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 3, OnDelItem);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Shop);

        btnPrivilegeGift.gameObject.SetActive(Singleton<VersionMgr>.Instance.openVipView);

        // Paired with the Remove in OnPreClose so the global return event reaches OnReturn only
        // while the window is open.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        // All three stores are requested up front, so switching tabs reads already requested data
        // from ShopMarketMgr; each list reply arrives through OnStoreGoodsList.
        Singleton<ShopMarketMgr>.Instance.Send_RequireStoreGoodsList(StoreType.SecretStore);
        Singleton<ShopMarketMgr>.Instance.Send_RequireStoreGoodsList(StoreType.MagicBox);
        Singleton<ShopMarketMgr>.Instance.Send_RequireStoreGoodsList(StoreType.GoldStore);
        Singleton<ShopMarketMgr>.Instance.Send_QueryStoreRefreshInfo(StoreType.SecretStore);
        Singleton<ShopMarketMgr>.Instance.Send_QueryStoreRefreshInfo(StoreType.MagicBox);
        Singleton<ShopMarketMgr>.Instance.Send_QueryStoreRefreshInfo(StoreType.GoldStore);

    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 16, OnStoreGoodsList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 17, OnUpdateStoreGoodsInfo);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 13, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 10, OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 82, S0952_UpdateStoreRefreshTime);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 44, S0c2c_RebateStorePanel);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, OnUpdateActivityIcon);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 2, OnAddItem);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 3, OnDelItem);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);

    }

    protected override void OnOpen()
    {
        base.OnOpen();

        WindowManager winMgr = WindowManager.Instance;
        // Replaces any earlier record for this window with a single entry listing MainWindow and
        // the resource bar.
        winMgr.recordOpenList[windowName] = new Stack<List<BaseWindow>>();
        winMgr.recordOpenList[windowName].Push(new List<BaseWindow>(new BaseWindow[] { BaseWindowWrapper<MainWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance }));

        // Example: OpenShopMarket(StoreType.MagicBox) sets autoRedirect to MagicBox; here it
        // becomes the tab and is reset to None, so the next plain open starts on Gold.
        togViewType = (autoRedirect != MarketTab.None ? autoRedirect : MarketTab.Gold);
        autoRedirect = MarketTab.None;
        // Selects the toggle without going through the property, so RefreshWnd below draws exactly
        // once.
        SetSelectedTogView(togViewType);

        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Passing null clears each row's goods data when the window closes.
        foreach (ShopItemGroup group in goodUIList)
        {
            group.SetItemGroupValue(null);
        }
    }

    public override void OnReturn()
    {
        // Outside the city scene, returning sends a ReturnCity message whose callback opens the
        // main window, instead of the base return.
        if (Singleton<StageMgr>.Instance.GameScene == GameStage.City)
            base.OnReturn();
        else
            Send.SendMsg(SendType.ReturnCity, new Action(DefaultOpen.OpenMainWindow));
    }

    public void OpenShopMarket(MarketTab _tab)
    {
        // Must be set before opening, because OnOpen reads it to choose the tab.
        autoRedirect = _tab;
        WindowManager.Instance.OpenAndRecordAllOpen<ShopMarketWindow>(new BaseWindow[] { BaseWindowWrapper<ShopMarketWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance });
    }

    public void OpenShopMarket(StoreType _storeType)
    {
        MarketTab tab = StoreTypeTo(_storeType);
        OpenShopMarket(tab);
    }

    /// <summary>
    /// Every row is cleared before the current tab is filled; if that store's list is not cached
    /// yet, RefreshShop returns early and the rows stay empty rather than showing the previous
    /// tab's goods.
    /// </summary>
    private void RefreshWnd()
    {
        shopScrollView.ResetPosition();
        foreach (ShopItemGroup group in goodUIList)
        {
            group.SetItemGroupValue(null);
        }
        switch (togViewType)
        {
            case MarketTab.Gold:
            case MarketTab.MagicBox:
            case MarketTab.Secret:
                RefreshShop(MarketTabToStoreType(togViewType));
                break;
            // The Recyle tab only logs, and MarketTabToStoreType maps it to SecretStore for the
            // refresh time tip.
            case MarketTab.Recyle:
                RefreshRecyle();
                break;
        }
        RefreshSoulStone();
        RefreshNextRefreshTimeTip();
        RefreshManualRefreshBtn();
        RefreshRollNum();
    }

    private void RefreshManualRefreshBtn()
    {
        // Manual refresh is offered only on the Secret and Gold tabs.
        btnRefresh.gameObject.SetActive(togViewType == MarketTab.Secret || togViewType == MarketTab.Gold);
    }

    private void RefreshNextRefreshTimeTip()
    {
        StoreType storeType = MarketTabToStoreType(togViewType);
        StoreNextRefreshTime ret = Singleton<ShopMarketMgr>.Instance.GetStoreNextRefreshTime(storeType);
        if (ret != null)
        {
            // Shows the next refresh as hours and minutes, e.g. 21:05; with no cached time the
            // label keeps its previous text.
            lblRefreshTimeTip.text = GameMessage.GetLang("ShopNextRefrehsTimeTip", ret.refreshTime.ToString("HH:mm"));
        }
    }

    private void RefreshSoulStone()
    {
        lblSoulStone.text = Singleton<PlayerInforMgr>.Instance.playerInfo.soulStone.ToString();
        // The balance is visible only on the Secret tab, though its text is updated on every tab.
        lblSoulStone.SetActive(togViewType == MarketTab.Secret);
    }

    private void RefreshRollNum()
    {
        lblRefreshRoll.SetActive(togViewType == MarketTab.Secret);
        int itemCount = Singleton<ItemMgr>.Instance.GetItemCount(REFRESH_STORE_ITEM_ID);
        lblRefreshRoll.text = itemCount.ToString();
        lblRefreshRoll.color = itemCount == 0 ?
            Color.red :
            origRollColor;
        RefIcon.SetSprite(
            sptRefreshRoll,
            ItemMgr.GetItemIconID(PrizeType.Item, REFRESH_STORE_ITEM_ID));
    }

    /// <summary>
    /// Grows the pool on demand: with 5 rows and 8 goods, three rows are cloned from ITEM_TEMPLATE;
    /// with 8 rows and 5 goods, rows 5 to 7 are hidden. A null list leaves the grid untouched.
    /// </summary>
    private void RefreshShop(StoreType _storeType)
    {
        List<StoreGoods> goodsList = Singleton<ShopMarketMgr>.Instance.GetStoreGoodsList(_storeType);
        if (goodsList == null)
            return;

        for (int i = 0; i < goodsList.Count; i++)
        {
            if (i >= goodUIList.Count)
            {
                ShopItemGroup newGroup = new ShopItemGroup();
                GameObject go = NGUITools.AddChild(shopGrid.gameObject, ITEM_TEMPLATE);
                newGroup.InitGroup(go);
                goodUIList.Add(newGroup);
            }

            goodUIList[i].parent.SetActive(true);
            goodUIList[i].SetItemGroupValue(goodsList[i]);
            // Zero padding keeps alphabetic order equal to index order: 9 becomes "00000009" and
            // 10 "00000010", whereas plain "10" would sort before "9".
            goodUIList[i].parent.name = i.ToString("D8");
        }
        for (int i = goodsList.Count; i < goodUIList.Count; i++)
        {
            goodUIList[i].parent.SetActive(false);
        }

        // Requests a new layout, which also triggers the scroll reset wired up in init.
        shopGrid.repositionNow = true;
    }

    private void RefreshRecyle()
    {
        Debug.Log("刷新黑市回收");
    }

    /// <summary>
    /// Matches on each row's sid; OnUpdateStoreGoodsInfo passes the packet's goodsIdx here. Returns
    /// null when no row matches.
    /// </summary>
    private ShopItemGroup GetUIGoodsGroup(int _id)
    {
        for (int i = 0; i < goodUIList.Count; i++)
        {
            if (goodUIList[i].sid == _id)
                return goodUIList[i];
        }
        return null;
    }


    /// <summary>
    /// Any tab other than the three stores, including Recyle and None, falls back to SecretStore.
    /// </summary>
    private StoreType MarketTabToStoreType(MarketTab _type)
    {
        switch (_type)
        {
            case MarketTab.Secret:
                return StoreType.SecretStore;
            case MarketTab.MagicBox:
                return StoreType.MagicBox;
            case MarketTab.Gold:
                return StoreType.GoldStore;
        }
        return StoreType.SecretStore;
    }

    /// <summary>
    /// Inverse mapping; any other store type falls back to the Secret tab.
    /// </summary>
    public static MarketTab StoreTypeTo(StoreType _storeType)
    {
        switch (_storeType)
        {
            case StoreType.SecretStore:
                return MarketTab.Secret;
            case StoreType.MagicBox:
                return MarketTab.MagicBox;
            case StoreType.GoldStore:
                return MarketTab.Gold;

        }
        return MarketTab.Secret;
    }

    /// <summary>
    /// The button index is the tab's numeric value minus one, so the button at index n must belong
    /// to the tab whose value is n + 1. None is ignored.
    /// </summary>
    public void SetSelectedTogView(MarketTab _tab)
    {
        if (_tab == MarketTab.None)
            return;
        togViewType = _tab;
        UIToggle toggle = btnMarketTabs[(int)_tab - 1].GetComponent<UIToggle>();
        toggle.value = true;
    }

    private void OnRecharge()
    {
        // A true isFirstBuyCrystal opens the recharge window; otherwise the first-buy window
        // opens, with its entry point set to the shop before the open call.
        if (Singleton<ShopBuyCrystalMgr>.Instance.isFirstBuyCrystal)
        {
            DefaultOpen.OpenRechargeWindow();
        }
        else
        {
            BaseWindowWrapper<FirstBuyWindow>.instance.enterPoint = EnterPoint.FromShop;
            DefaultOpen.OpenFirstBuyWindow();
        }
    }

    private void OnManualRefresh()
    {
        StoreType storeType = MarketTabToStoreType(togViewType);
        Singleton<ShopMarketMgr>.Instance.ManualRefreshStore(storeType);
    }

    /// <summary>
    /// A goods list reply for any store redraws the current tab.
    /// </summary>
    private void OnStoreGoodsList(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    /// <summary>
    /// Updates one row in place; nothing changes when the goods are missing, and when only the row
    /// is missing a relayout is still requested.
    /// </summary>
    private void OnUpdateStoreGoodsInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpdateStoreGoodsInfo.data msg = _msg.GetPacketData<c2g.S_UpdateStoreGoodsInfo.data>();
        StoreType storeType = (StoreType)msg.storeType;
        StoreGoods goods = Singleton<ShopMarketMgr>.Instance.GetSecretStoreGoods(storeType, msg.goodsIdx);
        if (goods == null)
            return;
        ShopItemGroup group = GetUIGoodsGroup(msg.goodsIdx);
        if (group != null)
        {
            group.SetItemGroupValue(goods);
        }
        shopGrid.repositionNow = true;
    }

    /// <summary>
    /// Only price colors and the balance text change; visibility and the rest of the window are
    /// left alone.
    /// </summary>
    private void OnCurrencyChange(RenreVio.NetworkPacket _packet)
    {
        foreach (ShopItemGroup group in goodUIList)
        {
            group.RefreshPriceColor();
        }
        lblSoulStone.text = Singleton<PlayerInforMgr>.Instance.playerInfo.soulStone.ToString();
    }

    private void OnPlayerVipChange(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    private void S0952_UpdateStoreRefreshTime(RenreVio.NetworkPacket _msg)
    {
        RefreshNextRefreshTimeTip();
    }

    private void S0c2c_RebateStorePanel(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    /// <summary>
    /// Only activities of type RebateStore cause a redraw; activity ids without a reference entry
    /// are ignored.
    /// </summary>
    private void OnUpdateActivityIcon(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpdateActivityIcon.data msg = _msg.GetPacketData<c2g.S_UpdateActivityIcon.data>();
        RefActivity refActivity = RefActivity.GetRef(msg.activity);
        if (refActivity == null)
            return;
        switch (refActivity.Type)
        {
            case ActivityType.RebateStore:
                RefreshWnd();
                break;
        }
    }

    /// <summary>
    /// Item changes can alter the refresh item count, so only the roll label is redrawn.
    /// </summary>
    private void OnAddItem(RenreVio.NetworkPacket _msg)
    {
        RefreshRollNum();
    }

    private void OnDelItem(RenreVio.NetworkPacket _msg)
    {
        RefreshRollNum();
    }
}
