/*
 * Shows a single store at a time, ChallengeStore by default or the type passed to OpenWindow, in a
 * table of reusable ShopItemGroup rows. OpenWindow stores the type in autoRedirect before opening.
 * OnPreOpen moves it into curType, registers handlers and requests only that store's goods and
 * refresh time, and OnOpen then draws through RefreshWnd. Server replies and currency, VIP and
 * guild member messages all redraw from cached manager data, and OnPreClose removes the same
 * handlers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 筹码，竞技， 公会，积分商店 windowName:"ShopStaticWindow"
/// </summary>
public class ShopStaticWindow : BaseWindowWrapper<ShopStaticWindow>
{
    /// <summary>
    /// Row prefab, reloaded and deactivated on each init; ShowGoodsList activates its clones.
    /// </summary>
    private static GameObject ITEM_TEMPLATE = null;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton btnClose;
    /// <summary>
    /// 该商店标题图标
    /// </summary>
    private UISprite sptShopTitle;
    /// <summary>
    /// 刷新按钮
    /// </summary>
    private UIButton btnRefresh;
    /// <summary>
    /// 该商店下次刷新时间
    /// </summary>
    private UILabelEx lblRefreshTimeTip;
    /// <summary>
    /// 该商店货币数量
    /// </summary>
    private UILabelEx lblCoinValue;
    /// <summary>
    /// 该商店货币图标
    /// </summary>
    private UISprite sptCurrencyIcon;
    /// <summary>
    /// 商品显示scroll view
    /// </summary>
    private UIPanel shopPanel;
    /// <summary>
    /// Rows are sorted by name, so the zero-padded names set in ShowGoodsList decide the display
    /// order.
    /// </summary>
    private UITable goodsTable;
    private UIScrollView shopScrollView;

    /// <summary>
    /// ui list对应的商店类型的商品
    /// </summary>
    private List<ShopItemGroup> goodUIList = new List<ShopItemGroup>();
    /// <summary>
    /// 界面已经显示的商店类型
    /// </summary>
    private StoreType curType = StoreType.ChallengeStore;

    /// <summary>
    /// 自动跳转
    /// </summary>
    private StoreType autoRedirect;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        goodUIList.Clear();

        ITEM_TEMPLATE = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_ShopItem");
        ITEM_TEMPLATE.SetActive(false);

        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        sptShopTitle = uiPrefab.GetChildControl<UISprite>("Spt_Title/Spt_Icon");
        btnRefresh = uiPrefab.GetChildControl<UIButton>("Btn_Refrash");
        lblRefreshTimeTip = uiPrefab.GetChildControl<UILabelEx>("Lbl_RefreshTimeTip");
        lblCoinValue = uiPrefab.GetChildControl<UILabelEx>("Lbl_CoinValue");

        lblCoinValue.text = "0";

        sptCurrencyIcon = uiPrefab.GetChildControl<UISprite>("Lbl_CoinValue/Spt_Icon");
        shopPanel = this.uiPrefab.GetChildControl<UIPanel>("UISv_Item/Panel");
        goodsTable = shopPanel.gameObject.GetComponentInChildrenFast<UITable>();
        shopScrollView = shopPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (goodsTable != null)
        {
            goodsTable.sorting = UITable.Sorting.Alphabetic;
            // Each table reposition resets the scroll view.
            goodsTable.onReposition = shopScrollView.ResetPosition;
        }

        subUIPanels.Add(shopPanel);

        // The close button goes through OnReturn, while the global return event registered in
        // OnPreOpen calls DoClose.
        EventDelegate.Set(btnClose.onClick, OnReturn);
        EventDelegate.Set(btnRefresh.onClick, OnRefreshEvent);
    }

    protected override void OnPreOpen()
    {
        
        // Each registration has a matching UnregisterHandler in OnPreClose, and the two lists must
        // stay in step.
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 16, OnStoreGoodsList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 17, OnUpdateStoreGoodsInfo);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 13, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 10, OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange);

        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 82, S0952_UpdateStoreRefreshTime);

        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 21, OnRefreshMember);

        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 24, OnGetMemberList);

        // Resolved before base.OnPreOpen and then reset to None. Example:
        // OpenWindow(StoreType.ArenaStore) yields curType ArenaStore here, and the next plain open
        // gives ChallengeStore.
        curType = (autoRedirect != StoreType.None ? autoRedirect : StoreType.ChallengeStore);
        autoRedirect = StoreType.None;

        // Only the shown store is requested; its reply reaches OnStoreGoodsList.
        Singleton<ShopMarketMgr>.Instance.Send_RequireStoreGoodsList(curType);
        Singleton<ShopMarketMgr>.Instance.Send_QueryStoreRefreshInfo(curType);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);

        // Called last, after curType is chosen and the requests are sent.
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 16, OnStoreGoodsList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 17, OnUpdateStoreGoodsInfo);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 13, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 10, OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 82, S0952_UpdateStoreRefreshTime);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 21, OnRefreshMember);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 24, OnGetMemberList);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);

        // Called last, after all handlers and the return event are removed.
        base.OnPreClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Hides every row and resets the balance text so a later open for another store does not
        // show the old goods or currency.
        foreach (ShopItemGroup group in goodUIList)
        {
            group.parent.SetActive(false);
        }

        lblCoinValue.text = "0";
    }

    public void OpenWindow(StoreType _storeType)
    {
        // Must be set before Open, because OnPreOpen reads it to choose the store.
        autoRedirect = _storeType;
        BaseWindowWrapper<ShopStaticWindow>.Open();
    }

    private void RefreshWnd()
    {
        RefreshShopTitle();
        ShowGoodsList();
        RefreshNextRefreshTimeTip();
    }

    private void ShowGoodsList()
    {
        // The scroll reset happens even when no list is cached yet; in that case the rows keep
        // their current state.
        shopScrollView.ResetPosition();
        List<StoreGoods> goodsList = Singleton<ShopMarketMgr>.Instance.GetStoreGoodsList(curType);
        if (goodsList == null)
            return;

        // Grows the pool on demand: with 4 rows and 6 goods, two rows are cloned; with 6 rows and
        // 4 goods, the last two are hidden.
        for (int i = 0; i < goodsList.Count; i++)
        {
            if (i >= goodUIList.Count)
            {
                ShopItemGroup newGroup = new ShopItemGroup();

                GameObject go = NGUITools.AddChild(goodsTable.gameObject, ITEM_TEMPLATE);
                newGroup.InitGroup(go);
                goodUIList.Add(newGroup);
            }

            goodUIList[i].parent.SetActive(true);
            // Eight-digit names such as "00000012" keep the table's alphabetic sort in index
            // order.
            goodUIList[i].parent.name = i.ToString("D8");
            goodUIList[i].SetItemGroupValue(goodsList[i]);
        }
        for (int i = goodsList.Count; i < goodUIList.Count; i++)
        {
            goodUIList[i].parent.SetActive(false);
        }

        goodsTable.repositionNow = true;
    }


    /// <summary>
    /// ArenaStore shows fame, ChallengeStore dreamCoins and GuildStore the member's leftDonate.
    /// GuildStore sets no title sprite, so the title keeps whatever sprite it last had; any other
    /// store hides the balance and clears both sprites.
    /// </summary>
    private void RefreshShopTitle()
    {
        switch (curType)
        {
            case StoreType.ArenaStore:
                lblCoinValue.SetActive(true);
                lblCoinValue.text = Singleton<PlayerInforMgr>.Instance.playerInfo.fame.ToString();
                RefIcon.SetSprite(sptShopTitle, Singleton<GeneralDefine>.Instance.ArenaShopTitleIcon);
                RefIcon.SetSprite(sptCurrencyIcon, Singleton<GeneralDefine>.Instance.FameIcon);
                break;
            case StoreType.ChallengeStore:
                lblCoinValue.SetActive(true);
                lblCoinValue.text = Singleton<PlayerInforMgr>.Instance.playerInfo.dreamCoins.ToString();
                RefIcon.SetSprite(sptShopTitle, Singleton<GeneralDefine>.Instance.ChallengeShopTitleIcon);
                RefIcon.SetSprite(sptCurrencyIcon, Singleton<GeneralDefine>.Instance.DreamCoin);
                break;
            case StoreType.GuildStore:
                lblCoinValue.SetActive(true);
                lblCoinValue.text = Singleton<GuildMgr>.Instance.memberInfo.leftDonate.ToString();
                RefIcon.SetSprite(sptCurrencyIcon, Singleton<GeneralDefine>.Instance.GuildDonate);
                break;
            default:
                lblCoinValue.SetActive(false);
                RefIcon.SetSprite(sptShopTitle, string.Empty);
                RefIcon.SetSprite(sptCurrencyIcon, string.Empty);
                break;
        }
    }

    /// <summary>
    /// Returns the row whose sid matches, or null.
    /// </summary>
    private ShopItemGroup GetShopItemGroup(int _sid)
    {
        for (int i = 0; i < goodUIList.Count; i++)
        {
            if (goodUIList[i].sid == _sid)
                return goodUIList[i];
        }
        return null;
    }

    private void RefreshNextRefreshTimeTip()
    {
        StoreNextRefreshTime ret = Singleton<ShopMarketMgr>.Instance.GetStoreNextRefreshTime(curType);
        if (ret != null)
        {
            lblRefreshTimeTip.text = GameMessage.GetLang("ShopNextRefrehsTimeTip", ret.refreshTime.ToString("HH:mm"));
        }
        else
        {
            // With no cached time the label keeps its earlier text and only a log line is written.
            Debug.Log("找不到" + curType + "对应的下次刷新时间！");
        }
    }

    private void OnRefreshEvent()
    {
        Singleton<ShopMarketMgr>.Instance.ManualRefreshStore(curType);
    }

    /// <summary>
    /// 收到服务器下发商店的消息
    /// </summary>
    /// <param name="_msg"></param>
    private void OnStoreGoodsList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_StoreGoodsList.data msg = _msg.GetPacketData<c2g.S_StoreGoodsList.data>();
        StoreType storeType = (StoreType)msg.storeType;
        // Replies for store types other than the one shown are ignored.
        if (storeType != curType)
            return;
        RefreshWnd();
    }

    private void OnUpdateStoreGoodsInfo(RenreVio.NetworkPacket _msg)
    {
        // The packet's store type is used only for the goods lookup; the row search matches
        // goodsIdx against each row's sid, and a relayout is requested whenever the goods exist.
        c2g.S_UpdateStoreGoodsInfo.data msg = _msg.GetPacketData<c2g.S_UpdateStoreGoodsInfo.data>();
        StoreType storeType = (StoreType)msg.storeType;
        StoreGoods goods = Singleton<ShopMarketMgr>.Instance.GetSecretStoreGoods(storeType, msg.goodsIdx);
        if (goods == null)
            return;
        ShopItemGroup group = GetShopItemGroup(msg.goodsIdx);
        if (group != null)
        {
            group.SetItemGroupValue(goods);
        }
        goodsTable.repositionNow = true;
    }

    private void OnCurrencyChange(RenreVio.NetworkPacket _packet)
    {
        // Re-reads the balance through RefreshShopTitle, then recolors each row's price.
        RefreshShopTitle();
        foreach (ShopItemGroup group in goodUIList)
        {
            group.RefreshPriceColor();
        }
    }

    private void OnPlayerVipChange(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    private void S0952_UpdateStoreRefreshTime(RenreVio.NetworkPacket _msg)
    {
        RefreshNextRefreshTimeTip();
    }

    private void OnRefreshMember(RenreVio.NetworkPacket _msg)
    {
        // Member messages redraw everything, which re-reads the guild donation balance shown for
        // GuildStore.
        RefreshWnd();
    }

    private void OnGetMemberList(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }
}
