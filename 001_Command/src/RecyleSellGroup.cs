/*
 * Lets the player pick up to ten cards or unequipped equipment items from a scrolling list, shows
 * them in a slot strip with their total gold price, and sends them to the server to be sold.
 * OnInitUI wires the widgets once; SetActive then registers the response handler and picks the
 * list tab each time the group is shown. Every change to the selection dictionary goes through
 * ShowOnSellList, which redraws the slots, the count, the price and the button states. A
 * successful server reply starts a chained effect sequence whose last callback clears the
 * selection and opens the reward window. OnSellItemGroup is the pooled view for one slot in the
 * strip.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using RenreVio;
using c2g;
using core;

public class RecyleSellGroup : RecyleBaseGroup
{
    private BaseWindow _parentWnd;
    private UIButton btnConfirmSell;
    private UIButton btnQuickPutIn;
    private UILabelEx lblTip1;
    private UILabelEx lblGold;
    private UISprite sptIfNoEquip;
    private UIGrid sellsGrip;
    private UILabelEx lblSellNum;

    private GameObject sellTemplate;
    private UIEventTrigger buttonSpend;
    private UISprite sellListBg;
    private Color origColor;

    /// <summary>
    /// Index 0 is the card tab and index 1 the equip tab; the buttons and toggles are looked up on
    /// the same two objects.
    /// </summary>
    private UIButton[] btnRecyleType = new UIButton[2];
    private UIToggle[] tgeItemType = new UIToggle[2];
    private WrapRecyleItemListViewer<RecyleItemGroup> itemListView = new WrapRecyleItemListViewer<RecyleItemGroup>();
    /// <summary>
    /// Current selection, keyed by item type plus sid so a card and an equip sharing a sid stay
    /// separate entries. Its size is capped at 10 by CheckUnRecahMaxCount and the quick put-in
    /// loops.
    /// </summary>
    private Dictionary<RecyleItemID, RecyleItemData> sellDataList = new Dictionary<RecyleItemID, RecyleItemData>();
    /// <summary>
    /// Slot pool that only grows; entries beyond the selection size are hidden rather than
    /// destroyed.
    /// </summary>
    private List<OnSellItemGroup> sellsList = new List<OnSellItemGroup>();

    private SellResultData sellResult;
    /// <summary>
    /// True while the sell effect sequence runs; CheckQuickPutIn returns false while it is set.
    /// </summary>
    private bool isPlayerEffect;
    /// <summary>
    /// One-shot flag set by OnSetTgeItemType so the next SetActive(true) opens the equip tab, then
    /// reset there.
    /// </summary>
    private bool isAutoEnter;
    private UILabelEx ownAmountLabel;
    public override void OnInitUI(RecyleWindow _window, GameObject _parent)
    {
        base.OnInitUI(_window, _parent);
        _parentWnd = _window;
        lblTip1 = _parent.GetChildControl<UILabelEx>("Lbl_Tips");
        origColor = lblTip1.color;
        lblSellNum = _parent.GetChildControl<UILabelEx>("Lbl_SelectedNum");
        sptIfNoEquip = _parent.GetChildControl<UISprite>("UISv_CardList/Spt_IfNoEquip");
        lblGold = _parent.GetChildControl<UILabelEx>("Container_Reward/Lbl_Gold");
        itemListView.Init(_parent.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        _window.subUIPanels.Add(itemListView.itemListPanel);

        sellsGrip = _parent.GetChildControl<UIGrid>("SelectCard/UIGrid");
        sellsGrip.animateSmoothly = false;

        sellTemplate = _parent.GetChildControl<Transform>("SelectCard/Prefab_SpendCard").gameObject;
        sellTemplate.SetActive(false);

        // Clicking anywhere on the selected-item strip removes one item from the selection through
        // CancelSellItem.
        buttonSpend = _parent.GetChildControl<Transform>("SelectCard").AddMissingComponent<UIEventTrigger>();
        EventDelegate.Set(buttonSpend.onClick, CancelSellItem);

        sellListBg = _parent.GetChildControl<UISprite>("SelectCard/Spt_Bg");

        // card and equip
        btnRecyleType[0] = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Hero");
        EventDelegate.Set(btnRecyleType[0].onClick, delegate()
        {
            itemListView.ViewType = Recyle_ViewType.Card;
            // Switching tabs also switches the owned-amount label between the card count and the
            // equipment count.
            RefreshAmount(null);
        });

        btnRecyleType[1] = _parent.GetChildControl<UIButton>("UISv_CardList/Tge_Equip");
        EventDelegate.Set(btnRecyleType[1].onClick, delegate()
            {
                itemListView.ViewType = Recyle_ViewType.Equip;
                RefreshAmount(null);
            });

        tgeItemType[0] = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Hero");
        tgeItemType[1] = _parent.GetChildControl<UIToggle>("UISv_CardList/Tge_Equip");

        btnConfirmSell = _parent.GetChildControl<UIButton>("Btn_Sell");
        btnQuickPutIn = _parent.GetChildControl<UIButton>("Btn_OneKeySelect");
        EventDelegate.Set(btnConfirmSell.onClick, OnConfirmSell);
        EventDelegate.Set(btnQuickPutIn.onClick, OnQuickPutIn);

        //拥有数量
        ownAmountLabel = _parent.GetChildControl<UILabelEx>("Lbl_CardAmount");

    }
    public override void Refresh()
    {
        RefreshAmount(null);
        // Clear resets the displayed count and gold but not sellDataList, so the confirm button
        // stays enabled if a selection is still held.
        Clear();
    }

    public void RefreshAmount(object[] _objs)
    {
        switch (itemListView.ViewType)
        {
            case Recyle_ViewType.Card:
                ownAmountLabel.text = Singleton<CardListMgr>.Instance.CardCountView();
                break;
            case Recyle_ViewType.Equip:
                int avaiableCount = Singleton<ItemMgr>.Instance.GetAllUnEquipedCount();
                // NGUI colour tags: green while the unequipped count is within the limit, red
                // above it. With a limit of 100 and 120 items the label reads [FF0000]120[-]/100.
                string color = avaiableCount <= Singleton<GameSettingMgr>.Instance.limitEquipNum ? "[00FF00]" : "[FF0000]";
                ownAmountLabel.text = color + avaiableCount + "[-]/" + Singleton<GameSettingMgr>.Instance.limitEquipNum;
                break;
        }
        
    }

    public override void Clear()
    {
        base.Clear();
        sptIfNoEquip.gameObject.SetActive(false);
        SetSellCount(0);
        lblGold.text = "0";
        isPlayerEffect = false;
        // Enabled from the real selection size, even though the count label has just been set to
        // 0.
        btnConfirmSell.isEnabled = sellDataList.Count > 0;
    }

    public override void SetActive(bool _active)
    {
        base.SetActive(_active);
        if (_active)
        {
            // Listens for the recycle response only while this group is visible; the else branch
            // unregisters the same handler.
            Singleton<ProtolHandler>.Instance.RegisterHandler(3, 26, S031a_RecycleItem, false);
            
            itemListView.recyleType = Recyle_Type.Sell;
            //刚开始进来时设置list type
            if (!isAutoEnter)
            {
                itemListView.ViewType = Recyle_ViewType.Card;
                tgeItemType[0].value = true;
            }
            else
            {
                isAutoEnter = false;
                itemListView.ViewType = Recyle_ViewType.Equip;
                tgeItemType[1].value = true;
            }
            itemListView.ItemClickEvent = OnClickItem;
            itemListView.ItemWrapEnterEvent = OnCardEnterEvent;
            itemListView.ItemWrapOutEvent = OnCardOutEvent;
            // Fires OnRefreshListView after each list rebuild so quick put-in and the empty-list
            // sprite follow the new data.
            EventDelegate.Add(itemListView.RefreshCallback, OnRefreshListView);
            Refresh();
            itemListView.RefreshListView();
        }
        else
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 26, S031a_RecycleItem);
            // Hiding the group drops the selection and hides every slot, so nothing carries over
            // to the next visit.
            sellDataList.Clear();
            foreach (OnSellItemGroup item in sellsList)
            {
                item.Active(false);
            }
        }
    }

    protected override void OnOpenRuleWnd()
    {
        base.OnOpenRuleWnd();
        BaseWindowWrapper<RecyleRuleWindow>.instance.OpenWindow(Recyle_Type.Sell);
    }

    #region Private function
    private void RefreshDetail()
    {
        // Recomputes the count label, gold total and confirm button from sellDataList; called at
        // the end of each ShowOnSellList.
        lblTip1.SetActive(true);

        int count = sellDataList.Count;
        SetSellCount(count);
        SetSellPrice();

        btnConfirmSell.isEnabled = count>0;
    }
    private void SetSellCount(int _count)
    {
        // The limit 10 is written here and again in CheckUnRecahMaxCount, CheckQuickPutIn and both
        // quick put-in loops. Three items show as 3/10, and 10 turns the label red.
        lblSellNum.text = string.Format("{0}/{1}", _count, 10);
        if (_count >= 10) { lblSellNum.color = Color.red; }
        else { lblSellNum.color = origColor; }
    }
    private void SetSellPrice()
    {
        int gold = 0;
        // Total is the sum of GetPrice over the selection, so an empty selection shows 0.
        foreach (RecyleItemData item in sellDataList.Values)
        {
            gold += item.GetPrice();
        }
        lblGold.text = gold.ToString();
    }

    /// <summary>
    /// Returns true while there is room for one more item; at 10 it shows the MoreThanMax tip and
    /// returns false.
    /// </summary>
    private bool CheckUnRecahMaxCount()
    {
        if (sellDataList.Count >= 10)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("MoreThanMax") });
            return false;
        }
        return true;
    }

    /// <summary>
    /// Click handler for a list entry: removes the item if it is already selected, otherwise adds
    /// it unless the cap is reached, in which case nothing changes.
    /// </summary>
    public void ToggleOnSell(RecyleItemGroup _cardGroup, RecyleItemData _itemData)
    {
        RecyleItemID key = new RecyleItemID(_itemData.itemType, _itemData.sid);
        if (sellDataList.ContainsKey(key))
        {
            _cardGroup.SetSelectedFlag(false);
            sellDataList.Remove(key);
        }
        else
        {
            if (!CheckUnRecahMaxCount()) { return; }

            _cardGroup.SetSelectedFlag(true);
            sellDataList.Add(key, _itemData);
        }
        ShowOnSellList();
    }

    private void ShowOnSellList()
    {
        // Slots are filled in the dictionary's enumeration order, one slot per selected item.
        List<RecyleItemData> list = new List<RecyleItemData>(sellDataList.Values);
        for (int i = 0; i < list.Count; i++)
        {
            OnSellItemGroup grp = null;
            if (i >= sellsList.Count)
            {
                grp = new OnSellItemGroup();
                GameObject child = sellsGrip.gameObject.AddChild(sellTemplate);
                grp.InitGroup(child);
                sellsList.Add(grp);
            }

            grp = sellsList[i];
            grp.Active(true);
            grp.SetGroupValue(list[i]);
            // Eight-digit zero padding (00000000, 00000001, ...) makes the names compare in the
            // same order as the indices.
            grp.parent.name = i.ToString("D8");
            // Each slot takes the next free depth under the grid's parent, and SetDepth then
            // stacks background, portrait and quality at +1, +2 and +3.
            int depth = NGUITools.CalculateNextDepth(sellsGrip.transform.parent.gameObject);
            grp.SetDepth(depth);
        }
        for (int i = list.Count; i < sellsList.Count; i++)
        {
            sellsList[i].Active(false);
        }
        sellsGrip.Reposition();

        RefreshDetail();
        // Recomputed after each change so the quick put-in button turns off once the selection
        // reaches 10; the quick put-in loops rely on this to stop.
        btnQuickPutIn.isEnabled = CheckQuickPutIn();
    }

    private void CancelSellItem()
    {
        if (sellDataList.Count <= 0) { return; }

        // Removes whichever entry comes last when the dictionary values are enumerated, then
        // clears the highlight on its list entry if that entry is currently shown.
        List<RecyleItemData> list = new List<RecyleItemData>(sellDataList.Values);
        RecyleItemData card = list[list.Count - 1];
        RecyleItemID id = new RecyleItemID(card.itemType, card.sid);
        sellDataList.Remove(id);
        ShowOnSellList();

        OnRecyleItemSelected(card, false);
    }

    private void OnConfirmSell()
    {
        if (sellDataList.Count == 0) { BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("Recyle_Sell_PutInCard") }); return; }
        // Splits the selection into card ids and equip ids for the request; each sid is cast from
        // long to int.
        List<int> cardIDS = new List<int>();
        List<int> equipIDS = new List<int>();
        foreach (RecyleItemData item in sellDataList.Values)
        {            
            if (item.itemType == Recyle_ItemType.Card)
            {
                cardIDS.Add((int)item.sid);
            }
            else if (item.itemType == Recyle_ItemType.Equip)
            {
                equipIDS.Add((int)item.sid);
            }
        }

        Singleton<RecyleMgr>.Instance.Send_C031a_RecycleItem(cardIDS, equipIDS);
        // Stays disabled until the effect sequence ends and RefreshDetail recomputes it from the
        // cleared selection.
        btnConfirmSell.isEnabled = false;
    }

    /// <summary>
    /// Quick put-in is allowed only when no effect is running, the list has entries, and the
    /// selection is below 10.
    /// </summary>
    private bool CheckQuickPutIn()
    {
        if (isPlayerEffect) { return false; }
        if (itemListView.wrapData.Count == 0) { return false; }
        if (sellDataList.Count >= 10) { return false; }
        return true;
    }

    private void OnQuickPutIn()
    {
        if (itemListView.ViewType == Recyle_ViewType.Card)
        {
            QuickPutInCard();
        }
        else if (itemListView.ViewType == Recyle_ViewType.Equip)
        {
            QuickPutInEquip();
        }
    }

    //Card
    private void QuickPutInCard()
    {
        // Auto-selects only basic cards: quality at most 1, star level not above the first entry
        // of the card's StarLevel table, and level 1. Stops when the selection is full or the
        // button has turned off.
        int totalCount = itemListView.wrapData.Count;
        for (int i = 0; i < itemListView.wrapData.Count; i++)
        {
            int spaceCount = 10 - sellDataList.Count;
            if (spaceCount <= 0) { break; }

            if (!btnQuickPutIn.isEnabled) { break; }

            int sid = (int)itemListView.wrapData[i].sid;
            RecyleItemID id = new RecyleItemID(Recyle_ItemType.Card, sid);
            if (sellDataList.ContainsKey(id)) { continue; }

            CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(sid);
            if (card == null) { continue; }
            if (card.quality > 1 || card.starLevel > card.cardData.StarLevel[0]) { continue; }
            if (card.level > 1) { continue; }

            sellDataList.Add(id, itemListView.wrapData[i]);
            // Redrawn after each addition, which recomputes btnQuickPutIn.isEnabled and so ends
            // the loop once 10 items are held.
            ShowOnSellList();
            OnRecyleItemSelected(itemListView.wrapData[i], true);
        }
        // Counts listed cards still unselected. With 15 cards listed and 4 eligible, 4 are added,
        // 11 remain, the button stays enabled, and the ManualAddCard tip is shown.
        int nocountCount = totalCount - GetSelectedCount();
        if (btnQuickPutIn.isEnabled && nocountCount > 0)
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("ManualAddCard") });
    }

    //Equip
    private void QuickPutInEquip()
    {
        int totalCount = itemListView.wrapData.Count;
        for (int i = 0; i < totalCount; i++)
        {
            int spaceCount = 10 - sellDataList.Count;
            if (spaceCount <= 0) { break; }

            if (!btnQuickPutIn.isEnabled) { break; }

            long sid = itemListView.wrapData[i].sid;
            RecyleItemID id = new RecyleItemID(Recyle_ItemType.Equip, sid);
            if (sellDataList.ContainsKey(id)) { continue; }

            EquipInfo equip = Singleton<ItemMgr>.Instance.GetEquipInfo(sid);
            // Skips equipment with no info or with any enhancement applied.
            if (equip == null || equip.enhanceLevel > 0) { continue; }

            sellDataList.Add(id, itemListView.wrapData[i]);
            ShowOnSellList();
            OnRecyleItemSelected(itemListView.wrapData[i], true);
        }
        int nocountCount = totalCount - GetSelectedCount();
        if (btnQuickPutIn.isEnabled && nocountCount > 0)
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("ManualAddCard") });
    }

    //选中recyle_item
    private void OnRecyleItemSelected(RecyleItemData itemData, bool _selected)
    {
        // The item may have no group while scrolled out of view; OnCardEnterEvent restores its
        // highlight when it comes back.
        RecyleItemGroup itemGrp = itemListView.GetItemGroup(itemData);
        if (itemGrp != null) { itemGrp.SetSelectedFlag(_selected); }
    }

    /// <summary>
    /// Counts only items in the current list that are selected; selections from the other tab are
    /// not included.
    /// </summary>
    private int GetSelectedCount()
    {
        int result = 0;
        foreach (RecyleItemData data in itemListView.wrapData)
        {
            RecyleItemID id = new RecyleItemID(data.itemType, data.sid);
            if (sellDataList.ContainsKey(id))
            {
                result++;
            }
        }
        return result;
    }
    #endregion

    #region PlayerEffect function
    /// <summary>
    /// First step of the sell effect. It blocks quick put-in, fades each slot out after a 1 s delay
    /// over 0.5 s, dims the UI, and plays the sell effect on the strip background. After 0.8 s it
    /// starts step 2.
    /// </summary>
    IEnumerator PlayerEffect_Step_1()
    {
        isPlayerEffect = true;


        foreach (OnSellItemGroup item in sellsList)
        {
            item.FadeOut(1.0f, 0.5f);
        }

        UIEffectControl.Instance.ShadeNGUI(true);
        UINormalEffect.BeginEffect(_parentWnd, "UI_SellItem_F", sellListBg.gameObject, 0f, 1.2f, true);

        yield return new WaitForSeconds(0.8f);

        PlayerEffect_Step_2();
    }
    /// <summary>
    /// Plays a gold-fly effect along the Gold_Fly_Path path (0.2 s delay, 0.6 s travel) and chains
    /// step 3 to its finish. The large depth keeps it drawn above other UI.
    /// </summary>
    void PlayerEffect_Step_2()
    {
        UIPathEffect eff = UIPathEffect.BeginEffect(_parentWnd, "UI_Card_LevelUp_M", sellListBg.gameObject, iTween.Hash("path", iTweenPath.GetPath("Gold_Fly_Path"), "delay", 0.2, "time", 0.6f), true);
        EventDelegate.Add(eff.OnFinished, PlayerEffect_Step_3);
        eff.ForceBringToFront(1000000);
    }
    /// <summary>
    /// Ends the dimming and plays a second effect on the gold label of the resource bar window.
    /// When that finishes, the callback clears the selection, refreshes the list, lifts the effect
    /// lock and opens the reward window with the stored sellResult.
    /// </summary>
    void PlayerEffect_Step_3()
    {
        UIEffectControl.Instance.ShadeNGUI(false);
        UILabel lblGold = BaseWindowWrapper<PlayerResourceBarWindow>.instance.MainGold.value;
        UINormalEffect eff = UINormalEffect.BeginEffect(BaseWindowWrapper<PlayerResourceBarWindow>.instance, "UI_SellItem_S", lblGold.gameObject, 0f, 0.5f, true);

        EventDelegate.Add(eff.OnFinished, () =>
        {
            sellDataList.Clear();
            ShowOnSellList();
            itemListView.RefreshListView();

            isPlayerEffect = false;
            btnQuickPutIn.isEnabled = CheckQuickPutIn();

            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(sellResult.itemList);
        });
        eff.ForceBringToFront(1000000);
    }
    #endregion

    #region Net function
    //成功回收卡牌消息返回
    void S031a_RecycleItem(NetworkPacket _msg)
    {
        c2g.S_RecycleItem.data data = _msg.GetPacketData<c2g.S_RecycleItem.data>();
        if (data.result != core.ProtoEnum.ItemRecycleResult.ITEM_RECYCLE_SUCCESS)
        {
            return;
        }

        //回收成功
        core.RecycleItemInfo.data itemdata = new core.RecycleItemInfo.data();
        itemdata.gold = data.gold;
        sellResult = new SellResultData(itemdata, Recyle_ViewType.CardAndEqup, Recyle_Type.Sell);
        // The coroutine runs on the parent window's MonoBehaviour, because this group is not a
        // component itself.
        _parentWnd.uiWindow.StartCoroutine(PlayerEffect_Step_1());
    }
    #endregion

    #region Event

    private void OnClickItem(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
        ToggleOnSell(_group, _itemData);
    }

    /// <summary>
    /// List entries are recycled while scrolling, so each entry that scrolls into view is marked
    /// again if its item is in the selection.
    /// </summary>
    private void OnCardEnterEvent(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
        RecyleItemID id = new RecyleItemID(_itemData.itemType, _itemData.sid);
        if (sellDataList.ContainsKey(id))
        {
            _group.SetSelectedFlag(true);
        }
    }

    private void OnCardOutEvent(RecyleItemGroup _group, RecyleItemData _itemData, int _index)
    {
    }
    private void OnRefreshListView()
    {
        btnQuickPutIn.isEnabled = CheckQuickPutIn();
        // Shows the empty-list sprite when the current tab has no items.
        sptIfNoEquip.gameObject.SetActive(itemListView.wrapData.Count == 0);
    }
    #endregion

    /// <summary>
    /// 设置toggle状态
    /// </summary>
    public void OnSetTgeItemType()
    {
        // Call before the group is activated so that activation opens the equip tab instead of the
        // card tab.
        isAutoEnter = true;
    }
}

/// <summary>
/// Pooled slot in the selected-item strip, showing one item's portrait, background and quality
/// frame.
/// </summary>
public class OnSellItemGroup : UIGroup
{
    public long sid;
    public UISprite portrait;
    public UISprite quality;
    public UISprite sptBg;

    /// <summary>
    /// Adds a click trigger to the slot root and caches the three sprites that SetGroupValue,
    /// SetDepth and Active use.
    /// </summary>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        portrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
        quality = _parent.GetChildControl<UISprite>("Spt_Quality");
        sptBg = _parent.GetChildControl<UISprite>("Spt_Bg");
    }

    /// <summary>
    /// recycle设置
    /// </summary>
    public void SetGroupValue(RecyleItemData _sell)
    {
        // A null item stores sid 0 and clears the sprites instead of showing an item.
        sid = _sell != null ? _sell.sid : 0;
        if (_sell == null)
        {
            ClearGroup();
        }
        else
        {
            parent.SetActive(true);
            bool isChip = _sell.item.IsChip();
            // Chip items use the Advanced sprite type for the portrait and background; other items
            // use Sliced.
            portrait.type = isChip ? UIBasicSprite.Type.Advanced : UIBasicSprite.Type.Sliced;
            sptBg.type = isChip ? UIBasicSprite.Type.Advanced : UIBasicSprite.Type.Sliced;
            sptBg.gameObject.SetActive(true);
            RefIcon.SetSprite(portrait, ItemMgr.GetItemIconID(_sell.item.ItemType, _sell.item.ItemID));
            // Sets a default quality frame first; the switch below replaces it for each item type.
            SetQuality(_sell.item.quality, isChip);

            switch (_sell.itemType)
            {
                case Recyle_ItemType.Card:
                    CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)_sell.sid);
                    if (card != null)
                    {
                        // Cards take their frame from the player's card info: an awakened card
                        // gets the awaken icon, otherwise the icon for the card's own quality. If
                        // no card info is found, the frame set by SetQuality is kept.
                        RefIcon.SetSprite(quality, card.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(card.quality));
                    }
                    break;
                case Recyle_ItemType.CardChip:
                    RefIcon.SetSprite(quality, isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_sell.item.quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(_sell.item.quality));
                    break;
                case Recyle_ItemType.Equip:
                    RefIcon.SetSprite(quality, isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_sell.item.quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(_sell.item.quality));

                    break;
                case Recyle_ItemType.EquipChip:
                    RefIcon.SetSprite(quality, isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_sell.item.quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(_sell.item.quality));
                    break;
            }
        }
    }

    public void SetQuality(int _quality, bool _isChip)
    {
        // Does nothing if the quality sprite was not found in InitGroup.
        if (quality == null) { return; }

        RefIcon.SetSprite(quality, _isChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(_quality) : Singleton<GeneralDefine>.Instance.GetQualityIcon(_quality));
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        // Empties both sprites and hides the background, leaving an empty slot.
        RefIcon.SetSprite(portrait, string.Empty);
        RefIcon.SetSprite(quality, string.Empty);
        sptBg.gameObject.SetActive(false);
    }

    public void SetDepth(int _depth)
    {
        // Background, portrait and quality are stacked in that order above the given base depth.
        sptBg.depth = _depth + 1;
        portrait.depth = _depth + 2;
        quality.depth = _depth + 3;
    }

    public TweenAlpha FadeOut(float _delay, float _duration)
    {
        // Tweens the slot's alpha to 0 after the delay and hides it once the tween finishes.
        TweenAlpha result = TweenAlpha.Begin(parent, _duration, 0);
        result.delay = _delay;
        EventDelegate.Add(result.onFinished, () =>
        {
            Active(false);
        });
        return result;
    }

    public void Active(bool _active)
    {
        parent.SetActive(false);
        if (!_active)
        {
            // Hidden slots get their depths reset to 0; ShowOnSellList assigns new ones when the
            // slot is used again.
            sptBg.depth = 0;
            portrait.depth = 0;
            quality.depth = 0;
        }
        else
        {
            // A zero-length tween sets the alpha straight back to 1, undoing an earlier FadeOut.
            TweenAlpha.Begin(parent, 0, 1);
        }
    }
}
