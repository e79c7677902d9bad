/*
 * Shows up to three gift packs from KrLimitBagMgr's offer each time the window opens and hides any
 * slot without a pack. While the window is open it redraws the remaining time on every window
 * update and closes on the return action. Each slot looks up its gift id in RefUniformItem for the
 * name and price, loads its picture by coroutine, and sends a buy request through
 * ShopBuyCrystalMgr.
 */
using System;
using UnityEngine;

/// <summary>
/// The limited gift-pack offer that pops up on the main screen (KrLimitBagMgr.giftBagInfo): each
/// pack with its picture, price and buys left, and the time the offer ends; a buy goes through the
/// store, and the manager closes the window when the purchase is confirmed.
/// </summary>
public class KrLimitBagWindow : BaseWindowWrapper<KrLimitBagWindow>
{
    /// <summary>
    /// The prefab must have one child for each slot, named "Gift1" up to "Gift3", since
    /// OnInitUIControlLogic looks them up by these names.
    /// </summary>
    const int MaxGift = 3;

    private GiftGroup[] giftGroups = new GiftGroup[MaxGift];
    private UILabelEx lblTime;
    private UIButton btnClose;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < MaxGift; i++)
        {
            giftGroups[i] = new GiftGroup();
            giftGroups[i].InitGroup(uiPrefab.GetChildControl<Transform>("Gift" + (i + 1)).gameObject);
        }
        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(btnClose.onClick, DoClose);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        GiftBagInfo info = Singleton<KrLimitBagMgr>.Instance.giftBagInfo;
        for (int i = 0; i < MaxGift; i++)
        {
            // Slots past the end of giftList get null and are hidden; with two packs, for example,
            // only Gift1 and Gift2 are shown.
            giftGroups[i].SetGroupValue(i < info.giftList.Count ? info.giftList[i] : null, this);
        }
        // OnPreClose removes both of these handlers. Without that, RefreshTime and DoClose would
        // keep running on later updates and return presses after the window has closed.
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        RefreshTime();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    private void RefreshTime()
    {
        DateTime end = TimeUtil.FromUTC(Singleton<KrLimitBagMgr>.Instance.giftBagInfo.endTime);
        // Once the end time has passed, the difference is negative and Math.Max holds the label at
        // zero seconds.
        lblTime.text = TimeUtil.SecondsToTime_Twe(Math.Max(0, end.Subtract(DateTime.Now).TotalSeconds));
    }

    public class GiftGroup : UIGroup
    {
        private UITexture texImage;
        private UILabelEx lblName;
        private UILabelEx lblPrice;
        private UILabelEx lblSurplus;
        private UIButton btnBuy;
        private GiftBagInfo.GiftItem gift;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            texImage = _parent.GetChildControl<UITexture>("Tex_Image");
            lblName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            lblPrice = _parent.GetChildControl<UILabelEx>("Btn_Buy/Lbl_Price");
            lblSurplus = _parent.GetChildControl<UILabelEx>("Lbl_Surplus");
            btnBuy = _parent.GetChildControl<UIButton>("Btn_Buy");
            EventDelegate.Set(btnBuy.onClick, OnBuy);
        }

        public void SetGroupValue(GiftBagInfo.GiftItem _gift, BaseWindow _window)
        {
            gift = _gift;
            parent.SetActive(_gift != null);
            if (_gift == null)
            {
                return;
            }
            // If no RefUniformItem row matches giftID, the name and price stay blank, but the buy
            // button still follows surplusTimes.
            RefUniformItem item = RefUniformItem.GetRef(_gift.giftID);
            lblName.text = item != null ? ItemMgr.GetItemName(item.ItemType, item.ItemID) : string.Empty;
            lblPrice.text = item != null ? item.Price.ToString() : string.Empty;
            lblSurplus.text = _gift.surplusTimes.ToString();
            // A pack with no buys left keeps its slot visible, but its button is disabled.
            btnBuy.isEnabled = _gift.surplusTimes > 0;
            // The picture loads on a coroutine run by the window, so the texture appears some
            // frames after the slot is filled.
            _window.uiWindow.StartCoroutine(Singleton<KrLimitBagMgr>.Instance.Co_LoadImg(_gift.imageURL, (Texture _tex) => { texImage.mainTexture = _tex; }));
        }

        private void OnBuy()
        {
            // Buys the gift most recently passed to SetGroupValue. A hidden slot cannot be
            // clicked, so gift is set whenever this handler runs.
            Singleton<ShopBuyCrystalMgr>.Instance.Send_RequestBuyCrystal(gift.giftID, string.Empty, string.Empty, 0, 1);
        }
    }
}
