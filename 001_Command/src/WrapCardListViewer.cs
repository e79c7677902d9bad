using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A card list in an endless scroll view: the cards of viewCardType, less those Predicate picks
/// and those outside the camp and element toggles, ordered by Sort. wrapCardList[i] is the group
/// of card wrapData[i]; the groups that show an item object are filled as they scroll in.
/// </summary>
public class WrapCardListViewer<T> where T : UIBaseCardGroup, new()
{
    public UIPanel cardListPanel;
    public UIScrollView scrollView;
    public UIWrapItem wrapGrid;

    public OwnCardType viewCardType = OwnCardType.Self;
    public CampType ToggleCampType = CampType.None;
    public ElementType ToggleElementType = ElementType.None;

    public List<CardInfo> wrapData = new List<CardInfo>();
    public List<T> wrapCardList = new List<T>();

    public delegate void CardGroupNotify(T _group, CardInfo _card, int _index);
    public CardGroupNotify ItemWrapOutEvent, ItemWrapEnterEvent, ItemClickEvent;
    /// <summary>A card for which Predicate is true is left out.</summary>
    public Predicate<CardInfo> Predicate;
    public Comparison<CardInfo> Sort;

    public void Init(UIPanel _panel)
    {
        if (_panel == null)
        {
            Debug.LogError("卡牌列表panel不存在或查找层级错误");
            return;
        }
        cardListPanel = _panel;
        wrapGrid = _panel.gameObject.GetComponentInChildrenFast<UIWrapItem>();
        scrollView = _panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        wrapGrid.updateItem = UpdateScrollView;
    }

    private List<CardInfo> GetSourceCards()
    {
        switch (viewCardType)
        {
            case OwnCardType.Mercenary:
                List<CardInfo> others = new List<CardInfo>(Singleton<GuildMercenaryMgr>.Instance.mercenaryList);
                others.RemoveAll(Singleton<GuildMercenaryMgr>.Instance.selfMercenaryList.Contains);
                return others;
            case OwnCardType.AllMercenary:
                return new List<CardInfo>(Singleton<GuildMercenaryMgr>.Instance.mercenaryList);
            default:
                return new List<CardInfo>(Singleton<CardListMgr>.Instance.cardList);
        }
    }

    public void RefreshListView()
    {
        wrapData = GetSourceCards();
        wrapData.RemoveAll(card => card.cardData == null
            || (ToggleCampType != CampType.None && card.cardData.CampType != ToggleCampType)
            || !card.cardData.IsElement(ToggleElementType));
        if (Predicate != null) wrapData.RemoveAll(Predicate);
        if (Sort != null) wrapData.Sort(Sort);

        wrapCardList = new List<T>();
        for (int i = 0; i < wrapData.Count; i++)
        {
            T group = new T();
            group.card = wrapData[i];
            wrapCardList.Add(group);
        }
        wrapGrid.allItemCount = wrapData.Count;
        wrapGrid.ResetPosition();
    }

    void UpdateScrollView(GameObject _item, int _oldIndex, int _curIndex)
    {
        if (_curIndex >= wrapData.Count) return;

        if (ItemWrapOutEvent != null && _oldIndex != _curIndex && _oldIndex < wrapData.Count)
        {
            ItemWrapOutEvent(wrapCardList[_oldIndex], wrapData[_oldIndex], _oldIndex);
        }
        T group = wrapCardList[_curIndex];
        CardInfo card = wrapData[_curIndex];
        group.InitGroup(_item);
        group.SetCardGroupValue(card);
        EventDelegate.Set(group.groupButton.onClick, () => { ClickItem(card); });
        if (ItemWrapEnterEvent != null)
        {
            ItemWrapEnterEvent(group, card, _curIndex);
        }
    }

    /// <summary>
    /// Redraws the group of _card if it is on screen.
    /// </summary>
    public void RefreshCardView(CardInfo _card)
    {
        T group = GetCardGroup(_card);
        if (group != null && group.parent != null)
        {
            group.SetCardGroupValue(_card);
        }
    }

    public void ClickItem(CardInfo _card)
    {
        int index = IndexOf(_card);
        if (ItemClickEvent != null && index >= 0)
        {
            ItemClickEvent(wrapCardList[index], wrapData[index], index);
        }
    }

    /// <summary>
    /// The group of _card (matched by sid), or null when the card is not listed.
    /// </summary>
    public T GetCardGroup(CardInfo _card)
    {
        int index = IndexOf(_card);
        return index >= 0 ? wrapCardList[index] : null;
    }

    /// <summary>
    /// Sets (or with an empty id clears) the check mark of _card's group if it is on screen.
    /// </summary>
    public void SetCheckSprite(CardInfo _card, string _iconID = "")
    {
        T group = GetCardGroup(_card);
        if (group != null && group.parent != null)
        {
            group.SetCheckSprite(_iconID);
        }
    }

    private int IndexOf(CardInfo _card)
    {
        if (_card == null) return -1;
        return wrapData.FindIndex(card => card.sId == _card.sId);
    }
}
