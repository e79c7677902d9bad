/*
 * Keeps the client's copy of the player's owned cards in one list and keeps it in sync with server
 * messages of group 3. Init registers handlers for twelve message ids, and Clear unregisters the
 * same set. Full-list, single-info and add replies all go through RefreshCardInfo, which updates
 * the entry with a matching sId in place or appends a new one. Delete, experience and level
 * messages look a card up by sId and do nothing when it is absent. The filter methods combine the
 * list with team, guild defence and mercenary state held by other singletons to pick cards that
 * can be melted, relived or sold.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using c2g;
public class CardListMgr: Singleton<CardListMgr>
{
	/// <summary>
	/// Cards in order of first arrival. RefreshCardInfo keeps at most one entry per sId, but the
	/// list is public and other code can change it directly.
	/// </summary>
	public List<CardInfo> cardList = new List<CardInfo>();

	public CardListMgr()
	{
		
	}

    public void Init()
    {
        // Sub ids 1 to 4 reach the list, info, delete and add handlers, 11 and 12 reach the exp
        // and level handlers, and 17 to 22 reach the upgrade-result handlers.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 1, new ProtolHandler.NetMessageHandler(OnGetCardList), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, new ProtolHandler.NetMessageHandler(OnGetCardInfoResult), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 3, new ProtolHandler.NetMessageHandler(OnDeleteCardResult), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 4, new ProtolHandler.NetMessageHandler(OnAddCard), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 11, new ProtolHandler.NetMessageHandler(OnCardExpChange), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 12, new ProtolHandler.NetMessageHandler(OnCardLevelChange), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 17, new ProtolHandler.NetMessageHandler(OnCardRankUp), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 18, new ProtolHandler.NetMessageHandler(OnCardStarLevelUp), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 19, new ProtolHandler.NetMessageHandler(OnUpgradLeaderSkill), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 20, new ProtolHandler.NetMessageHandler(OnUpgradPassiveSkill), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 21, new ProtolHandler.NetMessageHandler(OnCardQualityUp), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 22, new ProtolHandler.NetMessageHandler(OnCardAwake), true);
    }

    public void Clear()
    {
        // Mirrors Init id for id, using new delegates of the same instance methods; under C#
        // delegate equality these compare equal to the ones registered there.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 1, new ProtolHandler.NetMessageHandler(OnGetCardList));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, new ProtolHandler.NetMessageHandler(OnGetCardInfoResult));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 3, new ProtolHandler.NetMessageHandler(OnDeleteCardResult));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 4, new ProtolHandler.NetMessageHandler(OnAddCard));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 11, new ProtolHandler.NetMessageHandler(OnCardExpChange));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 12, new ProtolHandler.NetMessageHandler(OnCardLevelChange));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 17, new ProtolHandler.NetMessageHandler(OnCardRankUp));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 18, new ProtolHandler.NetMessageHandler(OnCardStarLevelUp));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 19, new ProtolHandler.NetMessageHandler(OnUpgradLeaderSkill));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 20, new ProtolHandler.NetMessageHandler(OnUpgradPassiveSkill));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 21, new ProtolHandler.NetMessageHandler(OnCardQualityUp));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 22, new ProtolHandler.NetMessageHandler(OnCardAwake));
    }

    /// <summary>
    /// Does a linear search by sId and updates a found entry in place, so CardInfo references held
    /// elsewhere stay valid. Example: with sIds [5, 9], refreshing sId 9 updates index 1, while sId
    /// 12 appends a new entry at index 2 and then fills it through SetData.
    /// </summary>
    public void RefreshCardInfo(core.CardInfo.data _card)
    {
        CardInfo pInfo = null;
        for (int i = 0, max = cardList.Count; i < max; i++)
        {
            if (cardList[i].sId == _card.sId)
            {
                pInfo = cardList[i];
                break;
            }
        }

        if (pInfo == null)
        {
            pInfo = new CardInfo();
            cardList.Add(pInfo);
        }
        pInfo.SetData(_card);
    }

    /// <summary>
    /// Returns the first entry whose sId matches, or null; every caller in this class checks for
    /// null.
    /// </summary>
    public CardInfo GetPlayerCardInfo(int _sid)
    {
        for (int i = 0, max = cardList.Count; i < max; i++)
        {
            if (cardList[i].sId == _sid)
            {
                return cardList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null while the player's initCardSid is not yet in the list, for example before the
    /// card list reply has been handled.
    /// </summary>
    public CardInfo GetInitCard()
    {
        return GetPlayerCardInfo(Singleton<PlayerInforMgr>.Instance.playerInfo.initCardSid);
    }

	/// <summary>
	/// Deleting an sId that is not held leaves the list unchanged.
	/// </summary>
	public void DeleteCard(int _sid)
	{
        CardInfo info = GetPlayerCardInfo(_sid);
        if(info != null)
            cardList.Remove(info);
	}

    /// <summary>
    /// Counts copies of one card template by cardData.ID rather than by instance sId. Example:
    /// three cards of template 1001 with sIds 4, 7 and 8 give 3.
    /// </summary>
    public int GetCardCount(int _refID)
    {
        int count = 0;
        for (int i = 0, max = cardList.Count; i < max; i++)
        {
            if (cardList[i].cardData.ID == _refID)
            {
                ++count;
            }
        }
        return count;
    }

    /// <summary>
    /// Builds a fresh list on every call, so the caller can sort or trim it without touching
    /// cardList.
    /// </summary>
    public List<CardInfo> GetRefIDList(int _refID)
    {
        List<CardInfo> refIDList = new List<CardInfo>();
        for (int i = 0, max = cardList.Count; i < max; i++)
        {
            if (cardList[i].cardData.ID == _refID)
            {
                refIDList.Add(cardList[i]);
            }
        }
        return refIDList;
    }
    /// <summary>
    /// 能融合的卡
    /// </summary>
    public List<CardInfo> GetCanMeltCardList()
    {
        // A card qualifies only if its template's second StarLevel entry is at least 6 and the
        // card is untouched: quality and level at most 1, and starLevel not above the template's
        // first entry. Example: template StarLevel [3, 6] with a card at level 1, quality 1, star
        // 3 passes; the same card at star 4 is skipped.
        List<CardInfo> outList = new List<CardInfo>();
        foreach (CardInfo cardInfo in cardList)
        {
            // The Count test comes first in the ||, so StarLevel[1] is read only when it exists.
            if (cardInfo.cardData.StarLevel.Count < 2 || cardInfo.cardData.StarLevel[1] < 6)//不是六星卡
                continue;
            if (cardInfo.quality > 1 ||
                cardInfo.starLevel > cardInfo.cardData.StarLevel[0] ||
                cardInfo.level > 1)
                continue;
            //队伍里的不能回收
            if (Singleton<CardTeamMgr>.Instance.IsExistTeamBySid(cardInfo.sId))
                continue;
            // Cards placed in a guild defence team or hired out as mercenaries are excluded, just
            // as cards in a normal team are.
            if (Singleton<GuildTDMgr>.Instance.IsExistTDDefenceTeamBySid(cardInfo.sId))
                continue;
            if (Singleton<GuildMercenaryMgr>.Instance.GetMercenaryCardInfo(cardInfo.sId)!=null)
                continue;
			outList.Add(cardInfo);
        }
        outList.Sort(CardInfo.SordCard_Recyle_Melt);
        return outList;
    }

    /// <summary>
    /// 能复活的卡
    /// </summary>
    public List<CardInfo> GetCanReliveCardList()
    {
        // Takes the opposite view to the melt filter. A free card is offered when it has been
        // raised in level, quality or star, or when its template is marked IsAwaken, with no
        // six-star requirement and no sorting. Example: template [3, 6] with a card at level 5 is
        // included.
        List<CardInfo> outList = new List<CardInfo>();
		foreach(CardInfo cardInfo in cardList)
		{
            //队伍里的不能回收
            if (Singleton<CardTeamMgr>.Instance.IsExistTeamBySid(cardInfo.sId))
                continue;
            if (Singleton<GuildTDMgr>.Instance.IsExistTDDefenceTeamBySid(cardInfo.sId))
                continue;
            if (Singleton<GuildMercenaryMgr>.Instance.GetMercenaryCardInfo(cardInfo.sId) != null)
                continue;
            // Templates with fewer than two StarLevel entries are never offered for relive.
            if (cardInfo.cardData.StarLevel.Count < 2)
                continue;
            //等级大于1或突破级别大于1时不能回收低星卡，升星级别大于低星的一星时，不能回收低星卡
            if (cardInfo.level > 1 ||
                cardInfo.quality > 1 ||
                cardInfo.starLevel > cardInfo.cardData.StarLevel[0]
                || cardInfo.cardData.IsAwaken)
            {
                outList.Add(cardInfo);
            }
		}
		return outList;
    }

    /// <summary>
    /// 能出售的卡
    /// </summary>
    public List<CardInfo> GetCanSellCardList()
    {
        // Offers free cards whose template's second StarLevel entry is below 6, which are the
        // templates the melt filter rejects, whatever the card's level. Example: [2, 5] is
        // sellable, while [3, 6] is not.
        List<CardInfo> outList = new List<CardInfo>();
        foreach (CardInfo cardInfo in cardList)
        {
            //队伍里的不能回收
            if (Singleton<CardTeamMgr>.Instance.IsExistTeamBySid(cardInfo.sId))
                continue;
            if (Singleton<GuildTDMgr>.Instance.IsExistTDDefenceTeamBySid(cardInfo.sId))
                continue;
            if (Singleton<GuildMercenaryMgr>.Instance.GetMercenaryCardInfo(cardInfo.sId) != null)
                continue;
            if (cardInfo.cardData.StarLevel.Count < 2)
                continue;
            if (cardInfo.cardData.StarLevel.Count >= 2 && cardInfo.cardData.StarLevel[1] >= 6)//不是六星以下卡
                continue;
            outList.Add(cardInfo);
        }
        outList.Sort(CardInfo.Sort_Recyle_Sell);

        return outList;
    }

    /// <summary>
    /// Over the limit means strictly more cards than limitCardNum. With a limit of 100, 100 cards
    /// returns false and 101 returns true. When _pop is true, a prompt is also shown with expand
    /// and recycle actions.
    /// </summary>
    public bool CheckLimitCard(bool _pop = true)
    {
        if (cardList.Count > Singleton<GameSettingMgr>.Instance.limitCardNum)
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("LimitCard"), "$Win_Lose_Expansion", "$Win_Bag_Recyle", Singleton<PlayerInforMgr>.Instance.PopToBuyCardNum, DefaultOpen.OpenRecyleWindow);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gives a string such as "101/100" with the count coloured by a bracketed hex tag: red when
    /// over the limit and green otherwise, including when the count equals the limit.
    /// </summary>
    public string CardCountView()
    {
        int cardCount = cardList.Count;
        int maxCount = Singleton<GameSettingMgr>.Instance.limitCardNum;
        string color = cardCount > maxCount ? "[FF0000]" : "[00FF00]";

        return cardCount.ToString().FormatColorString(color) + "/" + maxCount;
    }

    /// <summary>
    /// Stops at the first card for which IsCanWearEquipment is true; an empty list gives false.
    /// </summary>
    public bool CheckHasCardCanWearEquip()
    {
        foreach (var card in cardList)
        {
            if (card.IsCanWearEquipment())
                return true;
        }
        return false;
    }

    /// <summary>
    /// Static, so it works on whatever list is passed in, and that parameter hides the field. Null
    /// data or sId 0 appends a null entry and returns null, so the list grows by exactly one entry
    /// per call, keeping its indexes in step with the input sequence. No duplicate check is made.
    /// </summary>
    public static CardInfo AddCard(List<CardInfo> cardList, core.CardInfo.data _card)
    {
        if (_card == null || _card.sId == 0)
        {
            cardList.Add(null);
            return null;
        }

        var info = new CardInfo();
        info.SetData(_card);
        cardList.Add(info);
        return info;
    }

	#region - network handler -
	private void OnGetCardList(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardList.data packet = _msg.GetPacketData<c2g.S_CardList.data>();

        // The list is emptied before success is checked, so a failed reply leaves no cards held.
        cardList.Clear();
		if(packet.success)
		{
			// Each card goes through RefreshCardInfo, so repeated sIds within one packet collapse
			// into a single entry.
			for(int i = 0, max = packet.cards.Count; i != max; ++i)
			{
                var _card = packet.cards[i];
                RefreshCardInfo(_card);
			}
            // 加载出队伍信息啦(必须在卡牌信息加载后)
            Singleton<CardTeamMgr>.Instance.Send_GetCardTeam(TeamType.Normal);
		}
	}

    void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardInfo.data packet = _msg.GetPacketData<c2g.S_CardInfo.data>();
        // A single-card info reply takes the same update-or-append path as an add.
        RefreshCardInfo(packet.card);
    }

    void OnDeleteCardResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelCard.data packet = _msg.GetPacketData<c2g.S_DelCard.data>();
        if(packet.success == true)
        {
            DeleteCard(packet.sId);
        }
    }

    void OnAddCard(RenreVio.NetworkPacket _msg)
    {
        c2g.S_AddCard.data packet = _msg.GetPacketData<c2g.S_AddCard.data>();
        RefreshCardInfo(packet.card);
    }
    /// <summary>
    /// 卡牌突破
    /// </summary>
    public void OnCardRankUp(RenreVio.NetworkPacket _pack)
    {
        c2g.S_CardRankUp.data _parm = _pack.GetPacketData<c2g.S_CardRankUp.data>();
        // Success needs no local change in this handler. Any other result shows the enum value's
        // name as the tooltip text, and the star and quality handlers below follow the same
        // pattern.
        switch (_parm.result)
        {
            case core.ProtoEnum.RankUpResult.RANK_UP_SUCCESS:
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(_parm.result.ToString(), null, null);
                break;
        }
    }
    /// <summary>
    /// 卡牌升星
    /// </summary>
    public void OnCardStarLevelUp(RenreVio.NetworkPacket _pack)
    {
        c2g.S_CardStarLevelUp.data _parm = _pack.GetPacketData<c2g.S_CardStarLevelUp.data>();
        switch (_parm.result)
        {
            case core.ProtoEnum.StarLevelUpResult.STAR_LEVEL_UP_SUCCESS:
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(_parm.result.ToString(), null, null);
                break;
        }
    }

    void OnCardExpChange(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardExpChange.data packet = _msg.GetPacketData<c2g.S_CardExpChange.data>();
        CardInfo card = GetPlayerCardInfo(packet.sId);
        // Updates for an sId that is not held are dropped, and the same applies to level changes.
        if (card == null)
            return;
        card.exp = packet.exp;
    }

    void OnCardLevelChange(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardLevelChange.data packet = _msg.GetPacketData<c2g.S_CardLevelChange.data>();
        CardInfo card = GetPlayerCardInfo(packet.sId);
        if (card == null)
            return;
        card.level = packet.lvl;
    }

    void OnUpgradLeaderSkill(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpgradeCardLeaderSkillLvl.data packet = _msg.GetPacketData<c2g.S_UpgradeCardLeaderSkillLvl.data>();
        switch (packet.res)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                CardInfo card = GetPlayerCardInfo(packet.sId);
                if (card == null)
                    return;

                // Slot 0 of skillLevel receives the leader skill level, clamped to at least 1, so
                // a server value of 0 is stored as 1. A missing card ends the handler early.
                card.skillLevel[0] = Mathf.Max(1, packet.leaderSkillLvl);
                
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(packet.res.ToString(), null, null);
                break;
        }
    }

    void OnUpgradPassiveSkill(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpgradeCardPassiveSkillLvl.data packet = _msg.GetPacketData<c2g.S_UpgradeCardPassiveSkillLvl.data>();
        switch (packet.res)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                CardInfo card = GetPlayerCardInfo(packet.sId);
                if (card == null)
                    return;

                // Copies as many levels as both the packet and passiveCount allow, writing into
                // skillLevel from index 0. Example: 3 values with passiveCount 2 copies two.
                // RefreshPassive is then called to update the card's passive state.
                for (int i = 0; i != packet.passiveSkillLvls.Count && i != CardInfo.passiveCount; i++)
                {
                    card.skillLevel[i] = packet.passiveSkillLvls[i];
                }
                card.RefreshPassive();
                break;
            default:
                // Unlike the other handlers, a failure here shows a fixed localized message rather
                // than the result's name.
                GameMessage.ShowMessage("PassiveUpgradeFail");
                break;
        }
    }

    void OnCardQualityUp(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardQualityUp.data packet = _msg.GetPacketData<c2g.S_CardQualityUp.data>();
        switch (packet.result)
        {
            case core.ProtoEnum.QualityUpResult.QUALITY_UP_SUCCESS:
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(packet.result.ToString(), null, null);
                break;
        }
    }

    /// <summary>
    /// Awaken replies are received and discarded without changing any card.
    /// </summary>
    void OnCardAwake(RenreVio.NetworkPacket _msg) { }
	#endregion

	#region - send message -
	public void Send_RequireCardList()
	{
        // Each send method builds a packet with a make_ factory and sends it on Launch.session.
        // Results come back through the handlers, so Init must have run for replies to update
        // cardList.
        Launch.session.Send(make_C0301_CardList.Make());
	}

    public void Send_DeleteCard(int _sid)
    {
        Launch.session.Send(make_C0303_DelCard.Make(_sid));
    }

    public void Send_GetCardInfo(int _sid)
    {
        Launch.session.Send(make_C0302_CardInfo.Make(_sid));
    }

    /// <summary>
    /// C0310	升级卡牌主动技能
    /// </summary>
    /// <param name="_sid">卡牌实例Sid</param>
    /// <param name="_skillId">卡牌技能ID</param>
    public void Send_UpgradeCardSkill(int _sid, int _skillId)
    {
        Launch.session.Send(make_C0310_CardUpgradeSkill.Make(_sid, _skillId));
    }
    /// <summary>
    /// 卡牌进阶
    /// </summary>
    public void Send_CardRankUp(int _sid, List<int> _sidList, int _dustCount)
    {
        Launch.session.Send(make_C0311_CardRankUp.Make(_sid, _sidList, _dustCount));
    }

    /// <summary>
    /// 卡牌涅槃
    /// </summary>
    public void Send_CardStarLevelUp(int _sid, List<int> _useID)
    {
        Launch.session.Send(make_C0312_CardStarLevelUp.Make(_sid, _useID));
    }

    /// <summary>
    /// 升级卡牌队长技
    /// </summary>
    public void Send_UpgradeLeaderSkill(int _sid)
    {
        Launch.session.Send(make_C0313_UpgradeCardLeaderSkillLvl.Make(_sid));
    }
    /// <summary>
    /// 升级被动技能
    /// </summary>
    public void Send_UpgradePassiveSkill(int _sid,int _passiveIdx)
    {
        Launch.session.Send(make_C0314_UpgradeCardPassiveSkillLvl.Make(_sid, _passiveIdx));
    }

    public void Send_CardQualityUp(long _sid)
    {
        Launch.session.Send(make_C0315_CardQualityUp.Make(_sid));
    }

    /// <summary>
    /// 卡牌觉醒
    /// </summary>
    public void Send_CardAwake(long _sid)
    {
        Launch.session.Send(make_C0316_CardAwaken.Make(_sid));
    }

    /// <summary>
    /// Rolls a new trait for break _bid of a card; the reply (3,58) goes to the break window.
    /// </summary>
    public void Send_C033a_CardReBreakEx(int _cardSid, int _bid, int _rebreakType)
    {
        Launch.session.Send(make_C033a_CardReBreakEx.Make(_cardSid, _bid, _rebreakType));
    }

    /// <summary>
    /// Keeps the trait last rolled for break _bid; the reply (3,57) goes to the break window.
    /// </summary>
    public void Send_C0339_CardReBreakComplete(long _cardSid, int _bid)
    {
        // The cast keeps only the low 32 bits of _cardSid, so an id outside int range is not sent
        // intact.
        Launch.session.Send(make_C0339_CardReBreakComplete.Make((int)_cardSid, _bid));
    }

	#endregion
}
