/*
 * A popup that confirms a store purchase. OpenWnd stores the goods and count, then opens; OnOpen
 * fills in the message, icon, count and quality frame. Chip items get a different sprite type and
 * quality icon. The goods are cleared on close.
 */
using System;
using UnityEngine;

public class GetItemTips : BaseWindowWrapper<GetItemTips>
{
    UIButton btnClose;

    UILabelEx content;

    UISprite icon;

    UISprite sptIconBg;

    UISprite sptQuality;

    UILabelEx lblBuyCount;

    StoreGoods goods;

    private int buyCount;


    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        this.btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
        content = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");

        icon = this.uiPrefab.GetChildControl<UISprite>("Spt_BoxIcon");
        sptIconBg = this.uiPrefab.GetChildControl<UISprite>("Spt_BoxIcon/Spt_Bg");
        sptQuality = this.uiPrefab.GetChildControl<UISprite>("Spt_BoxIcon/Spt_Quilty");

        lblBuyCount = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Num");

        EventDelegate.Set(btnClose.onClick, Close);
        // The background is sized to the icon once, at init, when it exists.
        if (sptIconBg != null)
        {
            sptIconBg.width = icon.width;
            sptIconBg.height = icon.height;
        }
        
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        goods = null;
    }

    public void OpenWnd(StoreGoods _goods, int _count)
    {
        // Null goods leave the window closed.
        if (_goods == null)
        {
            return;
        }

        goods = _goods;
        buyCount = _count;
        Open();
    }

    private void RefreshWnd()
    {
        if (goods == null)
        {
            return;
        }

        content.text = string.Format(GameMessage.GetLang("BuyGoodSuccess"), goods.item.itemName);
        RefIcon.SetSprite(icon, goods.GetIconID());
        // Example: a count of 3 shows "X3".
        lblBuyCount.text = string.Format("X{0}", buyCount);

        bool isChip = ItemMgr.IsChip(goods.item.ItemType, goods.item.ItemID);
        if (icon != null)
        {
            // The background gets the same type choice as the icon, so the two layers always
            // match.
            icon.type = isChip ? (UIBasicSprite.Type)6 : UIBasicSprite.Type.Sliced;
        }
        if (sptIconBg!=null)
        {
            sptIconBg.type = isChip ? (UIBasicSprite.Type)6 : UIBasicSprite.Type.Sliced;
        }
        
        // Chip items take their quality frame from the chip icon set, and other items from the
        // normal quality icons.
        RefIcon.SetSprite(sptQuality, isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(goods.item.quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(goods.item.quality));
    }
}
