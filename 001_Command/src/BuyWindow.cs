/*
 * A quantity-and-confirm dialog for one store item. OpenWnd stores the goods and opens the window,
 * and RefreshWnd fills in the name, owned count, description, prices and icons. The slider, minus
 * and plus buttons all go through SldSelectOne, which clamps the quantity, moves the slider and
 * recomputes the total. The buy button checks the equipment limit and the currency, then sends the
 * purchase and closes. Currency-change packets only recolor the total price.
 */
using System;

using UnityEngine;

public class BuyWindow : BaseWindowWrapper<BuyWindow>
{
    #region 变量

    UIButton btnClose = null;

    UIButton btnBuy = null;

    BagItemGroup itemGroup = null; //物品

    UILabelEx lblPrice = null; //单价

    UISprite sptMoneyType = null; //币种

    UILabelEx lblItemName = null;

    UILabelEx lblAlreadyHas = null;

    UILabelEx lblDesc = null; //描述

    UILabelEx lblTotalPrice = null;

    UISprite sptMoneyType_Total = null; //币种

    UISliderEx sldNum = null; //选择数量

    UIButton btnReduce = null;

    UIButton btnAdd = null;

    UILabelEx lblCurNum = null;
    UILabelEx lblMinNum = null;
    UILabelEx lblMaxNum = null;

    /// <summary>
    /// Set by OpenWnd before Open; RefreshWnd does nothing while this is null.
    /// </summary>
    StoreGoods goods = null;//要购买的商品

    /// <summary>
    /// curTotalNum is the largest quantity allowed (the goods item count); curNum is the quantity
    /// OnBuyGoods sends, last set by SldSelectOne.
    /// </summary>
    int curTotalNum = 0;
    int curNum = 0;

    #endregion

    #region 方法

    #region 初始方法

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(btnClose.onClick, new EventDelegate.Callback(Close));

        btnBuy = this.uiPrefab.GetChildControl<UIButton>("Btn_Sell");
        EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.OnBuyGoods));

        itemGroup = new BagItemGroup();
        itemGroup.InitGroup(this.uiPrefab.GetChildControl<Transform>("Prefab_Item").gameObject);

        lblPrice = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Price"); //单价
        sptMoneyType = this.uiPrefab.GetChildControl<UISprite>("Lbl_Price/Spt_Icon"); //币种
        lblItemName = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
        lblAlreadyHas = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Num");
        lblDesc = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_ItemExplain");

        lblTotalPrice = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_GoldGet");
        sptMoneyType_Total = this.uiPrefab.GetChildControl<UISprite>("Lbl_GoldGet/Spt_Icon");

        sldNum = this.uiPrefab.GetChildControl<UISliderEx>("Slider_Num");
        lblMinNum = this.uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Min");
        lblMaxNum = this.uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Max");
        lblCurNum = this.uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Thumb/Lbl_Num");
        btnReduce = this.uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_Less");
        btnAdd = this.uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_More");
    }

    #endregion

    #region 重载方法

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // All four packets go to the same recolor handler, and each is unregistered again in
        // OnPreClose.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnCurrencyChange, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 13, OnCurrencyChange, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 10, OnCurrencyChange, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnCurrencyChange, false);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 13, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 10, OnCurrencyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnCurrencyChange);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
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

    public void OpenWnd(StoreGoods _goods)
    {
        goods = _goods;

        Open();
    }

    #endregion

    #region 自定义方法

    void RefreshWnd()
    {
        if (goods == null)
        {
            return;
        }

        lblItemName.text = goods.item.itemName;

        int itemHad = ItemMgr.GetItemCount(goods.item.ItemType, goods.item.ItemID);//已拥有数量
        // An owned count of zero is shown in red.
        string itemNumLeft = itemHad > 0 ? itemHad.ToString() : string.Format("[FF0000]{0}[-]", itemHad);
        lblAlreadyHas.text = string.Format(GameMessage.GetLang("HadOwnNumbers"), itemNumLeft);

        lblDesc.text = goods.GetDesc();

        lblPrice.text = goods.DiscountPrice.ToString();
        RefIcon.SetSprite(sptMoneyType, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(goods.moneyType));

        RefIcon.SetSprite(sptMoneyType_Total, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(goods.moneyType));

        itemGroup.SetGroupValue(goods.item, false);
        //隐藏物品数量显示
        itemGroup.itemNumber.gameObject.SetActive(false);
        //滑动条选择数量
        curTotalNum = goods.item.count;
        // The quantity starts at the full count, not at 1.
        SldSelectOne(curTotalNum);
        
        //当滑动条数据改变时触发
        EventDelegate.Set(sldNum.onChange, OnSldChange);

        //点击减号按钮时
        EventDelegate.Set(btnReduce.onClick, OnReduce);

        //点击加号按钮时
        EventDelegate.Set(btnAdd.onClick, OnAdd);
    }

    void SldSelectOne(int value = 1)
    {
        // With nothing to buy, every control is disabled and shows 0; the total-price label is
        // left as it was.
        if (curTotalNum == 0)
        {
            sldNum.value = 0;

            lblMinNum.text = "0";
            lblCurNum.text = "0";
            lblMaxNum.text = "0";
            sldNum.enabled = false;
            btnAdd.enabled = false;
            btnReduce.enabled = false;
        }
        else
        {
            // Slider 0..1 maps to quantities 1..curTotalNum. Example: with curTotalNum 5, quantity
            // 3 puts the slider at (3-1)/4 = 0.5. A single item has max 0, so the slider is pinned
            // at 1.
            int max = curTotalNum - 1;
            // Clamps to [1, curTotalNum]: plus at 5 of 5 stays at 5, and minus at 1 stays at 1.
            value = Mathf.Min(value, curTotalNum);
            value = Mathf.Max(1, value);

            sldNum.value = max > 0 ? (float)(value - 1) / max : 1f;

            curNum = value;

            lblCurNum.text = value.ToString();
            lblMinNum.text = "1";
            lblMaxNum.text = curTotalNum.ToString();
            sldNum.enabled = true;
            // Each button is enabled only when it can still change the quantity.
            btnAdd.enabled = value < curTotalNum;
            btnReduce.enabled = value > 1;

            // Example: a discount price of 30 and quantity 3 put "90" in the label, which
            // RefreshPriceColor then parses back.
            lblTotalPrice.text = (goods.DiscountPrice * value).ToString();
            RefreshPriceColor();
        }

      
    }

    /// <summary>
    /// 取消显示选中信息
    /// </summary>
    void Clear()
    {
        lblPrice.text = string.Empty;
        RefIcon.SetSprite(sptMoneyType, string.Empty);
        lblItemName.text = string.Empty;
        lblAlreadyHas.text = string.Empty;
        lblDesc.text = string.Empty;
        lblTotalPrice.text = string.Empty;
        RefIcon.SetSprite(sptMoneyType_Total, string.Empty);
        // Passing 0 zeroes the slider only when curTotalNum is 0; otherwise the clamp picks 1 and
        // the total is rewritten.
        SldSelectOne(0);
    }

    /// <summary>
    /// 刷新价格颜色,如果余额不足价格显示红色
    /// </summary>
    public void RefreshPriceColor()
    {
        // Reads the total from the label text. Red for not enough currency takes precedence over
        // yellow for a discount.
        if (string.IsNullOrEmpty(lblTotalPrice.text))
        {
            return;
        }

        int totalPrice = 0;
        try
        {
            totalPrice = int.Parse(lblTotalPrice.text);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
            return;
        }
        bool haveEnough = ItemMgr.CheckItemCount(goods.moneyType, totalPrice, 0, false);
        if (!haveEnough)
        {
            lblTotalPrice.color = Color.red;
        }
        else if (goods.DiscountPrice < goods.origPrice)
        {
            lblTotalPrice.color = Color.yellow;
        }
        else
        {
            lblTotalPrice.color = Color.white;
        }
    }

    #region 事件
    
    /// <summary>
    /// 购买
    /// </summary>
    void OnBuyGoods()
    {
        // When the equipment-limit check returns true, the purchase is abandoned before any
        // currency check.
        if (goods.item.ItemType == PrizeType.Equip)
        {
            if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
            {
                return;
            }            
        }
        
        //判断金币数量
        int totalPrice = goods.DiscountPrice * curNum;
        // The request is sent with curNum, and the window closes at once without waiting for the
        // server's reply.
        if (ItemMgr.CheckItemCount(goods.moneyType, totalPrice, 0, true))
        {
            Singleton<ShopMarketMgr>.Instance.Send_BuySecretStoreGoods(goods.storeType, goods.goodsIdx, curNum);
            DoClose();
        }
        
    }

    void OnSldChange()
    {
        // The inverse of the mapping in SldSelectOne: with curTotalNum 5, a slider at 0.6 gives
        // (int)(2.4)+1 = 3, so truncation snaps to the lower step.
        int value = (int)(sldNum.value * (curTotalNum - 1)) + 1;
        value = Mathf.Max(1, value);
        value = curTotalNum == 0 ? 0 : value;

        lblCurNum.text = value.ToString();

        SldSelectOne(value);
    }

    void OnReduce()
    {
        // Reads the current quantity from the label, which SldSelectOne always sets to an integer;
        // SldSelectOne also clamps any step past the bounds.
        int value = int.Parse(lblCurNum.text);
        value--;
        SldSelectOne(value);
    }

    void OnAdd()
    {
        int value = int.Parse(lblCurNum.text);
        value++;
        SldSelectOne(value);
    }

    void OnCurrencyChange(RenreVio.NetworkPacket packet)
    {
        RefreshPriceColor();
    }
    #endregion
    #endregion

    #endregion
}
