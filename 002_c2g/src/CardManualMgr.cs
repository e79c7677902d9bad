/*
 * Tracks the player's card collection for the card catalog: the card ids the server reports as
 * unlocked, catalog lists per element built lazily from the RefCard table and cached, per-element
 * lists of cards still marked new, and camp skills whose level depends on how many unlocked cards
 * each camp has. Init must run first, because it registers the two packet handlers and creates the
 * CampSkillInfo that RefreshCampskill indexes for every CampType. A load packet replaces the
 * unlock list, resets the new-card lists and recounts the camps from scratch, while an unlock
 * packet appends one card and adds one to its camp's count. New-card marks are mirrored to
 * LocalSave under a key built from the player id and the card id, so ApplyLocalSaveNewCard can
 * restore them after a reload.
 */
using c2g;
using RenreVio;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 需要显示图鉴，保底为2星阵容卡。
/// </summary>
public class CardManualMgr : PluginSingleton<CardManualMgr>
{
	/// <summary>
	/// Set to true on an unlock only when VersionMgr.enFaceBook is set; nothing in this class sets
	/// it back to false.
	/// </summary>
	public bool isNewCard;

    /// <summary>
    /// Filled with the player id and then the card id, so player 100 and card 1205 give
    /// "CardManual_NewCard_100_1205"; when marks are restored, only whether the key exists is
    /// checked.
    /// </summary>
    public string Local_Save_Key = "CardManual_NewCard_{0}_{1}";

    /// <summary>
    /// Unlocked ids reported by the server; OnUnlockCard rejects ids already in the list, which
    /// keeps the per-camp counts equal to what a full recount would give.
    /// </summary>
    public List<int> unlockCardsList = new List<int>();
    /// <summary>
    /// Cache keyed by element, where ElementType.None holds every catalog card; an entry is built
    /// on its first request and is never invalidated here, and each key holds its own
    /// CardManualData objects.
    /// </summary>
    public Dictionary<ElementType, List<CardManualData>> cardManualTable = new Dictionary<ElementType, List<CardManualData>>();
    /// <summary>
    /// Ids of cards still flagged new, grouped by the element that RefCard.GetAttachType gives for
    /// each card.
    /// </summary>
    public Dictionary<ElementType, List<int>> newCardRecord = new Dictionary<ElementType, List<int>>();

    /// <summary>
    /// After Init this holds one entry per CampType, and the entries are updated in place through
    /// SetData rather than replaced.
    /// </summary>
    public Dictionary<CampType, CampSkillInfo> campSkillList = new Dictionary<CampType, CampSkillInfo>();
    /// <summary>
    /// Number of unlocked cards per camp; a missing key means zero.
    /// </summary>
    public Dictionary<CampType, int> campCardUnlocks = new Dictionary<CampType, int>();

    /// <summary>
    /// Invoked with the card's RefCard only after a new-card mark has actually been removed, never
    /// on calls that change nothing.
    /// </summary>
    public static Action<RefCard> onDelNewCardRecord;

    public CardManualMgr()
    {

    }

    /// <summary>
    /// Counts the catalog cards of all elements, not the unlocked ones, and builds the None list on
    /// first use.
    /// </summary>
    public int TotalHeroCard
    {
        get
        {
            List<CardManualData> rList1 = null;
            cardManualTable.TryGetValue(ElementType.None, out rList1);
            if (rList1 == null)
            {
                rList1 = GetTargetElementCardList(ElementType.None);
            }
            return rList1.Count;
        }
    }

	public void Init()
    {
		// Clear unregisters these same two id pairs, so any change here has to be made there as
		// well.
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 58, new ProtolHandler.NetMessageHandler(OnUnlockCard), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 59, new ProtolHandler.NetMessageHandler(OnLoadCardManual), true);
        // RefreshCampskill indexes campSkillList for every enum value, so without this loop it
        // would throw KeyNotFoundException.
        foreach (CampType _item in Enum.GetValues(typeof(CampType)))
        {
            campSkillList[_item] = new CampSkillInfo();
        }
    }

    public void Clear()
    {
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 58, new ProtolHandler.NetMessageHandler(OnUnlockCard));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 59, new ProtolHandler.NetMessageHandler(OnLoadCardManual));
    }



    /// <summary>
    /// Handles one unlock. A failed result is ignored, and an id that is already unlocked is logged
    /// and dropped before any state changes, so the card is never marked new twice and its camp is
    /// never counted twice. The camp count is then raised by one instead of recounting the whole
    /// list.
    /// </summary>
    private void OnUnlockCard(NetworkPacket _msg)
    {
        c2g.S_UnlockCard.data data = _msg.GetPacketData<c2g.S_UnlockCard.data>();
        if (!data.success)
        {
            return;
        }

        if (unlockCardsList.Contains(data.cardId))
        {
            Debug.LogError("duplicate cardId. cardId: " + data.cardId + " already unlock.");
            return;
        }

        unlockCardsList.Add(data.cardId);
        // Besides the in-memory mark, this also writes the card's LocalSave key.
        AddNewCardRecord(data.cardId);
		if (PluginSingleton<VersionMgr>.Instance.enFaceBook)
		{
			isNewCard = true;
		}

		RefreshCampCardList(data.cardId);
    }

    /// <summary>
    /// Replaces the unlock list instead of merging into it, and resets the new-card record to empty
    /// lists for Earth, Water, Wind and Fire, which GetNewCardRecord needs because it indexes the
    /// dictionary directly. LocalSave keys are left in place, so ApplyLocalSaveNewCard has to run
    /// after this method; if it ran before, the Clear below would wipe what it restored.
    /// </summary>
    private void OnLoadCardManual(NetworkPacket _msg)
    {
        c2g.S_LoadCardManual.data data = _msg.GetPacketData<c2g.S_LoadCardManual.data>();
        unlockCardsList.Clear();
        unlockCardsList.AddRange(data.cardIdList);

        newCardRecord.Clear();
        newCardRecord[ElementType.Earth] = new List<int>();
        newCardRecord[ElementType.Water] = new List<int>();
        newCardRecord[ElementType.Wind] = new List<int>();
        newCardRecord[ElementType.Fire] = new List<int>();

        // A full recount is needed because the new list may differ from the old one in any way.
        RefreshCampSkillList();
    }

    /// <summary>
    /// Only sends the request; the unlock list changes when an S_LoadCardManual packet reaches
    /// OnLoadCardManual.
    /// </summary>
    public void Send_LoadCardManual()
    {
        Session.session.Send(make_C023b_LoadCardManual.Make());
    }

    /// <summary>
    /// Maps level ids to RefLevel entries, keeping the input order. -1 is not looked up in the
    /// table but becomes a new entry with LevelID -1 and Name "Augury", and ids with no table entry
    /// are skipped, so [-1, 5, 999] with 999 unknown gives two entries. A null list gives an empty
    /// result.
    /// </summary>
    public List<RefLevel> GetSourceLevels(List<int> levels)
    {
        List<RefLevel> result = new List<RefLevel>();
        if (levels == null)
        {
            return result;
        }

        for (int i = 0; i < levels.Count; i++)
        {
            int _level = levels[i];
            RefLevel _where = null;
            if (_level == -1)
            {
                _where = new RefLevel();
                _where.LevelID = -1;
                _where.Name = "Augury";
            }
            else
            {
                _where = RefLevel.GetRefLevel(_level);
            }
            if (_where == null)
            {
                continue;
            }

            result.Add(_where);
        }
        return result;
    }

    /// <summary>
    /// Builds the list on the first call for an element and afterwards returns that same cached
    /// list, so a caller that modifies it changes the cache. ElementType.None takes every card that
    /// passes CheckIsBelongToCardManual, and any other value keeps only the cards whose ElementID
    /// maps to that element. An element with no cards caches an empty list, so it is not rebuilt on
    /// later calls.
    /// </summary>
    public List<CardManualData> GetTargetElementCardList(ElementType _type)
    {
        List<CardManualData> rResult = null;
        cardManualTable.TryGetValue(_type, out rResult);

        if (rResult == null)
        {
            rResult = new List<CardManualData>();
            foreach (var item in RefCard.card.Values)
            {
                if (!CheckIsBelongToCardManual(item))
                {
                    continue;
                }

                if (_type == ElementType.None || RefCard.GetAttachType(item.ElementID) == _type)
                {
                    rResult.Add(new CardManualData(item));
                }
            }
            // GetRefCardSortList drains rResult and returns a new ordered list, so the variable
            // has to be reassigned here.
            rResult = GetRefCardSortList(rResult);
            cardManualTable[_type] = rResult;
        }
        return rResult;
    }

    /// <summary>
    /// Keeps the cards of one camp in their input order; _cardList must not be null.
    /// </summary>
    public List<CardManualData> GetTargetCampCardList(List<CardManualData> _cardList, CampType _campType)
    {
        List<CardManualData> rResult = new List<CardManualData>();
        for (int i = 0; i < _cardList.Count; i++)
        {
            if (_cardList[i].card.CampType == _campType)
            {
                rResult.Add(_cardList[i]);
            }
        }

        return rResult;
    }

    /// <summary>
    /// Returns the catalog cards that are not awakened and have at least one fate whose NeedEquipID
    /// contains equipId. The break stops at the first matching fate, so each card appears at most
    /// once, and fate ids with no table entry are skipped.
    /// </summary>
    public List<CardManualData> GetEquipFateList(int equipId)
    {
        List<CardManualData> list = GetTargetElementCardList(ElementType.None);
        List<CardManualData> result = new List<CardManualData>();
        int toatalCardNum = list.Count;
        for (int i = 0; i < toatalCardNum; ++i)
        {
            CardManualData data = list[i];
            for (int j = 0; j != data.card.FateID.Count; j++)
            {
                RefCardFate _where = RefCardFate.GetCardFate(data.card.FateID[j]);
                if (_where == null)
                {
                    continue;
                }

                if (_where.NeedEquipID.Contains(equipId)
                    && !data.card.IsAwaken)
                {
                    result.Add(data);
                    break;
                }
            }
        }

        return result;
    }

    private bool CheckIsBelongToCardManual(RefCard _card)
    {
        // A card belongs to the catalog when it has at least two star levels, IsShowCardManual is
        // set and its ID lies between 1001 and 2999; IDs 1000 and 3000 are excluded.
        return _card.StarLevel.Count >= 2
                && _card.IsShowCardManual
                && _card.ID > 1000 && _card.ID < 3000;
    }



    /// <summary>
    /// Searches the cached None list from the start and returns null for an id outside the catalog.
    /// </summary>
    public CardManualData GetCardManualData(int _cardID)
    {
        List<CardManualData> allCards = GetTargetElementCardList(ElementType.None);
        foreach (var item in allCards)
        {
            if (item.card.ID == _cardID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Sorts the input in place with ComparerCard_StarLevel and then drains it, so the caller's
    /// list ends up empty. Cards move to the result in sorted order, and when a card is not
    /// awakened and has a ConnectionID, the awakened card with that ID is pulled out right behind
    /// it. A sorted input [A (ConnectionID 2001), B, C (ID 2001, awakened)] becomes [A, C, B].
    /// </summary>
    public List<CardManualData> GetRefCardSortList(List<CardManualData> _origCardList)
    {
        List<CardManualData> result = new List<CardManualData>();
        if (_origCardList == null)
        {
            return result;
        }

        _origCardList.Sort(CardManualData.ComparerCard_StarLevel);
        CardManualData connectionHero = null;
        CardManualData connectionFate = null;
        while (_origCardList.Count > 0)
        {
            connectionHero = _origCardList[0];
            result.Add(connectionHero);
            _origCardList.Remove(connectionHero);

            if (!connectionHero.card.IsAwaken
                && connectionHero.card.ConnectionID != 0)
            {
                for (int i = 0; i < _origCardList.Count; i++)
                {
                    if (!_origCardList[i].card.IsAwaken)
                    {
                        continue;
                    }
                    if (_origCardList[i].card.ID == connectionHero.card.ConnectionID)
                    {
                        connectionFate = _origCardList[i];
                        result.Add(connectionFate);
                        _origCardList.Remove(connectionFate);
                        break;
                    }
                }
            }
        }

        return result;
    }



    /// <summary>
    /// Returns null only for a CampType that has no entry; after Init every defined enum value has
    /// one.
    /// </summary>
    public CampSkillInfo GetCampSkill(CampType _type)
    {
        CampSkillInfo rResult = null;
        if (campSkillList.TryGetValue(_type, out rResult))
        {
            return rResult;
        }
        return null;
    }

    /// <summary>
    /// Recounts the unlocked cards per camp from scratch and skips ids missing from the card table:
    /// three unlocked cards, two of camp X and one of camp Y, give {X: 2, Y: 1}.
    /// </summary>
    private void RefreshCampSkillList()
    {
        campCardUnlocks.Clear();
        foreach (var item in unlockCardsList)
        {
            RefCard _data = RefCard.GetCardData(item);
            if (_data == null)
            {
                continue;
            }

            if (!campCardUnlocks.ContainsKey(_data.CampType))
            {
                campCardUnlocks[_data.CampType] = 1;
            }
            else
            {
                campCardUnlocks[_data.CampType]++;
            }
        }
        RefreshCampskill();
    }

    /// <summary>
    /// Adds one to a single camp's count, which matches a full recount as long as the id was not
    /// already in unlockCardsList.
    /// </summary>
    private void RefreshCampCardList(int _refId)
    {
        RefCard _data = RefCard.GetCardData(_refId);
        if (_data == null)
        {
            return;
        }

        if (!campCardUnlocks.ContainsKey(_data.CampType))
        {
            campCardUnlocks[_data.CampType] = 1;
        }
        else
        {
            campCardUnlocks[_data.CampType]++;
        }
        RefreshCampskill();
    }

    /// <summary>
    /// Passes each CampType's count, or zero when the camp has none, to RefCampSkill.GetCampSkill
    /// and stores the result in that camp's CampSkillInfo.
    /// </summary>
    private void RefreshCampskill()
    {
        foreach (CampType _item in Enum.GetValues(typeof(CampType)))
        {
            int _cardNum = 0;
            if (campCardUnlocks.ContainsKey(_item))
            {
                _cardNum = campCardUnlocks[_item];
            }
            campSkillList[_item].SetData(RefCampSkill.GetCampSkill(_item, _cardNum));
        }
    }


    /// <summary>
    /// 图鉴的新卡数据是保存在玩家本地的。但该数据是按玩家ID保存的。
    /// 所以会发生账号被更换，playerPrefs还存有前一个账号的新卡数据
    /// 需要玩家再次登录后，根据自己的历史新卡，检查并更新内存数据。
    /// </summary>
    public void ApplyLocalSaveNewCard()
    {
        // Checks every catalog card, unlocked or not, against the current player id;
        // AddNewCardRecord then rewrites the same LocalSave key with the same value.
        List<CardManualData> allCards = GetTargetElementCardList(ElementType.None);
        foreach (var item in allCards)
        {
            string key = string.Format(Local_Save_Key, Singleton<PlayerInforMgr>.Instance.playerInfo.id, item.card.ID);
            if (LocalSave.HasKey(key))
            {
                AddNewCardRecord(item.card);
            }
        }
    }

    /// <summary>
    /// An id missing from the card table gives null, which the overload below ignores.
    /// </summary>
    public void AddNewCardRecord(int _refId)
    {
        RefCard _data = RefCard.GetCardData(_refId);
        AddNewCardRecord(_data);
    }

    /// <summary>
    /// Creates the element's list when it is missing, ignores ids already in it, and saves each
    /// newly added mark to LocalSave with the card id as the value.
    /// </summary>
    public void AddNewCardRecord(RefCard _newCard)
    {
        if (_newCard == null)
        {
            return;
        }

        ElementType element = RefCard.GetAttachType(_newCard.ElementID);

        if (!newCardRecord.ContainsKey(element))
        {
            newCardRecord[element] = new List<int>();
        }

        if (!newCardRecord[element].Contains(_newCard.ID))
        {
            newCardRecord[element].Add(_newCard.ID);

            string key = string.Format(Local_Save_Key, Singleton<PlayerInforMgr>.Instance.playerInfo.id, _newCard.ID);
            LocalSave.SetInt(key, _newCard.ID);
        }
    }

    /// <summary>
    /// Removes the mark from memory and from LocalSave, and fires onDelNewCardRecord, only when the
    /// id was actually marked; otherwise it returns without effect. The id must exist in the card
    /// table, because its element is read before any check.
    /// </summary>
    public void DelNewCardRecord(int _refId)
    {
        RefCard _data = RefCard.GetCardData(_refId);
        ElementType element = RefCard.GetAttachType(_data.ElementID);
        if (!newCardRecord.ContainsKey(element))
        {
            return;
        }

        if (!newCardRecord[element].Contains(_refId))
        {
            return;
        }

        newCardRecord[element].Remove(_refId);

        string key = string.Format(Local_Save_Key, Singleton<PlayerInforMgr>.Instance.playerInfo.id, _refId);
        LocalSave.DeleteKey(key);

        if (onDelNewCardRecord != null)
        {
            onDelNewCardRecord.Invoke(_data);
        }
    }

    public List<int> GetNewCardRecord(ElementType _type)
    {
        // Indexes the dictionary directly, so the element returned by RefCard.GetAttachType must
        // already have a list, which after OnLoadCardManual holds for Earth, Water, Wind and Fire;
        // otherwise KeyNotFoundException is thrown. The list returned is the live record, not a
        // copy.
        return newCardRecord[RefCard.GetAttachType(_type)];
    }

    public bool CheckHasNewCard()
    {
        // Returns true as soon as any element's list holds at least one id.
        foreach (var item in newCardRecord.Values)
        {
            if (item.Count > 0)
            {
                return true;
            }
        }
        return false;
    }


}
