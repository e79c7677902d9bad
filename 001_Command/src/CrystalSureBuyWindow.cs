/*
 * Shows a purchase confirmation for one recharge offer and hands the confirmed purchase to the
 * crystal shop window. OpenWnd stores the offer and opens the window, then OnOpen calls
 * RefreshWnd, which first clears every field and then fills the name, owned count, icon, price,
 * and either a chest reward list or a plain description. The confirm button calls OnSureBuy, which
 * passes the stored offer to ShopBuyCrystalWindow and closes this window. The offer therefore has
 * to be set through OpenWnd before the window opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrystalSureBuyWindow : BaseWindowWrapper<CrystalSureBuyWindow>
{
    private UIButton btnSure;
    private UILabelEx name;
    private UILabelEx alreadyHas;
    private BagItemGroup itemGroup;
    private UILabelEx[] lblBouns = new UILabelEx[4];
    private UILabelEx[] lblPropName = new UILabelEx[4];
    private UILabelEx desc;

    private GameObject chestInfo;
    private UILabelEx chestDesc;
    private WrapItemListViewer itemList = new WrapItemListViewer();

    private UISprite costType;
    private UILabelEx cost;

    private UIGrid equipDescGrid;

    private RechargeInfo goods;

    /// <summary>
    /// Looks up each control by its child path under the prefab and binds the confirm button to
    /// OnSureBuy. The chest list's scroll panel is added to subUIPanels together with the window's
    /// own panel.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnSure = uiPrefab.GetChildControl<UIButton>("Btn_Sure");
        name = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
        alreadyHas = uiPrefab.GetChildControl<UILabelEx>("Lbl_Own");
        desc = uiPrefab.GetChildControl<UILabelEx>("Lbl_Introduce");

        chestInfo = uiPrefab.GetChildControl<Transform>("Container_ChestDesc").gameObject;
        chestDesc = uiPrefab.GetChildControl<UILabelEx>("Container_ChestDesc/Lbl_Introduce");
        itemList.Init(uiPrefab.GetChildControl<UIPanel>("Container_ChestDesc/Panel"));

        costType = uiPrefab.GetChildControl<UISprite>("Spt_CostIcon");
        cost = uiPrefab.GetChildControl<UILabelEx>("Spt_CostIcon/Lbl_CostNum");

        equipDescGrid = uiPrefab.GetChildControl<UIGrid>("GoodsNatureAdd");
        lblBouns[0] = uiPrefab.GetChildControl<UILabelEx>("GoodsNatureAdd/Lbl_AddTwo");
        lblBouns[1] = uiPrefab.GetChildControl<UILabelEx>("GoodsNatureAdd/Lbl_AddOne");
        lblPropName[0] = uiPrefab.GetChildControl<UILabelEx>("GoodsNatureAdd/Lbl_AddTwo/Lbl_Name");
        lblPropName[1] = uiPrefab.GetChildControl<UILabelEx>("GoodsNatureAdd/Lbl_AddOne/Lbl_Name");

        itemGroup = new BagItemGroup();
        itemGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Prefab_Item").gameObject);

        EventDelegate.Set(btnSure.onClick, OnSureBuy);

        subUIPanels.Add(itemList.itemPanel);
    }

    /// <summary>
    /// The offer is stored before Open because OnOpen runs RefreshWnd, and RefreshWnd reads this
    /// field.
    /// </summary>
    public void OpenWnd(RechargeInfo _goods)
    {
        goods = _goods;

        BaseWindowWrapper<CrystalSureBuyWindow>.Open();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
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

    }

    #region Refresh

    /// <summary>
    /// Starts from a cleared window, so returning early on a missing offer or an unknown
    /// popupGiftID leaves the window blank rather than showing data from an earlier offer.
    /// </summary>
    private void RefreshWnd()
    {
        ClearWnd();

        if (goods == null)
        {
            return;
        }

        RefUniformItem uniItem = RefUniformItem.GetRef(goods.popupGiftID);
        if (uniItem == null)
        {
            return;
        }

        // Stays null unless the gift is an Item whose RewardList has entries. Only the first
        // reward ID is expanded, and that is what the window treats as chest contents.
        List<RewardStruct> rwdList = null;
        if (uniItem.ItemType == PrizeType.Item)
        {
            RefItem itemInfo = RefItem.GetRefItem(uniItem.ItemID);
            if (itemInfo.RewardList.Count > 0)
            {
                rwdList = RefReward.GetRewardList(itemInfo.RewardList[0]);
            }
        }

        // The count of 1 is used only to build the name and icon.
        RewardStruct rwdInfo = new RewardStruct(uniItem, 1);
        name.text = rwdInfo.itemName;

        int hasCount = ItemMgr.GetItemCount(uniItem.ItemType, uniItem.ItemID);
        // A count of zero or less is wrapped in red colour markup: 0 becomes "[FF0000]0[-]", while
        // 3 stays "3".
        string countString = hasCount > 0 ? hasCount.ToString() : string.Format("[FF0000]{0}[-]", hasCount);
        alreadyHas.text = string.Format(GameMessage.GetLang("HadOwnNumbers"), countString);

        //Icon
        itemGroup.SetGroupValue(rwdInfo, false);
        // Hides the stack number on the icon, because the owned count is already shown in its own
        // label.
        itemGroup.itemNumber.gameObject.SetActive(false);

        // Chest contents and the description text share the same area, so only one of the two is
        // active at a time.
        if (rwdList != null && rwdList.Count > 0)
        {
            chestInfo.SetActive(true);
            desc.gameObject.SetActive(false);

            itemList.RefreshListView(rwdList);
            // Runs after RefreshListView so that every card the list has just built gets the
            // top-anchored tip.
            for (int i = 0; i < itemList.wrapCardList.Count; i++)
            {
                itemList.wrapCardList[i].UseItemTips(UIWidget.Pivot.Top);//寻找容器会慢，设置一次即可
            }
        }
        else
        {
            chestInfo.SetActive(false);
            desc.gameObject.SetActive(true);
        }

        // The price goes through a localized format pattern, not straight into the label.
        cost.text = string.Format(GameMessage.GetLang("RechargeMoney"), goods.price);
        
    }

    /// <summary>
    /// Resets every text field, the cost icon, and the first two bonus labels, so that each refresh
    /// starts from an empty state.
    /// </summary>
    private void ClearWnd()
    {
        name.text = string.Empty;
        alreadyHas.text = string.Empty;
        desc.text = string.Empty;
        cost.text = string.Empty;
        chestDesc.text = string.Empty;

        RefIcon.SetSprite(costType, string.Empty);
        lblBouns[0].SetActive(false);
        lblBouns[1].SetActive(false);
    }

    #endregion

    /// <summary>
    /// Needs the ShopBuyCrystalWindow instance to exist. The localized title is formatted with the
    /// offer amount before it is passed on.
    /// </summary>
    private void OnSureBuy()
    {
        BaseWindowWrapper<ShopBuyCrystalWindow>.instance.ProcessBuyCrystal(goods, goods.price, GameMessage.GetLang(goods.title, goods.amount));
        DoClose();
    }

}
