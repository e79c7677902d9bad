/*
 * Fills one shop slot from a store goods entry: name, item icon, currency, original and discounted
 * prices, a sold-out mask and, for the privilege store, a VIP tip. It then binds a click that
 * opens a buy window. RefreshPriceColor reads the shown price back from its label and colours it
 * red when the player cannot afford it, yellow when discounted, and otherwise the label's starting
 * colour. SetItemGroupValue clears the slot first, so values from the previous goods entry do not
 * carry over.
 */
using UnityEngine;
using System;

public class ShopItemGroup : UIGroup
{
	public UILabelEx lblItemName;
	public UILabelEx lblDisCount;
    public UISprite sptSelloutFlag;
    public UISprite sptMoneyType;
    public UILabelEx lblPrice_1;

    public UILabelEx lblPrice_2;

    public UILabelEx lblTip;
    public BagItemGroup itemGroup;
    public StoreGoods goods;

    /// <summary>
    /// Price label colour as laid out in the prefab, captured in InitGroup and restored by
    /// ClearGroup and RefreshPriceColor.
    /// </summary>
    private Color origColor;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        lblItemName = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Name");
        lblDisCount = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_DisCount");
        sptSelloutFlag = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_LockMask");
        sptMoneyType = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_Cost/Spt_CostIcon");
        lblPrice_1 = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Spt_Cost/Lbl_Cost");
		origColor = lblPrice_1.color;
        lblPrice_2 = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_DisCost");
        lblTip = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Tip");
        itemGroup = new BagItemGroup();
        itemGroup.InitGroup(UnityEngineExtends.GetChildControl<Transform>(_parent, "Prefab_Item").gameObject);
        itemGroup.parent.GetComponent<BoxCollider>().enabled = false;
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        lblItemName.text = string.Empty;
        lblDisCount.SetActive(false);
        lblPrice_1.text = string.Empty;
        lblPrice_2.text = string.Empty;
        lblPrice_1.color = origColor;
        lblPrice_2.color = origColor;
        lblTip.text = string.Empty;
        RefIcon.SetSprite(sptMoneyType, string.Empty);
        goods = null;
    }

    public virtual void SetItemGroupValue(StoreGoods _goods)
    {
        ClearGroup();
        if (_goods == null)
        {
            parent.SetActive(false);
            return;
        }
        parent.SetActive(true);
        sid = _goods.goodsIdx;
        goods = _goods;
		int newPrice = _goods.DiscountPrice;
		bool hasLimitDiscount = _goods.CheckHasTimeLimitDiscount();
		bool hasDiscount = _goods.HasDiscount;

        // Privilege store prices are shown as given, while other stores multiply the unit price by
        // the item count.
        bool isPrivilegeStore = (_goods.storeType == StoreType.MagicBox);

        lblDisCount.SetActive(hasLimitDiscount);
        lblDisCount.text = string.Format(GameMessage.GetLang("$Win_ShopMarket_DisCount"));

        lblPrice_2.SetActive(hasDiscount);
        if (hasDiscount)
        {
            if(isPrivilegeStore)
            {
                lblPrice_1.text = _goods.origPrice.ToString();
                lblPrice_2.text = newPrice.ToString();
            }
            else
            {
                // For example, an original price of 50, a discounted price of 40 and a count of 3
                // show 150 beside 120.
                lblPrice_1.text = (_goods.origPrice * _goods.item.count).ToString();
                lblPrice_2.text = (newPrice * _goods.item.count).ToString();
            }
		}
		else
		{
            if(isPrivilegeStore)
            {
                lblPrice_1.text = newPrice.ToString();
            }
            else
            {
                lblPrice_1.text = (newPrice * _goods.item.count).ToString();
            }
		}

        lblItemName.text = _goods.item.itemName;
        itemGroup.SetGroupValue(_goods.item);
        itemGroup.itemNumber.fontSize = _goods.item.count > 99999 ? 32 : 40;

        // A count of 0 marks the goods as sold out, which shows the mask and skips binding the
        // click below.
        bool showSellOut = _goods.item.count == 0;

        sptSelloutFlag.gameObject.SetActive(showSellOut);

        lblTip.SetActive(isPrivilegeStore);

        if (isPrivilegeStore)
        {
            RefVIP _ref = RefVIP.GetRefFromPrivilegeGiftGood(goods.gId);

            if(_ref != null)
            {
                lblTip.text = string.Format(GameMessage.GetLang("PrivilegeStoreVipTip", _ref.VIPLevel));
                // With a known VIP entry, a sold-out privilege goods slot is hidden entirely
                // instead of masked.
                parent.SetActive(!showSellOut);
            }
        }

        itemGroup.itemNumber.gameObject.SetActive(!isPrivilegeStore);
        RefIcon.SetSprite(sptMoneyType, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(_goods.moneyType));

        RefreshPriceColor();

        if (!showSellOut)
        {
            SetOnClickCall(() =>
            {
                // Privilege goods with more than one item open BuyWindow; all other goods open
                // SureBuyWindow.
                if(isPrivilegeStore && _goods.item.count > 1)
                {
                    BaseWindowWrapper<BuyWindow>.instance.OpenWnd(_goods);
                }
                else
                {
                    BaseWindowWrapper<SureBuyWindow>.instance.OpenWnd(_goods);
                }

            }, false);
        }
    }

    /// <summary>
    /// Public, so it can be called again to recolour the current goods without refilling the slot.
    /// </summary>
    public virtual void RefreshPriceColor()
    {
        if (goods == null)
            return;

        UILabelEx lbl = null;
        // The discounted label is read only when the discount price is below the original price;
        // otherwise lblPrice_1 holds the price to pay.
        bool bBackupPrice = goods.DiscountPrice < goods.origPrice;

        if(bBackupPrice)
        {
            lbl = lblPrice_2;
        }
        else
        {
            lbl = lblPrice_1;
        }

        if (string.IsNullOrEmpty(lbl.text))
            return;
        
        int price = 0;

        try
        {
            // The price is parsed from the label, so it is the total shown, such as 120 for three
            // items at 40; a parse failure logs and leaves the colour unchanged.
            price = int.Parse(lbl.text);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
            return;
        }

        // Affordability is checked in the goods' own currency against that shown total.
        bool check = ItemMgr.CheckItemCount(goods.moneyType, price, 0, false);

        if (!check)
        {
            lbl.color = Color.red;
        }
        else if (goods.DiscountPrice < goods.origPrice)
        {
            lbl.color = Color.yellow;
        }
        else
        {
            lbl.color = origColor;
        }
    }
}
