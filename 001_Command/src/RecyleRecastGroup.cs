/*
 * Drives the recast panel of the recycle window, where the player picks one card or equipment
 * item, sees the crystal price and asks the server to rebirth it. Clicks in the item list go
 * through OnClickItem into the RecastObj setter, which rebuilds the detail area via
 * SetSelectedItemDetail. For cards, that rebuild fills stateTable (what the card actually holds)
 * and selectedTypeList (what the player keeps), binds the product toggles and prices the result
 * from the RefCardrebirthfactor tables. The recast button confirms and sends a card or equipment
 * request, and the matching server handler plays the effect, clears the selection and reloads the
 * list. The server handlers are registered only while the panel is active.
 */
using System.Collections.Generic;
using UnityEngine;
using core;
using core.ProtoEnum;
using RenreVio;

public class RecyleRecastGroup : RecyleBaseGroup
{
    #region private member

    private const int Max_Selected_Count = 5;

    /// <summary>
    /// Enabled only while an item is chosen; it is also disabled right after a request is sent and
    /// stays so until the detail area is rebuilt.
    /// </summary>
    private UIButton btnRecast;
    /// <summary>
    /// Preview slot for the chosen item; clicking it clears the selection.
    /// </summary>
    private RecyleItemBase selectedItem;
    private UILabelEx lblTip1;
    private UILabelEx lblTip2;
    /// <summary>
    /// Shows curCrystalCost; RefreshCostPriceColor reads the number back from this text, so it must
    /// hold only the price.
    /// </summary>
    private UILabelEx lblSpand;
    private UILabelEx lblExplain;
    private UISprite sptIfNoEquip;
    /// <summary>
    /// The chosen item, or null; it is compared by reference against list data to find its row.
    /// </summary>
    private RecyleItemData recastObj;
    /// <summary>
    /// Price last computed by RefreshCrystalCost, used by the currency check and in the
    /// confirmation text.
    /// </summary>
    private int curCrystalCost = 0;

    private BaseWindow _baseWnd;

    #endregion

    #region ui control

    /// <summary>
    /// btnRecyleType and tgeItemType point at the same two child objects: the buttons switch the
    /// list's view type and the toggles hold the visual state.
    /// </summary>
    private UIButton[] btnRecyleType = new UIButton[2];
    private UIToggle[] tgeItemType = new UIToggle[2];
    private GameObject products;
    private WrapRecyleItemListViewer<RecyleItemBase> itemListView = new WrapRecyleItemListViewer<RecyleItemBase>();

    #endregion

    #region animaiton

    string Recast_Effect_Name = "UI_CardRebirth_1";

    #endregion

    //与卡片生成物品的选择情况有关的状态数据
    Dictionary<CardRebirthType, bool> selectedTypeList = new Dictionary<CardRebirthType, bool>();
    /// <summary>
    /// One toggle control per product type, filled in OnInitUI with the five product types.
    /// </summary>
    Dictionary<CardRebirthType, ProductTypeGroup> prodectToggleList = new Dictionary<CardRebirthType, ProductTypeGroup>();
    /// <summary>
    /// True when the chosen card actually has something of that product type; it decides whether
    /// the type's toggle is enabled and whether the type goes into the card request.
    /// </summary>
    Dictionary<CardRebirthType, bool> stateTable = new Dictionary<CardRebirthType, bool>();

    #region property

    /// <summary>
    /// Assigning the item already held (same reference) deselects it, so a second click on the same
    /// row turns the selection off; assigning null always leaves null. Every assignment rebuilds
    /// the detail area.
    /// </summary>
    public RecyleItemData RecastObj
    {
        set
        {
            if (!object.ReferenceEquals(recastObj, value))
            {
                recastObj = value;
            }
            else
            {
                recastObj = null;
            }
            SetSelectedItemDetail(recastObj);
        }
    }

    #endregion

    #region override method

    /// <summary>
    /// Looks up every child control by path and binds the clicks; it must run before SetActive,
    /// Clear or Refresh, which all use these fields.
    /// </summary>
    public override void OnInitUI(RecyleWindow _window, GameObject _parent)
    {
        base.OnInitUI(_window, _parent);
        _baseWnd = _window;
        lblTip1 = _parent.GetChildControl<UILabelEx>("Lbl_Tips");
        lblTip2 = _parent.GetChildControl<UILabelEx>("Lbl_Tips2");
        lblSpand = _parent.GetChildControl<UILabelEx>("Btn_Relive/Lbl_Spend");
        lblExplain = _parent.GetChildControl<UILabelEx>("Lbl_Explain");
        selectedItem = new RecyleItemBase();
        selectedItem.InitGroup(_parent.GetChildControl<Transform>("Prefab_OwnCard").gameObject);
        itemListView.Init(_parent.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        _window.subUIPanels.Add(itemListView.itemListPanel);
        btnRecyleType[0] = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Hero");
        EventDelegate.Set(btnRecyleType[0].onClick, () => itemListView.ViewType = Recyle_ViewType.Card);
        btnRecyleType[1] = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Equip");
        EventDelegate.Set(btnRecyleType[1].onClick, () => itemListView.ViewType = Recyle_ViewType.Equip);
        tgeItemType[0] = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Hero");
        tgeItemType[1] = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Equip");
        sptIfNoEquip = _parent.GetChildControl<UISprite>("UISv_CardList/Spt_IfNoEquip");
        btnRecast = _parent.GetChildControl<UIButton>("Btn_Relive");
        EventDelegate.Set(btnRecast.onClick, OnExcuseRecast);

        #region 按钮绑定
        products = _parent.GetChildControl<Transform>("Reward").gameObject;
        GameObject prodect;
        CardRebirthType type;
        ProductTypeGroup typeGroup;

        // Each product toggle is keyed by its CardRebirthType; RefreshSelectedProductsList reads
        // stateTable for every key here, so each key must also be set in ResetProdectStateList.
        prodect = _parent.GetChildControl<Transform>("Reward/Tge_Rune").gameObject;
        type = CardRebirthType.CardRebirthType_GotRune;
        typeGroup = new ProductTypeGroup(type, prodect);
        prodectToggleList[type] = typeGroup;

        prodect = _parent.GetChildControl<Transform>("Reward/Tge_ExpDust").gameObject;
        type = CardRebirthType.CardRebirthType_GotExpDust;
        typeGroup = new ProductTypeGroup(type, prodect);
        prodectToggleList[type] = typeGroup;

        prodect = _parent.GetChildControl<Transform>("Reward/Tge_EvoStone").gameObject;
        type = CardRebirthType.CardRebirthType_GotEvolveStone;
        typeGroup = new ProductTypeGroup(type, prodect);
        prodectToggleList[type] = typeGroup;

        prodect = _parent.GetChildControl<Transform>("Reward/Tge_Card").gameObject;
        type = CardRebirthType.CardRebirthType_GotCardCost;
        typeGroup = new ProductTypeGroup(type, prodect);
        prodectToggleList[type] = typeGroup;

        prodect = _parent.GetChildControl<Transform>("Reward/Tge_Gold").gameObject;
        type = CardRebirthType.CardRebirthType_GotSkillCostGold;
        typeGroup = new ProductTypeGroup(type, prodect);
        prodectToggleList[type] = typeGroup;

        #endregion
    }

    /// <summary>
    /// Resets the detail area to its empty look: tips hidden, preview blank, button disabled, price
    /// text empty and zero. SetSelectedItemDetail calls it first and then turns on only what the
    /// current item needs.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        lblTip1.SetActive(false);
        lblTip2.SetActive(false);
        selectedItem.Clear();
        sptIfNoEquip.gameObject.SetActive(false);
        btnRecast.isEnabled = false;
        lblSpand.text = string.Empty;
        curCrystalCost = 0;
        products.SetActive(false);
        lblExplain.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the detail area from the current selection without changing it.
    /// </summary>
    public override void Refresh()
    {
        SetSelectedItemDetail(recastObj);
    }

    /// <summary>
    /// Handlers are registered on show and unregistered on hide with the same arguments, so server
    /// replies and currency updates reach this panel only while it is visible.
    /// </summary>
    public override void SetActive(bool _active)
    {
        base.SetActive(_active);
        if (_active)
        {
            ProtolHandler.Instance.RegisterHandler(3,
                25, S0319_CardRebirth);

            ProtolHandler.Instance.RegisterHandler(3,
                30, S031e_EquipRebirth);

            ProtolHandler.Instance.RegisterHandler(2, 3, OnCurrencyChange);

            // Every show starts on the card list, with the hero toggle on and nothing selected.
            itemListView.recyleType = Recyle_Type.Recast;
            itemListView.ViewType = Recyle_ViewType.Card;
            tgeItemType[0].value = true;

            itemListView.ItemClickEvent = OnClickItem;
            itemListView.ItemWrapEnterEvent = OnCardEnterEvent;
            itemListView.ItemWrapOutEvent = OnCardOutEvent;

            EventDelegate.Add(itemListView.RefreshCallback, OnRefreshListView);

            // Assigning the field directly skips the setter's toggle logic; Refresh then shows the
            // empty state with the first tip.
            recastObj = null;
            Refresh();
            itemListView.RefreshListView();
        }
        else
        {
            ProtolHandler.Instance.UnregisterHandler(3,
                25, S0319_CardRebirth);

            ProtolHandler.Instance.UnregisterHandler(3,
                30, S031e_EquipRebirth);

            ProtolHandler.Instance.UnregisterHandler(2, 3, OnCurrencyChange);

            // On hide, the chosen item's row loses its mark and the selection is dropped, so the
            // next show starts clean.
            if (recastObj != null)
            {
                RecyleItemBase lastItem = itemListView.GetItemGroup(recastObj);
                if (lastItem != null)
                {
                    lastItem.SetSelectedFlag(false);
                }
                recastObj = null;
            }
        }
    }


    /// <summary>
    /// 打开规则界面
    /// </summary>
    protected override void OnOpenRuleWnd()
    {
        base.OnOpenRuleWnd();
        // Opens the rule popup showing the recast rule text.
        BaseWindowWrapper<RecyleRuleWindow>.instance.OpenWindow(Recyle_Type.Recast);
    }

    #endregion

    #region  private method

    /// <summary>
    /// With null, only the first tip shows. Otherwise the button is enabled, the second tip and
    /// preview are filled and the preview click is bound to clear the selection. For cards, the
    /// product toggles are then reset to all-selected before the price is computed.
    /// </summary>
    private void SetSelectedItemDetail(RecyleItemData _itemData)
    {
        Clear();

        if (_itemData == null)
        {
            lblTip1.SetActive(true);
            return;
        }
        btnRecast.isEnabled = recastObj != null;
        lblTip2.SetActive(true);

        selectedItem.SetGroupValue(_itemData);
        // Clicking the preview removes the mark from the chosen row and assigns null, which always
        // clears the selection.
        selectedItem.SetOnClickCall(() =>
        {
            if(recastObj!=null)
            {
                RecyleItemBase lastSelect = itemListView.GetItemGroup(recastObj);
                if(lastSelect!=null)
                {
                    lastSelect.SetSelectedFlag(false);
                }
            }
            RecastObj = null;
        }, false);

        //刷新生成物品状态列表

        ResetProdectStateList();

        RefreshSelectedProductsList(_itemData);
    }


    /// <summary>
    /// Reads recastObj rather than a parameter; through the setter and Refresh it is the same
    /// object SetSelectedItemDetail received. If no card info is found, both tables keep their
    /// previous values.
    /// </summary>
    private void ResetProdectStateList()
    {
        var cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)recastObj.sid);
        if(cardInfo==null)
        {
            return;
        }

        // A card yields copies only when it has risen above its base star: base 3 at star 5 gives
        // true, base 3 at star 3 gives false. The other types are true when the card has spent any
        // runes, evolve stones, skill gold or experience.
        stateTable[CardRebirthType.CardRebirthType_GotCardCost] = cardInfo.starLevel > cardInfo.cardData.StarLevel[0];
        stateTable[CardRebirthType.CardRebirthType_GotRune] = cardInfo.GetRuneCost().Count > 0;
        stateTable[CardRebirthType.CardRebirthType_GotEvolveStone] = cardInfo.GetEvolveStoneCost() > 0;
        stateTable[CardRebirthType.CardRebirthType_GotSkillCostGold] = cardInfo.GetTotalUpgradeSkillCostGold() > 0;
        stateTable[CardRebirthType.CardRebirthType_GotExpDust] = cardInfo.GetTotalExp() > 0;


        //注意，未开启的时候，状态也会被更改为true

        selectedTypeList[CardRebirthType.CardRebirthType_GotCardCost] = true;
        // Every type starts selected, even one the card does not hold; GetCardRecastProducesValue
        // still leaves such a type out of the request because it also checks stateTable. For
        // copies and runes, the price loops then run over nothing.
        selectedTypeList[CardRebirthType.CardRebirthType_GotRune] = true;
        selectedTypeList[CardRebirthType.CardRebirthType_GotEvolveStone] = true;
        selectedTypeList[CardRebirthType.CardRebirthType_GotSkillCostGold] = true;
        selectedTypeList[CardRebirthType.CardRebirthType_GotExpDust] = true;



    }

    /// <summary>
    /// The product row shows only for cards and the explanation label only for equipment. Each
    /// toggle is enabled and checked exactly when stateTable says the card holds that product, and
    /// its click is rebound on every call. The price is recomputed at the end for both kinds of
    /// item.
    /// </summary>
    private void RefreshSelectedProductsList(RecyleItemData _itemData)
    {
        bool isCard = _itemData.itemType == Recyle_ItemType.Card;
        products.SetActive(isCard);
        lblExplain.SetActive(_itemData.itemType == Recyle_ItemType.Equip);

        //只有是卡片时，才显示
        if (isCard)
        {
            foreach (var key in prodectToggleList.Keys)
            {
                var typeGrpup = prodectToggleList[key];
                var _state = stateTable[key];

                // typeGrpup is declared inside the loop, so each closure keeps its own group.
                // Unchecking asks for confirmation and only drops the product and reprices on
                // Accept; checking applies at once. The checkmark's active state decides which
                // branch runs.
                typeGrpup.SetGroupValue(_state, _state, () =>
                {
                    //选中状态，取消
                    if (typeGrpup.sptCheckMark.gameObject.activeSelf)
                    {
                        string groupName = GameMessage.GetLang(typeGrpup.productType.ToString());
                        string cancelText = GameMessage.GetLang("Recyle_Recast_CancelProduct", groupName);
                        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(cancelText, GameMessage.GetLang("Cancel"),
                        GameMessage.GetLang("Accept"), UnityEngineExtends.DoNothing, () =>
                        {
                            typeGrpup.sptCheckMark.gameObject.SetActive(false);
                            DelSelectedProduct(typeGrpup.productType);
                            RefreshCrystalCost();
                        });
                    }
                    else
                    {
                        //未选中状态，选中
                        typeGrpup.sptCheckMark.gameObject.SetActive(true);
                        AddSelectedProduct(typeGrpup.productType);
                        RefreshCrystalCost();
                    }
                });
            }
        }

        RefreshCrystalCost();
    }

    /// <summary>
    /// Writes the clamped price to the label before recoloring, since RefreshCostPriceColor parses
    /// that text.
    /// </summary>
    private void RefreshCrystalCost()
    {
        curCrystalCost = GetRecastCostCrystal();
        lblSpand.text = curCrystalCost.ToString();
        RefreshCostPriceColor();
    }

    /// <summary>
    /// Red means the player's crystals fall short of the shown price, white means enough; with no
    /// selection the color is left as it is. A label that does not parse as a number logs the error
    /// and leaves the color unchanged.
    /// </summary>
    private void RefreshCostPriceColor()
    {
        if (recastObj == null)
        {
            return;
        }

        var cost = 0;
        try
        {
            cost = int.Parse(lblSpand.text);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            return;
        }
        bool ret = ItemMgr.CheckItemCount(PrizeType.Crystal, cost, 0, false);
        if (!ret)
        {
            lblSpand.color = Color.red;
        }
        else
        {
            lblSpand.color = Color.white;
        }
    }


    /// <summary>
    /// These two only flip the player's choice; stateTable is untouched.
    /// </summary>
    private void AddSelectedProduct(CardRebirthType _type)
    {
        selectedTypeList[_type] = true;
    }
    private void DelSelectedProduct(CardRebirthType _type)
    {
        selectedTypeList[_type] = false;
    }


    #region calc recast crystal cost

    //卡片根据选中的状态来计算
    private float CalcRecastCardCostCrystal()
    {
        // Card price in crystals before rounding: the quality and star price is always charged,
        // plus one term per selected product. Returns 0 when the card info is missing.
        float ret = 0f;
        CardInfo _cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)recastObj.sid);
        if (_cardInfo == null)
        {
            return ret;
        }
        // Factors are read from RefCardrebirthfactor by name; single-value factors use the first
        // entry of their list.
        var QualityCrystalCostList = RefCardrebirthfactor.GetRef("QualityCrystalCostList").ValueList;
        var StarLevelCardCrystalCost = RefCardrebirthfactor.GetRef("StarLevelCardCrystalCost").ValueList;
        var RuneCrystalCostList = RefCardrebirthfactor.GetRef("RuneCrystalCostList").ValueList;
        int EvolveStoneFactor = RefCardrebirthfactor.GetRef("EvolveStoneFactor").ValueList[0];
        int UpgradeSkillGoldFactor = RefCardrebirthfactor.GetRef("UpgradeSkillGoldFactor").ValueList[0];
        int ExpFactor = RefCardrebirthfactor.GetRef("ExpFactor").ValueList[0];
        var SameCardCostList = RefCardrebirthfactor.GetRef("SameCardCostList").ValueList;
        
        //品阶消耗+星级消耗
        ret += QualityCrystalCostList[_cardInfo.quality - 1];
        // Quality and star are 1-based, so quality 3 reads index 2 of the quality list and star 5
        // reads index 4 of the star list.
        ret += StarLevelCardCrystalCost[_cardInfo.starLevel -1];

       

        if (selectedTypeList[CardRebirthType.CardRebirthType_GotCardCost])
        {
            int starLevelCost = 0;
            // Prices each star step from the base star up to the current one: base 2 at star 5
            // runs i = 2, 3 and 4. Each step's card expense is multiplied by the first same-card
            // factor when the base star is below 4, and by the second otherwise; steps without
            // table data are skipped.
            for (int i = _cardInfo.cardData.StarLevel[0]; i < _cardInfo.starLevel; i++)
            {
                RefStarLvlUpInfo starLVUpInfo = RefStarLvlUpInfo.GetUpgradeInfo(_cardInfo.cardData.StarLevel[0], i);
                if (starLVUpInfo == null)
                {
                    continue;
                }

                if (_cardInfo.cardData.StarLevel[0] < 4)
                {
                    starLevelCost += starLVUpInfo.CardExpense * SameCardCostList[0];
                }
                else
                {
                    starLevelCost += starLVUpInfo.CardExpense * SameCardCostList[1];
                }
            }
            ret += starLevelCost;
        }
        if (selectedTypeList[CardRebirthType.CardRebirthType_GotRune])
        {
            int runeCost = 0;
            var list = _cardInfo.GetRuneCost();
            foreach (var itemId in list)
            {
                // Each rune adds the entry for its quality, 1-based like the card quality; runes
                // without table data are skipped.
                RefRune _refData = RefRune.GetRef(itemId);
                if (_refData == null)
                {
                    continue;
                }
                runeCost += RuneCrystalCostList[(int)_refData.Quality - 1];
            }
            ret += runeCost;
        }
        if (selectedTypeList[CardRebirthType.CardRebirthType_GotEvolveStone])
        {
            // The int product is formed before the float division: 30 stones with a factor of 5000
            // give 150000 / 10000 = 15 crystals.
            ret += (_cardInfo.GetEvolveStoneCost() * EvolveStoneFactor / 10000f);
        }
        if (selectedTypeList[CardRebirthType.CardRebirthType_GotSkillCostGold])
        {
            // Skill gold is divided by 100000, ten times the divisor of the stone and experience
            // terms.
            ret += (_cardInfo.GetTotalUpgradeSkillCostGold() * UpgradeSkillGoldFactor / 100000f);
        }
        if (selectedTypeList[CardRebirthType.CardRebirthType_GotExpDust])
        {
            ret += (_cardInfo.GetTotalExp() * ExpFactor / 10000f);
        }

        return ret;
    }

    /// <summary>
    /// Equipment price has two parts: enhancement gold scaled by two factors, and the wash
    /// attributes measured against their limits at the reference level and converted into crystals.
    /// Returns 0 when the equipment info is missing.
    /// </summary>
    private float CalcRecastEquipCostCrystal()
    {
        int UpgradeSkillGoldFactor = RefCardrebirthfactor.GetRef("UpgradeSkillGoldFactor").ValueList[0];
        float EquipGoldFactor = RefCardrebirthfactor.GetRef("EquipGoldFactor").ValueList[0];
        int AttrRateToStone = RefCardrebirthfactor.GetRef("AttrRateToStone").ValueList[0];
        int StoneToCrystal = RefCardrebirthfactor.GetRef("StoneToCrystal").ValueList[0];
        
        float ret = 0f;
        EquipInfo _equipInfo = Singleton<ItemMgr>.Instance.GetEquipInfo(recastObj.sid);
        if (_equipInfo == null)
        {
            return ret;
        }

        // Enhancement gold is scaled by the equipment gold factor per 10000, then by the
        // skill-gold factor per 100000.
        float enhanceCost = _equipInfo.enhanceCost * EquipGoldFactor / 10000f;
        ret += (enhanceCost * UpgradeSkillGoldFactor / 100000f);

        float percentAttra = 0f;
        var list = _equipInfo.GetAttrsList();
        for (int i = 0; i < list.Count; i++)
        {
            EquipAttr _attr = list[i];
            // Each attribute adds its wash bonus as a fraction of its limit; attributes without a
            // limit entry add nothing. Two attributes each at half their limit give a sum of 1.0.
            float washAttrAdd = _equipInfo.GetWashAttrAddValue(_attr.buffType);

            //计算每个洗练属性占对应的最大洗练属性的百分比
            RefEquipWashUpLimit _RefWashUpLimit = RefEquipWashUpLimit.GetEquipWashUpLimit(_attr.buffType
                , GeneralDefine.Instance.EquipWashRefrenceLevel);
            if (_RefWashUpLimit == null)
            {
                continue;
            }
            int maxValue = _RefWashUpLimit.Uplimit;
            percentAttra += (washAttrAdd / maxValue);
        }

        //结晶Num=结晶系数 * 装备洗练数值总和的比例(已经*10000，为了更好运算)
        int cyrstalNum = (int)((percentAttra * 100f) * AttrRateToStone) / 10000;
        //结晶的总价值
        ret += (cyrstalNum * StoneToCrystal / 10000f);

        // In the stone step, the fraction sum times 100 times the stone factor is truncated to int
        // and divided by 10000 in integers. A sum of 1.0 with a factor of 250 gives 25000 / 10000
        // = 2 stones, so remainders are dropped before the stone-to-crystal factor per 10000 is
        // applied.
        return ret;
    }

    /// <summary>
    /// Rounds the raw price up and clamps it between the configured minimum and maximum; with no
    /// selection, or an item that is neither card nor equipment, it returns the minimum. With a
    /// minimum of 10 and a maximum of 500, 3.2 becomes 4 and then 10, and 612.1 becomes 500.
    /// </summary>
    private int GetRecastCostCrystal()
    {
        int MinCrystalCost = RefCardrebirthfactor.GetRef("MinCrystalCost").ValueList[0];
        int MaxCrystalCost = RefCardrebirthfactor.GetRef("MaxCrystalCost").ValueList[0];
        if (recastObj == null)
        {
            return MinCrystalCost;
        }

        float spent = 0f;

        if (recastObj.itemType == Recyle_ItemType.Card)
        {
            spent = CalcRecastCardCostCrystal();
        }
        else if (recastObj.itemType == Recyle_ItemType.Equip)
        {
            spent = CalcRecastEquipCostCrystal();
        }
        else
        {
            Debug.LogError("出错了,只能重生卡牌和装备.");
        }

        int cost = Mathf.CeilToInt(spent);
        cost = Mathf.Max(cost, MinCrystalCost);
        return ( cost > MaxCrystalCost ) ? MaxCrystalCost : cost;
    }

    /// <summary>
    /// Adds the integer value of every product type that the card holds and the player kept; the
    /// sum is sent as the rebirth type of the card request. Returns 0 when no type qualifies.
    /// </summary>
    private int GetCardRecastProducesValue()
    {
        int ret = 0;
        foreach (var key in selectedTypeList.Keys)
        {
            if (stateTable[key] && selectedTypeList[key])
            {
                ret += (int)key;
            }
        }
        return ret;
    }

    /// <summary>
    /// Does nothing without a selection or when the currency check fails; otherwise asks for
    /// confirmation, showing the item name and price. On OK, a card request carries the combined
    /// product value and an equipment request only the id.
    /// </summary>
    private void OnExcuseRecast()
    {
        if (recastObj == null)
        {
            return;
        }
        if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, curCrystalCost, true))
        {
            string tooltip = string.Format(GameMessage.GetLang("Recyle_Recast_Warnning_Tip"), recastObj.GetName(), curCrystalCost);
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(tooltip, GameMessage.GetLang("Cancel"),
                GameMessage.GetLang("OK"), UnityEngineExtends.DoNothing, () =>
                {
                    if (recastObj.itemType == Recyle_ItemType.Card)
                    {
                        int rebirthType = GetCardRecastProducesValue();
                        Singleton<RecyleMgr>.Instance.Send_C0319_CardRebirth(recastObj.sid, rebirthType);
                    }
                    else
                    {
                        Singleton<RecyleMgr>.Instance.Send_C031e_EquipRebirth(recastObj.sid);
                    }
                    btnRecast.isEnabled = false;
                });
        }
    }

    /// <summary>
    /// On success, the rebirth effect plays on the preview icon with the UI shaded. When it
    /// finishes, the shade lifts, the selection is cleared, the list reloads and the result window
    /// opens. Any other result changes nothing here.
    /// </summary>
    private void S0319_CardRebirth(NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_CardRebirth.data>();
        if (data.result == core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            UINormalEffect effect = UINormalEffect.BeginEffect(_baseWnd, Recast_Effect_Name, selectedItem.sptIcon.gameObject
                , 0, 3, true);
            UIEffectControl.Instance.ShadeNGUI(true);
            EventDelegate.Add(effect.OnFinished, () =>
                {
                    UIEffectControl.Instance.ShadeNGUI(false);
                    RecastObj = null;
                    itemListView.RefreshListView();
                    SellResultData sellResultData = new SellResultData(data.recycleItem, Recyle_ViewType.Card, Recyle_Type.Recast);
                    BaseWindowWrapper<RecyleSuccessWindow>.instance.OpenSuccessWindow(sellResultData);
                });
        }

    }

    /// <summary>
    /// Same flow as the card reply, with the shade turned on before the effect starts.
    /// </summary>
    private void S031e_EquipRebirth(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_EquipRebirth.data>();
        if (data.result == core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            
            UIEffectControl.Instance.ShadeNGUI(true);
            UINormalEffect effect = UINormalEffect.BeginEffect(_baseWnd, Recast_Effect_Name, selectedItem.sptIcon.gameObject
               , 0, 3, true);
            EventDelegate.Add(effect.OnFinished, () =>
            {
                UIEffectControl.Instance.ShadeNGUI(false);
                RecastObj = null;
                itemListView.RefreshListView();
                SellResultData sellResultData = new SellResultData(data.recycleItem, Recyle_ViewType.Card, Recyle_Type.Recast);
                BaseWindowWrapper<RecyleSuccessWindow>.instance.OpenSuccessWindow(sellResultData);
            });
        }
    }
    #endregion

    #endregion

    #region listView action

    /// <summary>
    /// Unmarks the previous row, then assigns through the setter; clicking the item already chosen
    /// clears the selection, so the clicked row is marked only when a selection remains.
    /// </summary>
    private void OnClickItem(RecyleItemBase _group, RecyleItemData _itemData, int _index)
    {
        if (recastObj != null)
        {
            RecyleItemBase lastSelectItem = itemListView.GetItemGroup(recastObj);
            if (lastSelectItem != null)
            {
                lastSelectItem.SetSelectedFlag(false);
            }
        }

        RecastObj = _itemData;
        _group.SetSelectedFlag(recastObj != null);
    }

    /// <summary>
    /// Called with a row and its data on the list's wrap-enter event; the mark is set by reference,
    /// so only a row holding the chosen item shows it.
    /// </summary>
    private void OnCardEnterEvent(RecyleItemBase _group, RecyleItemData _itemData, int _index)
    {
        _group.SetSelectedFlag(ReferenceEquals(recastObj, _itemData));
    }
    private void OnCardOutEvent(RecyleItemBase _group, RecyleItemData _itemData, int _index)
    {
    }

    /// <summary>
    /// After the list reloads, the chosen item's row is marked again if it is still present, and
    /// the empty-list sprite shows when there is no data.
    /// </summary>
    private void OnRefreshListView()
    {
        if (recastObj != null)
        {
            RecyleItemBase selectGroup = itemListView.GetItemGroup(recastObj);
            if (selectGroup != null)
            {
                selectGroup.SetSelectedFlag(true);
            }
        }
        sptIfNoEquip.gameObject.SetActive(itemListView.wrapData.Count == 0);
    }

    /// <summary>
    /// A currency update only recolors the price; the amount itself is not recomputed.
    /// </summary>
    void OnCurrencyChange(NetworkPacket _packet)
    {
        RefreshCostPriceColor();
    }
    #endregion

    /// <summary>
    /// 重生选择的生成类型的控件。
    /// </summary>
    public class ProductTypeGroup
    {
        /// <summary>
        /// 保存引用
        /// </summary>
        public GameObject parent;
        /// <summary>
        /// The toggle's button on the same object; it is disabled when the product is not
        /// available.
        /// </summary>
        public UIButtonEx button;

        /// <summary>
        /// 解锁状态
        /// </summary>
        public bool unlock;

        /// <summary>
        /// 生产物的类型
        /// </summary>
        public CardRebirthType productType;

        /// <summary>
        /// 标示是否选中的Checkmark
        /// </summary>
        public UISprite sptCheckMark;

        /// <summary>
        /// Expects a child named Checkmark and a UIButtonEx on the object itself.
        /// </summary>
        public ProductTypeGroup(CardRebirthType _productType, GameObject _parent)
        {
            this.parent = _parent;
            productType = _productType;
            sptCheckMark = _parent.GetChildControl<UISprite>("Checkmark");
            button = _parent.GetComponent<UIButtonEx>();
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="_unlock">解锁状态</param>
        /// <param name="_selected">是否默认选中</param>
        public void SetGroupValue(bool _unlock,bool _selected, EventDelegate.Callback del)
        {
            // EventDelegate.Set replaces the earlier click handlers, so rebinding on each refresh
            // leaves exactly one.
            this.unlock = _unlock;
            button.isEnabled = _unlock;
            sptCheckMark.gameObject.SetActive(_selected);
            EventDelegate.Set(button.onClick, del);
        }
    }
}
