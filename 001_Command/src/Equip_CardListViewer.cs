/*
 * Drives the horizontal card carousel of the equipment window with a fixed pool of five card
 * groups. Init builds the pool from the first five children of the "UIGrid" child. Reset and
 * RefreshListView rebuild the filtered, sorted card list and choose plain grid layout for fewer
 * than five cards or endless wrapping for five or more. While wrapping, OnUpdateItem refills each
 * recycled group from startCardIdx. Every clip move rescales the groups by distance from the
 * centre, makes the largest the selected card, and reports it to EquipWindow.CurrentCard.
 */
using System.Collections.Generic;
using UnityEngine;


public class Equip_CardListViewer
{
    /// <summary>
    /// Size of the group pool; Init reads this many grid children, and the card count is compared
    /// with it to choose looping.
    /// </summary>
    public const int Card_Group_Max_Count = 5;
    public UIPanel cardListPanel;
    private UIScrollBar scrollBar;
    private UIGrid uiGrid;
    private UICustomWrapContent wrapContent;
    /// <summary>
    /// Last direction and item index handled by OnUpdateItem, used to skip repeated notifications;
    /// None and -1 mean nothing handled yet.
    /// </summary>
    UICustomWrapContent.MoveDirection lstDir;
    int lstIdx = -1;
    private BaseWindow window;
    private GameObject parentPanel;
    public List<Equip_UICardGroup> equip_CardGroupList = new List<Equip_UICardGroup>();
    /// <summary>
    /// Sum of the panel's and grid's local x, refreshed before each Tick so every group can turn
    /// its local x into panel space.
    /// </summary>
    public float leftOffset;
    /// <summary>
    /// Half the panel's view width, the x at which a group reaches the largest computed scale.
    /// </summary>
    public float centerX;
    private SelectCardChange onSelectUICardChange;

    public List<CardInfo> cardInfoList = new List<CardInfo>();
    public CardInfo firstCard;
    public Equip_UICardGroup lastSelectUICardGroup;
    public CardInfo curSelectedCard;
    public Equip_UICardGroup curCardGroup;
    /// <summary>
    /// Index in cardInfoList of the card held by the leftmost logical group when looping;
    /// OnUpdateItem shifts it, and looping start or close resets it to 0.
    /// </summary>
    public int startCardIdx;

    public delegate void SelectCardChange(Equip_UICardGroup _selectUICardGroup);

    public void Init(GameObject _panel, BaseWindow _window)
    {
        if (_panel == null)
        {
            Debug.LogError("卡牌列表不存在或查找层级错误");
            return;
        }
        window = _window;
        parentPanel = _panel;
        cardListPanel = parentPanel.GetComponent<UIPanel>();
        centerX = cardListPanel.GetViewSize().x / 2;
        GameObject scrollGO = parentPanel.transform.parent.gameObject;
        scrollBar = scrollGO.GetChildControl<UIScrollBar>("prefab_ScrollBar");
        scrollBar.gameObject.SetActive(false);
        uiGrid = parentPanel.GetComponentInChildrenFast<UIGrid>();
        // Sorting is off so the grid keeps the child order that the pool indices follow.
        uiGrid.sorting = UIGrid.Sorting.None;
        Transform gridTran = parentPanel.transform.FindChild("UIGrid");
        // Init card group
        equip_CardGroupList.Clear();
        for (int i = 0; i < Card_Group_Max_Count; ++i)
        {
            Equip_UICardGroup equip_CardGroup = new Equip_UICardGroup();
            equip_CardGroup.equip_CardListViewer = this;
            equip_CardGroup.idx = i;
            // Group i binds to grid child i; OnUpdateItem later indexes this list with the wrap
            // item's index.
            equip_CardGroup.InitGroup(gridTran.GetChild(i).gameObject);
            // Groups stay hidden until a refresh fills them.
            equip_CardGroup.topCardView.SetActive(false);
            equip_CardGroupList.Add(equip_CardGroup);
        }
        onSelectUICardChange = OnCardGroupChanged;
        wrapContent = parentPanel.GetComponentInChildrenFast<UICustomWrapContent>();
        wrapContent.enabled = true;
        this.startCardIdx = 0;
    }

    public void Reset()
    {
        PrepareCardData();
        int cardCount = cardInfoList.Count;
        // Four or fewer cards use the plain grid, and five or more enable endless wrapping; no
        // group is refilled here.
        ToggleCustomWrap(cardCount>=Card_Group_Max_Count);
    }

    /// <summary>
    /// 将列表中对应的卡牌拖到视口中心
    /// </summary>
    /// <param name="_card"></param>
    public void AutoFocusCard(CardInfo _card)
    {
        if (_card == null)
        {
            return;
        }
        int cnt = equip_CardGroupList.Count;
        for (int i = 0; i < cnt; ++i)
        {
            // Matches on the group's sid, so the card is found wherever recycling has placed it; a
            // card not in any group is ignored.
            if (equip_CardGroupList[i].sid == _card.sId)
            {
                equip_CardGroupList[i].ScrollToCenter();
                break;
            }
        }
    }

    public void RefreshListView(CardInfo _lockObj = null)
    {
        PrepareCardData();
        int cnt = cardInfoList.Count;
        ToggleCustomWrap(cnt >= Card_Group_Max_Count);
        RefreshCardList();
        // With no card to keep in view, the first sorted card is centred.
        if (_lockObj == null)
        {
            _lockObj = firstCard;
        }
        AutoFocusCard(_lockObj);
    }

    public void RefreshCardList()
    {
        int cnt = cardInfoList.Count;
        // With fewer cards than groups, the first cnt groups show cards and the rest are hidden
        // and emptied; otherwise only the first five cards are placed, in order.
        if (cnt < Card_Group_Max_Count)
        {
            for (int i = 0; i < cnt; ++i)
            {
                CardInfo card = cardInfoList[i];
                equip_CardGroupList[i].topCardView.SetActive(true);
                equip_CardGroupList[i].SetCardGroup(card, window);
            }
            for (int i = cnt; i < Card_Group_Max_Count; ++i)
            {
                equip_CardGroupList[i].topCardView.SetActive(false);
                equip_CardGroupList[i].SetCardGroup(null, window);
            }
        }
        else
        {
            for (int i = 0; i < Card_Group_Max_Count; ++i)
            {
                CardInfo card = cardInfoList[i];
                equip_CardGroupList[i].topCardView.SetActive(true);
                equip_CardGroupList[i].SetCardGroup(card, window);
            }
        }
    }

    /// <summary>
    /// Unlike RefreshCardList, this keeps the focused card in the current group when looping by
    /// laying the five cards out around it.
    /// </summary>
    public void RefreshCardList_Loop(CardInfo _card)
    {
        if (_card == null)
        {
            _card = firstCard;
        }
        lstDir = UICustomWrapContent.MoveDirection.None;
        lstIdx = -1;
        int cnt = cardInfoList.Count;
        if (cnt < Card_Group_Max_Count)
        {
            for (int i = 0; i < cnt; ++i)
            {
                CardInfo card = cardInfoList[i];
                equip_CardGroupList[i].topCardView.SetActive(true);
                equip_CardGroupList[i].SetCardGroup(card, window);
            }
            for (int i = cnt; i < Card_Group_Max_Count; ++i)
            {
                equip_CardGroupList[i].topCardView.SetActive(false);
                equip_CardGroupList[i].SetCardGroup(null, window);
            }

            foreach (Equip_UICardGroup card in equip_CardGroupList)
            {
                // Relies on curSelectedCard having been set by OnCardGroupChanged.
                if (card.sid == curSelectedCard.sId)
                {
                    card.ScrollToCenter();
                    break;
                }
            }
        }
        else
        {
            if (_card != null)
            {
                // Steps back two places with wrap-around so the focused card lands in the middle
                // of five. Example: with 7 cards and _card at index 1, 1→0→6 gives startCardIdx 6,
                // and the groups take cards 6,0,1,2,3.
                int tmpIdx = cardInfoList.IndexOf(_card);
                tmpIdx--;
                if (tmpIdx < 0)
                {
                    tmpIdx = cardInfoList.Count - 1;
                }
                tmpIdx--;
                if (tmpIdx < 0)
                {
                    tmpIdx = cardInfoList.Count - 1;
                }
                startCardIdx = tmpIdx;
            }
            else
            {
                startCardIdx = 0;
            }
            // 保证当前选中的卡牌不移动到界面外
            int gIdx = curCardGroup.idx;
            gIdx--;
            if (gIdx < 0)
            {
                gIdx = Card_Group_Max_Count - 1;
            }
            gIdx--;
            if (gIdx < 0)
            {
                gIdx = Card_Group_Max_Count - 1;
            }
            for (int i = 0; i < Card_Group_Max_Count; ++i)
            {
                int dataIdx = i + startCardIdx;
                // One subtraction wraps enough here because startCardIdx is below Count, i is
                // below five, and this branch has at least five cards.
                if (dataIdx > cardInfoList.Count - 1)
                {
                    dataIdx -= cardInfoList.Count;
                }
                int uiIdx = i + gIdx;
                if (uiIdx > Card_Group_Max_Count - 1)
                {
                    uiIdx -= Card_Group_Max_Count;
                }
                CardInfo card = cardInfoList[dataIdx];
                equip_CardGroupList[uiIdx].topCardView.SetActive(true);
                equip_CardGroupList[uiIdx].SetCardGroup(card, window);
            }
        }
        AutoFocusCard(_card);
    }

    public void OnPreClose()
    {
        // 关闭时卡组设为初始状态
        SpringPanel.Begin(parentPanel.gameObject, Vector3.zero, 30f);
    }

    public void OnClose()
    {
        // Detaches the handlers that ToggleCustomWrap assigns; the next ToggleCustomWrap assigns
        // them again.
        wrapContent.onPanelClipMove -= OnClippingMoved;
        wrapContent.onUpdateItem -= OnUpdateItem;
        foreach (Equip_UICardGroup card in equip_CardGroupList)
        {
            card.SetCardGroup(null, window);
            card.topCardView.SetActive(false);
        }
        this.startCardIdx = 0;
    }

    public Equip_UICardGroup GetCardGroup(CardInfo _card)
    {
        if (_card == null)
        {
            return null;
        }
        foreach (Equip_UICardGroup card in equip_CardGroupList)
        {
            if (card.card != null && card.card.sId == _card.sId)
            {
                return card;
            }
        }
        return null;
    }

    public void ToggleCustomWrap(bool _endless)
    {
        // Needs Init first. Both callbacks are assigned with =, not added, so repeated calls leave
        // one handler each.
        wrapContent.NeedLoop = _endless;
        // The grid is disabled while looping so that only the wrap content positions the items.
        uiGrid.enabled = !_endless;
        wrapContent.onPanelClipMove = OnClippingMoved;
        wrapContent.onUpdateItem = OnUpdateItem;
        wrapContent.SortAlphabetically();

        if (_endless)
        {
            wrapContent.AddClipMoveEvent();
            // Looping restarts from card 0 with no remembered move.
            this.startCardIdx = 0;
            lstDir = UICustomWrapContent.MoveDirection.None;
            lstIdx = -1;
        }
    }

    private void OnUpdateItem(UICustomWrapContent.ItemMoveUpdateData _moveData)
    {
        // The same direction and item twice in a row count as one move.
        if (lstDir == _moveData.dir && lstIdx == _moveData.Idx)
        {
            return;
        }
        lstDir = _moveData.dir;
        lstIdx = _moveData.Idx;
        CardInfo data = null;
        switch (_moveData.dir)
        {
            case UICustomWrapContent.MoveDirection.Left:
                {
                    // Moving left advances the window one card, and the recycled item becomes the
                    // new right end. Example: 7 cards with startCardIdx 5 becomes 6, and the item
                    // shows card (6+4+7)%7 = 3.
                    startCardIdx++;
                    if (startCardIdx > cardInfoList.Count - 1)
                    {
                        startCardIdx = 0;
                    }
                    int cnt = cardInfoList.Count;
                    int dataIdx = (startCardIdx + Card_Group_Max_Count - 1 + cnt) % cnt;
                    data = cardInfoList[dataIdx];
                }
                break;
            case UICustomWrapContent.MoveDirection.Right:
                {
                    // Moving right steps back one card with wrap-around, and the recycled item
                    // becomes the new left end, showing the card at startCardIdx.
                    startCardIdx--;
                    if (startCardIdx < 0)
                    {
                        startCardIdx = cardInfoList.Count - 1;
                    }
                    data = cardInfoList[startCardIdx];
                }
                break;
        }
        Equip_UICardGroup group = equip_CardGroupList[_moveData.Idx];
        // The moved item object is rebound to the group at its index before being filled.
        group.InitGroup(_moveData.item);
        group.SetCardGroup(data, window);
    }

    void OnClippingMoved(UIPanel _panel)
    {
        // Scales are updated first so SetSelectedCardGroup compares the new values.
        CaculateItemScale();
        SetSelectedCardGroup();
    }

    /// <summary>
    /// 获取最大Scale的卡组
    /// </summary>
    /// <returns></returns>
    private Equip_UICardGroup GetMaxScaleUIGroup()
    {
        Equip_UICardGroup card = null;
        for (int i = 0; i < equip_CardGroupList.Count; ++i)
        {
            if (card == null)
            {
                card = equip_CardGroupList[i];
            }
            else
            {
                // Strict less-than keeps the earliest group on ties; an empty pool returns null.
                if (card.scaleGO.transform.localScale.x < equip_CardGroupList[i].scaleGO.transform.localScale.x)
                {
                    card = equip_CardGroupList[i];
                }
            }
        }
        return card;
    }

    private void SetSelectedCardGroup()
    {
        Equip_UICardGroup card = GetMaxScaleUIGroup();
        if (card == null)
        {
            return;
        }
        // The chosen group is set to scale 1, above the 0.95 cap of refeshScale, and it gets the
        // click handler.
        card.scaleGO.transform.localScale = new Vector3(1, 1);
        card.AddOnClickEvent();
        // The change callback fires only when the largest group differs from the last one, and at
        // that point the previous group loses its click handler.
        if (!ReferenceEquals(lastSelectUICardGroup, card))
        {
            if (lastSelectUICardGroup != null)
            {
                lastSelectUICardGroup.RemoveOnClickEvent();
            }
            lastSelectUICardGroup = card;
            if (onSelectUICardChange != null)
            {
                onSelectUICardChange(card);
            }
        }
    }

    private void CaculateItemScale()
    {
        leftOffset = cardListPanel.transform.localPosition.x + uiGrid.gameObject.transform.localPosition.x;
        for (int i = 0; i < equip_CardGroupList.Count; ++i)
        {
            equip_CardGroupList[i].Tick();
        }
    }

    private void OnCardGroupChanged(Equip_UICardGroup _cardGroup)
    {
        if (_cardGroup == null)
        {
            return;
        }
        // An empty group never becomes current, so curSelectedCard keeps the last real card.
        if (_cardGroup.card == null)
        {
            return;
        }

        curCardGroup = _cardGroup;
        curSelectedCard = _cardGroup.card;

        BaseWindowWrapper<EquipWindow>.instance.CurrentCard = _cardGroup.card;
    }

    private void PrepareCardData()
    {
        cardInfoList.Clear();
        foreach (CardInfo card in Singleton<CardListMgr>.Instance.cardList)
        {
            if (card.IsShowInEquipWnd())
            {
                cardInfoList.Add(card);
            }
        }
        cardInfoList.Sort(CardInfo.CompareCard);
        if (cardInfoList.Count > 0)
        {
            firstCard = cardInfoList[0];
        }
        else
        {
            // With no cards, firstCard keeps its previous value.
            return;
        }

        // With exactly four cards, the last moves to the front: A,B,C,D becomes D,A,B,C, while
        // firstCard, taken before the move, stays A.
        if (cardInfoList.Count == 4)
        {
            CardInfo _card = cardInfoList[3];
            cardInfoList.RemoveAt(3);
            cardInfoList.Insert(0, _card);
        }
    }
}
