/*
 * Keeps the player's card manual: unlocked card ids, sorted card lists built lazily per element,
 * per-element "new card" markers mirrored into LocalSave, and per-camp skill info derived from how
 * many unlocked cards each camp has. Init must run first, because it registers the two network
 * handlers and creates the CampSkillInfo entries that RefreshCampskill indexes without checking.
 * The load handler replaces the unlock list, rebuilds the new-card record from local save and
 * recounts every camp. The unlock handler appends one card and bumps only that card's camp count.
 * Clear unregisters the handlers.
 */
using RenreVio;
using c2g;
using System.Collections.Generic;
using core;
using core.ProtoEnum;
using System;

public class CardManualMgr : Singleton<CardManualMgr>
{
    /// <summary>
    /// 本地记录已解锁过的新卡的保存键
    /// 0.userId 1.cardType
    /// </summary>
    public string Local_Save_Key = "CardManual_NewCard_{0}_{1}";

    /// <summary>
    /// 解锁过的卡牌ID列表
    /// </summary>
    public List<int> unlockCardsList = new List<int>();
    /// <summary>
    /// 卡牌信息表
    /// </summary>
    public Dictionary<ElementType, List<CardManualData>> cardManualTable = new Dictionary<ElementType, List<CardManualData>>();
    /// <summary>
    /// 新卡牌的记录表
    /// </summary>
    public Dictionary<ElementType, List<int>> newCardRecord = new Dictionary<ElementType, List<int>>();

    /// <summary>
    /// 玩家联盟技能列表
    /// </summary>
    public Dictionary<CampType, CampSkillInfo> campSkillList = new Dictionary<CampType, CampSkillInfo>();
    // 未及时刷新的卡牌
    public Dictionary<CampType, int> campCardUnlocks = new Dictionary<CampType, int>();
    /// <summary>
    /// Counts all manual cards regardless of element, building and caching the ElementType.None
    /// list on first use.
    /// </summary>
    public int TotalHeroCard
    {
        get
        {

            List<CardManualData> cardList = null;
            this.cardManualTable.TryGetValue(ElementType.None, out cardList);
            if (cardList == null)
            {
                cardList = this.GetTargetElementCardList(ElementType.None);
            }
            return cardList.Count;
        }
    }

    /// <summary>
    /// Set only by OnUnlockCard, and only when the VersionMgr flag is on; nothing in this class
    /// resets it.
    /// </summary>
    public bool isNewCard = false;
    public void Init()
    {
        // Each handler is keyed by a pair of numbers, and Clear must pass the same pairs and
        // delegates to remove them.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 58, this.OnUnlockCard, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 59, this.OnLoadCardManual, true);
        // Every CampType gets an entry here, which RefreshCampskill relies on when it indexes
        // campSkillList directly.
        foreach (CampType campType in Enum.GetValues(typeof(CampType)))
        {
            campSkillList[campType] = new CampSkillInfo();
        }
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 58, this.OnUnlockCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 59, this.OnLoadCardManual);
    }

    private void OnUnlockCard(NetworkPacket _msg)
    {
        c2g.S_UnlockCard.data msg = _msg.GetPacketData<c2g.S_UnlockCard.data>();
        if (!msg.success)
        {
            return;
        }
        // A repeated unlock is logged and dropped, so the camp count and the new-card record are
        // not incremented twice.
        if (unlockCardsList.Contains(msg.cardId))
        {
            UnityEngine.Debug.LogError("duplicate cardId. cardId: " + msg.cardId + " already unlock.");
            return;
        }
        this.unlockCardsList.Add(msg.cardId);
        this.AddNewCardRecord(msg.cardId);
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            isNewCard = true;
        }
        // Updates one camp count incrementally, rather than recounting the whole list as the load
        // handler does.
        RefreshCampCardList(msg.cardId);
    }

    private void OnLoadCardManual(NetworkPacket _msg)
    {
        c2g.S_LoadCardManual.data msg = _msg.GetPacketData<c2g.S_LoadCardManual.data>();
        this.unlockCardsList.Clear();
        this.unlockCardsList.AddRange(msg.cardIdList);
        newCardRecord.Clear();
        // The four element lists are recreated empty before ApplyLocalSaveNewCard refills them
        // from local save, so GetNewCardRecord finds a key for these elements.
        newCardRecord[ElementType.Earth] = new List<int>();
        newCardRecord[ElementType.Water] = new List<int>();
        newCardRecord[ElementType.Wind] = new List<int>();
        newCardRecord[ElementType.Fire] = new List<int>();
        this.ApplyLocalSaveNewCard();

        // Camp counts are rebuilt from scratch here, which the later incremental updates in
        // RefreshCampCardList depend on.
        this.RefreshCampSkillList();
    }

    /// <summary>
    /// 发送查看卡牌图鉴的请求
    /// </summary>
    public void Send_LoadCardManual()
    {
        Launch.session.Send(make_C023b_LoadCardManual.Make());
    }

    /// <summary>
    /// 获取卡牌来源的关卡信息列表
    /// </summary>
    /// <param name="levels"></param>
    /// <returns></returns>
    public List<RefLevel> GetSourceLevels(List<int> levels)
    {
        List<RefLevel> levelList = new List<RefLevel>();
        if (levels == null)
        {
            return levelList;
        }

        for (int i = 0; i < levels.Count; ++i)
        {
            int levelId = levels[i];
            RefLevel level = null;
            // -1 is not a table level, so a placeholder RefLevel named "Augury" is built for it.
            // Ids with no table entry are skipped, so the result can be shorter than the input.
            if (levelId == -1)
            {
                level = new RefLevel();
                level.LevelID = -1;
                level.Name = "Augury";
            }
            else
            {
                level = RefLevel.GetRefLevel(levelId);
            }
            if (level == null)
            {
                continue;
            }
            levelList.Add(level);
        }
        return levelList;
    }

    /// <summary>
    /// 根据元素类型获取卡牌套装列表
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<CardManualData> GetTargetElementCardList(ElementType _type)
    {

        // Each element's list is built once and cached in cardManualTable. ElementType.None
        // collects every manual card regardless of element.
        List<CardManualData> cardList = null;
        cardManualTable.TryGetValue(_type, out cardList);
        if (cardList == null)
        {
            cardList = new List<CardManualData>();
            foreach (RefCard _card in Singleton<RefDataMgr>.Instance.card.Values)
            {
                if (!CheckIsBelongToCardManual(_card))
                    continue;
                if (_type == ElementType.None || RefCard.GetAttachType(_card.ElementID) == _type)
                {
                    cardList.Add(new CardManualData(_card));
                }
            }
            // Reorders by star level and places each linked awakened card right after its base
            // card; the unsorted list passed in is emptied by this call.
            cardList = GetRefCardSortList(cardList);
            cardManualTable[_type] = cardList;
        }
        return cardList;
    }

    /// <summary>
    /// 获取对应联盟的卡牌列表
    /// </summary>
    /// <param name="_cardList"></param>
    /// <param name="_campType"></param>
    /// <returns></returns>
    public List<CardManualData> GetTargetCampCardList(List<CardManualData> _cardList, CampType _campType)
    {
        List<CardManualData> campList = new List<CardManualData>();
        for (int i = 0; i < _cardList.Count; i++)
        {
            if (_cardList[i].card.CampType == _campType)
            {
                campList.Add(_cardList[i]);
            }
        }
        return campList;
    }

    /// <summary>
    /// 根据装备ID获取卡牌宿命列表
    /// </summary>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public List<CardManualData> GetEquipFateList(int equipId)
    {
        List<CardManualData> cardList = this.GetTargetElementCardList(ElementType.None);

        List<CardManualData> filterFateList = new List<CardManualData>();
        int count = cardList.Count;
        for (int i = 0; i < count; i++)
        {
            CardManualData cardItem = cardList[i];
            // A card is added at most once, because the inner loop breaks on the first fate whose
            // NeedEquipID contains the equipment. Awakened cards are never added.
            for (int j = 0; j != cardItem.card.FateID.Count; ++j)
            {
                RefCardFate fate = RefCardFate.GetCardFate(cardItem.card.FateID[j]);
                if (fate == null)
                {
                    continue;
                }
                if (fate.NeedEquipID.Contains(equipId) && !cardItem.card.IsAwaken)
                {
                    filterFateList.Add(cardItem);
                    break;
                }
            }
        }
        return filterFateList;
    }

    private bool CheckIsBelongToCardManual(RefCard _card)
    {
        // StarLevel needs at least two entries because CardManualData reads StarLevel[1]. The ID
        // bounds are exclusive, so 1000 is left out and 1001 is kept.
        return _card.StarLevel.Count >= 2 && _card.IsShowCardManual && _card.ID > 1000 && _card.ID < 3000;
    }

    /// <summary>
    /// 根据卡牌ID获取卡牌数据
    /// </summary>
    /// <param name="_cardID"></param>
    /// <returns></returns>
    public CardManualData GetCardManualData(int _cardID)
    {
        // Linear search over the cached full list; returns null for a card that is not in the
        // manual.
        List<CardManualData> cardList = GetTargetElementCardList(ElementType.None);
        foreach (CardManualData card in cardList)
        {
            if (card.card.ID == _cardID)
            {
                return card;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取排序后的列表
    /// </summary>
    /// <param name="_origCardList"></param>
    /// <returns></returns>
    public List<CardManualData> GetRefCardSortList(List<CardManualData> _origCardList)
    {
        List<CardManualData> recordCardList = new List<CardManualData>();
        if (_origCardList == null)
        {
            return recordCardList;
        }

        // _origCardList is sorted in place and emptied as its items move to recordCardList.
        _origCardList.Sort(CardManualData.ComparerCard_StarLevel);
        CardManualData item = null;
        CardManualData linkItem = null;
        while (_origCardList.Count > 0)
        {
            item = _origCardList[0];
            recordCardList.Add(item);
            _origCardList.Remove(item);

            // After each non-awakened card with a ConnectionID, the awakened card with that ID is
            // pulled forward from the remaining items. Example: with A, B and C at the same star
            // level, where A links to awakened C, the sorted order A, B, C becomes A, C, B.
            if (!item.card.IsAwaken && item.card.ConnectionID != 0)
            {
                for (int i = 0; i < _origCardList.Count; i++)
                {
                    if (!_origCardList[i].card.IsAwaken)
                    {
                        continue;
                    }
                    if (_origCardList[i].card.ID == item.card.ConnectionID)
                    {
                        linkItem = _origCardList[i];
                        recordCardList.Add(linkItem);
                        _origCardList.Remove(linkItem);
                        break;
                    }
                }
            }
        }
        return recordCardList;
    }

    /// <summary>
    /// 获取联盟技能
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public CampSkillInfo GetCampSkill(CampType _type)
    {
        // Init adds every CampType, so after Init this lookup finds an entry.
        CampSkillInfo skillInfo = null;
        if (this.campSkillList.TryGetValue(_type, out skillInfo))
            return skillInfo;
        return null;
    }

    /// <summary>
    /// 刷新联盟技能
    /// </summary>
    private void RefreshCampSkillList()
    {
        // Recounts unlocked cards per camp; ids missing from the card table are ignored. For
        // example, unlocks a, b, c with a and b in one camp give that camp a count of 2.
        campCardUnlocks.Clear();
        foreach (int id in unlockCardsList)
        {
            RefCard refCard = RefCard.GetCardData(id);
            if (refCard == null)
            {
                continue;
            }
            if (!campCardUnlocks.ContainsKey(refCard.CampType))
            {
                campCardUnlocks[refCard.CampType] = 1;
            }
            else
            {
                ++campCardUnlocks[refCard.CampType];
            }
        }
        RefreshCampskill();
    }
    /// <summary>
    /// 刷新联盟技能列表
    /// </summary>
    /// <param name="_refId">卡牌ref Id</param>
    private void RefreshCampCardList(int _refId)
    {
        // Adds one unlock to its camp's existing tally, which must already reflect earlier unlocks
        // as set up by RefreshCampSkillList on load.
        RefCard refCard = RefCard.GetCardData(_refId);
        if (refCard == null)
        {
            return;
        }
        if (!campCardUnlocks.ContainsKey(refCard.CampType))
        {
            campCardUnlocks[refCard.CampType] = 1;
        }
        else
        {
            ++campCardUnlocks[refCard.CampType];
        }
        RefreshCampskill();
    }

    /// <summary>
    /// 刷新联盟技能
    /// </summary>
    private void RefreshCampskill()
    {
        // Every camp is refreshed, including camps with no unlocks, which use count 0. SetData
        // clears the info when GetCampSkill returns null or a zero BuffLevel.
        foreach (CampType campType in Enum.GetValues(typeof(CampType)))
        {
            int count = 0;
            if (campCardUnlocks.ContainsKey(campType))
            {
                count = campCardUnlocks[campType];
            }
            this.campSkillList[campType].SetData(RefCampSkill.GetCampSkill(campType, count));
        }
    }

    /// <summary>
    /// 获取本地记录的已解锁过的新卡
    /// </summary>
    public void ApplyLocalSaveNewCard()
    {
        // A card counts as new when a LocalSave key exists for the current MJUser and that card;
        // only the key's presence is checked, not its stored value.
        List<CardManualData> cardList = GetTargetElementCardList(ElementType.None);
        foreach (CardManualData cardItem in cardList)
        {
            // The second format slot is filled with the card ID.
            string localKey = string.Format(Local_Save_Key, Singleton<Account_MJ>.Instance.MJUser, cardItem.card.ID);
            if (LocalSave.HasKey(localKey))
            {
                AddNewCardRecord(cardItem.card);
            }
        }
    }

    /// <summary>
    /// 添加新卡记录
    /// </summary>
    /// <param name="_refId"></param>
    public void AddNewCardRecord(int _refId)
    {
        RefCard refCard = RefCard.GetCardData(_refId);
        AddNewCardRecord(refCard);
    }

    /// <summary>
    /// 添加新卡记录
    /// </summary>
    /// <param name="_newCard"></param>
    public void AddNewCardRecord(RefCard _newCard)
    {
        if (_newCard == null)
        {
            return;
        }
        ElementType _type = RefCard.GetAttachType(_newCard.ElementID);
        // Creates the element's list if it is missing, so elements beyond the four set up on load
        // can also hold records.
        if (!newCardRecord.ContainsKey(_type))
        {
            newCardRecord[_type] = new List<int>();
        }
        // Duplicates are ignored. Each new entry is also written to LocalSave, so it is restored
        // on the next load until DelNewCardRecord deletes the key.
        if (!newCardRecord[_type].Contains(_newCard.ID))
        {
            newCardRecord[_type].Add(_newCard.ID);
            string localKey = string.Format(Local_Save_Key, Singleton<Account_MJ>.Instance.MJUser, _newCard.ID);
            // 一键记录
            LocalSave.SetInt(localKey, _newCard.ID);
        }
    }

    /// <summary>
    /// 删除新卡记录
    /// </summary>
    /// <param name="_refId">卡牌refId</param>
    public void DelNewCardRecord(int _refId)
    {
        RefCard refCard = RefCard.GetCardData(_refId);
        ElementType _type = RefCard.GetAttachType(refCard.ElementID);
        if (!newCardRecord.ContainsKey(_type))
        {
            return;
        }
        if (!newCardRecord[_type].Contains(_refId))
        {
            return;
        }
        newCardRecord[_type].Remove(_refId);
        string localKey = string.Format(Local_Save_Key, Singleton<Account_MJ>.Instance.MJUser, _refId);
        LocalSave.DeleteKey(localKey);
        // Fires only when a record was actually removed, and passes the card row rather than its
        // id.
        if (null != onDelNewCardRecord)
        {
            onDelNewCardRecord(refCard);
        }
    }

    /// <summary>
    /// Static callback shared by all instances and not touched by Clear.
    /// </summary>
    public static Action<RefCard> onDelNewCardRecord;

    /// <summary>
    /// 获取对应元素类型的新卡记录
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<int> GetNewCardRecord(ElementType _type)
    {
        // _type is mapped through GetAttachType before the lookup. The indexer throws for an
        // element with no list, so callers depend on the lists created on load or by
        // AddNewCardRecord.
        return newCardRecord[RefCard.GetAttachType(_type)];
    }

    /// <summary>
    /// 检查是否拥有新卡
    /// </summary>
    /// <returns></returns>
    public bool CheckHasNewCard()
    {
        // Returns true as soon as any element holds at least one record.
        foreach (List<int> cardList in newCardRecord.Values)
        {
            if (cardList.Count > 0)
            {
                return true;
            }
        }
        return false;
    }
}
