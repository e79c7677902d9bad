/*
 * Confirms a store purchase for one StoreGoods. OpenWnd stores the goods and opens the window; on
 * open, RefreshWnd fills the name, owned count, icon, chest contents or description, equipment
 * bonuses, equipment fate cards and the total price. OnSureBuy checks the equipment limit, the
 * currency and, for MagicBox goods, the VIP requirement, then sends the buy request and closes.
 * While open, currency and member packets only recolor the price, and a successful buy reply
 * closes the window. Server handlers are tied to OnOpen/OnClose, and the return-key hook to
 * OnPreOpen/OnPreClose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using c2g;

public class SureBuyWindow : BaseWindowWrapper<SureBuyWindow>
{
    UIButton btnSure;
    UILabelEx name;
    UILabelEx alreadyHas;
    BagItemGroup itemGroup;
    UILabelEx desc;
    UIToggle fateTog;
    UIButton btnViewFate;

    // 宝箱内容
    GameObject chestInfo;
    UILabelEx chestDesc;
    WrapItemListViewer itemList = new WrapItemListViewer();

    // 价格
    UISprite costType;
    UILabelEx cost;

    /// <summary>
    /// Index 0 is bound to Lbl_AddTwo and index 1 to Lbl_AddOne, and each is paired with the same
    /// index in lblPropName.
    /// </summary>
    UILabelEx[] lblBouns = new UILabelEx[2];
    UILabelEx[] lblPropName = new UILabelEx[2];
    UIGrid equipDescGrid;
    EquipFateUI fateGroup = new EquipFateUI();
    /// <summary>
    /// Set by OpenWnd. RefreshWnd tolerates null, but OnSureBuy and RefreshPriceColor read it
    /// without a check.
    /// </summary>
    StoreGoods goods;

    /// <summary>
    /// These four tweens move together between the point panel and the fate panel.
    /// </summary>
    TweenPosition tpContainPoint;
    TweenPosition tpContainFate;
    TweenAlpha taContainFate;
    TweenAlpha taBackgroud;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 控件查找
        btnSure = uiPrefab.GetChildControl<UIButton>("Btn_Sure");
        name = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
        alreadyHas = uiPrefab.GetChildControl<UILabelEx>("Lbl_Own");
        desc = uiPrefab.GetChildControl<UILabelEx>("Lbl_Introduce");

        fateTog = uiPrefab.GetChildControl<UIToggle>("Tge_Fate");
        // Hidden until RefreshWnd finds the goods is equipment or an equipment chip.
        fateTog.gameObject.SetActive(false);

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
        fateGroup.OnInit(uiPrefab.GetChildControl<Transform>("Container_Fate").gameObject);
        // The fate card panel and the chest item panel are both added to subUIPanels.
        subUIPanels.Add(fateGroup.panel);

        subUIPanels.Add(itemList.itemPanel);

        tpContainPoint = uiPrefab.GetChildControl<TweenPosition>("Container_Point");
        tpContainFate = uiPrefab.GetChildControl<TweenPosition>("Container_Fate");
        taContainFate = uiPrefab.GetChildControl<TweenAlpha>("Container_Fate");
        taBackgroud = uiPrefab.GetChildControl<TweenAlpha>("Tge_Fate/Background");
    }

    /// <summary>
    /// Plays all four tweens backward; OnPreClose calls this so the fate view is undone on close.
    /// </summary>
    void ReserveViewFate()
    {
        tpContainPoint.PlayReverse();
        tpContainFate.PlayReverse();
        taContainFate.PlayReverse();
        taBackgroud.PlayReverse();
    }

    void ToggleViewFate()
    {
        tpContainPoint.Toggle();
        tpContainFate.Toggle();
        taContainFate.Toggle();
        taBackgroud.Toggle();
    }

    public void OpenWnd(StoreGoods _goods)
    {
        // goods is assigned before Open so that RefreshWnd, called from OnOpen, sees the new
        // goods.
        goods = _goods;
        Open();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
        ReserveViewFate();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The four protocol-2 packets all go to OnCurrencyChange; each registration here is
        // matched in OnClose.
        Singleton<ProtolHandler>.Instance.RegisterHandler(
            9, 
            24, 
            OnBuyStoreGoods, 
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
            3,
            OnCurrencyChange,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
            13,
            OnCurrencyChange,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
            10,
            OnCurrencyChange,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
            11,
            OnCurrencyChange,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            16,
            21,
            OnRefreshMember,
            false);

        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            9,
            24,
            OnBuyStoreGoods);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            3,
            OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            13,
            OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            10,
            OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            11,
            OnCurrencyChange);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            16,
            21,
            OnRefreshMember);
    }

    void RefreshWnd()
    {
        // Clears texts and bonus lines first, so an early return or a non-equipment item leaves
        // nothing from the previous goods in those widgets.
        ClearWnd();
        if (goods == null)
        {
            return;
        }

        bool bIsEquip = (goods.item.ItemType == PrizeType.Equip || goods.item.ItemType == PrizeType.Equipchip);
        fateTog.gameObject.SetActive(bIsEquip);
        if (bIsEquip)
        {
            // The fate toggle is reset to off each time equipment is shown.
            fateTog.value = false;
            RefEquipInfo refEquip = null;
            if (goods.item.ItemType == PrizeType.Equip)
            {
                refEquip = RefEquipInfo.GetRefEquip(goods.item.ItemID);
                fateGroup.SetData(refEquip.EquipId);
            }
            else
            {
                 // A chip resolves to its equipment through EquipID, and fate data is set only
                 // when the chip reference exists.
                 RefEquipChip refEquipChip = RefEquipChip.GetRef(goods.item.ItemID);
                 if(refEquipChip != null)
                 {
                    refEquip = RefEquipInfo.GetRefEquip(refEquipChip.EquipID);
                    fateGroup.SetData(refEquipChip.EquipID);
                 }
            }

            if (refEquip != null)
            {
                // Shows at most two attribute bonuses, with BaseValue read at the same index as
                // AttributeType. For example, one attribute with BaseValue[0]=30 gives lblBouns[0]
                // "+30" and its property name, and lblBouns[1] hidden.
                for (int i = 0; i < 2; ++i)
                {
                    if (i >= refEquip.AttributeType.Count)
                    {
                        lblBouns[i].SetActive(false);
                        continue;
                    }
                    lblBouns[i].SetActive(true);
                    int base_value = refEquip.BaseValue[i];
                    BuffType buffType = refEquip.AttributeType[i];
                    lblBouns[i].text = string.Format("+{0}", base_value);
                    lblPropName[i].text = GeneralDefine.GetPropName(buffType);
                }
            }

            // Repositions the grid so hidden bonus lines do not leave gaps.
            equipDescGrid.Reposition();
        }

        List<RewardStruct> reward = null;
        if (goods.item.ItemType == PrizeType.Item)
        {
            RefItem item = RefItem.GetRefItem(goods.item.ItemID);
            // For plain items, only the first RewardList entry is expanded into chest contents.
            if (item.RewardList.Count > 0)
            {
                reward = RefReward.GetRewardList(item.RewardList[0]);
            }
        }

        // 设置基本信息
        name.text = goods.item.itemName;
        int iCount = ItemMgr.GetItemCount(goods.item.ItemType, goods.item.ItemID);
        // A count of 0 or less is wrapped in an NGUI red color tag, so 0 becomes "[FF0000]0[-]".
        string sCount = iCount > 0 ? iCount.ToString() : string.Format("[FF0000]{0}[-]", iCount);
        alreadyHas.text = string.Format(GameMessage.GetLang("HadOwnNumbers"), sCount);
        itemGroup.SetGroupValue(goods.item, false);
        // Hides the stack count on the item icon.
        itemGroup.itemNumber.gameObject.SetActive(false);

        // When chest contents exist, the item list replaces the plain description, and each entry
        // gets a top-pivot tooltip.
        if (reward != null && reward.Count > 0)
        {
            chestInfo.SetActive(true);
            desc.gameObject.SetActive(false);
            itemList.RefreshListView(reward);
            for (int i = 0; i < itemList.wrapCardList.Count; i++)
            {
                itemList.wrapCardList[i].UseItemTips(UIWidget.Pivot.Top);
            }
        }
        else
        {
            chestInfo.SetActive(false);
            desc.gameObject.SetActive(true);
        }

        // Both description labels get the same text, whichever one is visible.
        desc.text = goods.GetDesc();
        chestDesc.text = goods.GetDesc();

        // 价格
        cost.text = (goods.DiscountPrice * goods.item.count).ToString();
        RefIcon.SetSprite(costType, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(goods.moneyType));
        RefreshPriceColor();
    }

    /// <summary>
    /// Colors the price red when the currency is short, yellow when discounted, and white
    /// otherwise. If the text does not parse, it logs the error and keeps the current color. It
    /// passes false to CheckItemCount, where OnSureBuy passes true.
    /// </summary>
    void RefreshPriceColor()
    {
        int cost_value = 0;
        try
        {
            cost_value = int.Parse(cost.text);
        }
        catch(Exception _e)
        {
            Debug.LogError(_e.ToString());
            return;
        }

        bool enough = ItemMgr.CheckItemCount(goods.moneyType, cost_value, 0, false);
        if (!enough)
        {
            cost.color = Color.red;
        }
        else
        {
            if (goods.DiscountPrice < goods.origPrice)
            {
                cost.color = Color.yellow;
            }
            else
            {
                cost.color = Color.white;
            }
        }
    }

    void ClearWnd()
    {
        name.text = string.Empty;
        alreadyHas.text = string.Empty;
        desc.text = string.Empty;

        cost.text = string.Empty;
        RefIcon.SetSprite(costType, string.Empty);

        lblBouns[0].SetActive(false);
        lblBouns[1].SetActive(false);
    }

    void OnSureBuy()
    {
        // The equipment-limit check applies only to whole equipment, not chips.
        if (goods.item.ItemType == PrizeType.Equip)
        {
            if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
            {
                return;
            }
        }

        int total_money = goods.DiscountPrice * goods.item.count;
        if (ItemMgr.CheckItemCount(goods.moneyType, total_money, 0, true))
        {
            // MagicBox goods that map to a VIP privilege gift also need CheckConsumeVipLimit;
            // other goods are sent straight away.
            if (goods.storeType != StoreType.MagicBox)
            {
                Singleton<ShopMarketMgr>.Instance.Send_BuySecretStoreGoods(goods.storeType, goods.goodsIdx, goods.item.count);
            }
            else
            {
                RefVIP refvip = RefVIP.GetRefFromPrivilegeGiftGood(goods.gId);
                if (refvip != null)
                {
                    if (Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(refvip.VIPLevel, true))
                    {
                        Singleton<ShopMarketMgr>.Instance.Send_BuySecretStoreGoods(goods.storeType, goods.goodsIdx, goods.item.count);
                    }
                }
                else
                {
                    Singleton<ShopMarketMgr>.Instance.Send_BuySecretStoreGoods(goods.storeType, goods.goodsIdx, goods.item.count);
                }
            }
            // Runs whenever the currency check passes, including when the VIP check blocked the
            // request.
            DoClose();
        }
    }

    void OnBuyStoreGoods(RenreVio.NetworkPacket _msg)
    {
        c2g.S_BuyStoreGoods.data recvData = _msg.GetPacketData<c2g.S_BuyStoreGoods.data>();
        if (recvData.res == core.ProtoEnum.StoreBuyResult.SSB_SUCCESS)
        {
            Close();
        }
    }

    void OnCurrencyChange(RenreVio.NetworkPacket _packet)
    {
        // Currency changes only recolor the price; the amount itself is not recomputed.
        RefreshPriceColor();
    }

    void OnRefreshMember(RenreVio.NetworkPacket _msg)
    {
        RefreshPriceColor();
    }
}

// 装备羁绊
public class EquipFateUI
{
    /// <summary>
    /// Public so SureBuyWindow can add it to its subUIPanels.
    /// </summary>
    public UIPanel panel;
    UISprite sptTip;
    UITable tabCard;
    GameObject cardPrefab;

    /// <summary>
    /// Pool of card rows reused across SetData calls. It only grows, and unused rows stay hidden.
    /// </summary>
    List<UIEquipFateGroup> cardProxyList = new List<UIEquipFateGroup>();

    public void OnInit(GameObject _parent)
    {
        sptTip = _parent.GetChildControl<UISprite>("Spt_IfNo");
        panel = _parent.GetChildControl<UIPanel>("UISv_People/Panel");
        tabCard = _parent.GetChildControl<UITable>("UISv_People/Panel/UIGrid");
        cardPrefab = _parent.GetChildControl<Transform>("UISv_People/Panel/RoleTemplate").gameObject;
        cardProxyList.Clear();

        tabCard.sorting = UITable.Sorting.Alphabetic;
    }

    public void SetData(int _equipId)
    {
        List<CardManualData> fateList = Singleton<CardManualMgr>.Instance.GetEquipFateList(_equipId);
        // The Spt_IfNo tip shows only when the equipment has no fate cards.
        sptTip.gameObject.SetActive((fateList.Count == 0));

        int proxy_count = cardProxyList.Count;
        // Every pooled row is hidden first. For example, with 4 pooled rows and 6 fate cards, rows
        // 0–3 are reused and 2 are cloned; with 2 cards, rows 2–3 stay hidden.
        for (int i = 0; i < cardProxyList.Count; ++i)
        {
            UIEquipFateGroup card = cardProxyList[i];
            card.parent.gameObject.SetActive(false);
        }

        List<int> lockCards = Singleton<CardManualMgr>.Instance.unlockCardsList;
        for (int i = 0; i < fateList.Count; ++i)
        {
            CardManualData card_data = fateList[i];
            UIEquipFateGroup card_group;
            if (i >= proxy_count)
            {
                card_group = new UIEquipFateGroup();
                GameObject card = NGUITools.AddChild(tabCard.gameObject, cardPrefab);
                card_group.InitGroup(card);
                cardProxyList.Add(card_group);
            }
            else
            {
                card_group = cardProxyList[i];
            }

            // A card is marked unlocked when its ID appears in CardManualMgr.unlockCardsList.
            bool isUnLock = lockCards.Contains(card_data.card.ID);
            card_group.SetCardGroupValue(card_data, isUnLock);
            card_group.parent.gameObject.SetActive(true);
        }

        // Asks the table to lay out and sort the shown cards again.
        tabCard.repositionNow = true;
    }
}
