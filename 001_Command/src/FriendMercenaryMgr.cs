using System;
using System.Collections.Generic;
using RenreVio;

/// <summary>
/// Friends' leader cards offered for hire before a level, the hire itself, and the commission
/// that other players paid for hiring this player's leader.
/// </summary>
public class FriendMercenaryMgr : Singleton<FriendMercenaryMgr>
{
    public List<FriendMercenaryCard> friendLeaderList = new List<FriendMercenaryCard>();
    public List<FriendMercenaryCard> recommendLeaderList = new List<FriendMercenaryCard>();
    public List<core.CommissionInfo.data> rewardList = new List<core.CommissionInfo.data>();

    /// <summary>
    /// The card being hired for the next fight; cleared once the add-friend prompt has been shown.
    /// </summary>
    public FriendMercenaryCard selectHireInfo;
    /// <summary>
    /// Runs once when the hire succeeds.
    /// </summary>
    public Action hireSuccessFunc;

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 49, OnQueryMercenaryCards, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 50, OnHireMercenary, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 53, OnQueryCommissionInfo, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 49, OnQueryMercenaryCards);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 50, OnHireMercenary);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 53, OnQueryCommissionInfo);
        friendLeaderList.Clear();
        recommendLeaderList.Clear();
        rewardList.Clear();
        selectHireInfo = null;
        hireSuccessFunc = null;
    }

    public void SendQueryMercenaryCards()
    {
        Launch.session.Send(make_C0331_QueryMercenaryCards.Make());
    }

    public void SendHireMercenary(int _cid)
    {
        Launch.session.Send(make_C0332_HireMercenary.Make(_cid));
    }

    public void SendQueryCommissionInfo()
    {
        Launch.session.Send(make_C0335_QueryCommissionInfo.Make());
    }

    void OnQueryMercenaryCards(NetworkPacket _msg)
    {
        c2g.S_QueryMercenaryCards.data data = _msg.GetPacketData<c2g.S_QueryMercenaryCards.data>();
        friendLeaderList = ToCards(data.friendCards, data);
        recommendLeaderList = ToCards(data.recommendCards, data);
    }

    private static List<FriendMercenaryCard> ToCards(List<core.MercenaryCardInfo.data> _list, c2g.S_QueryMercenaryCards.data _rule)
    {
        List<FriendMercenaryCard> cards = new List<FriendMercenaryCard>();
        foreach (core.MercenaryCardInfo.data info in _list)
        {
            FriendMercenaryCard card = new FriendMercenaryCard();
            card.SetData(info, _rule.givePer, _rule.cd);
            cards.Add(card);
        }
        return cards;
    }

    void OnHireMercenary(NetworkPacket _msg)
    {
        c2g.S_HireMercenary.data data = _msg.GetPacketData<c2g.S_HireMercenary.data>();
        Action onSuccess = hireSuccessFunc;
        hireSuccessFunc = null;
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            selectHireInfo = null;
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        if (onSuccess != null)
            onSuccess();
    }

    void OnQueryCommissionInfo(NetworkPacket _msg)
    {
        c2g.S_QueryCommissionInfo.data data = _msg.GetPacketData<c2g.S_QueryCommissionInfo.data>();
        rewardList = new List<core.CommissionInfo.data>(data.commissions);
    }
}

/// <summary>
/// A friend's (or recommended player's) leader card that can be hired into the team for one
/// fight: price is paid in gold, givePer percent of it goes to the owner, and the same card can
/// be hired again after cd seconds.
/// </summary>
public class FriendMercenaryCard : CardInfo
{
    public string friendName = string.Empty;
    public int price;
    public int givePer;
    public int cd;

    /// <summary>
    /// Filled like a guild mercenary: the card at the owner's level, quality and stars, with base
    /// skill levels and no runes.
    /// </summary>
    public void SetData(core.MercenaryCardInfo.data _data, int _givePer, int _cd)
    {
        sId = (int)_data.cardSid;
        cid = (int)_data.cid;
        playerName = _data.playerName;
        friendName = _data.playerName;
        level = _data.level;
        power = _data.power;
        for (int i = 0; i < skillLevel.Count; i++)
            skillLevel[i] = 1;
        for (int i = 0; i < equipRuneId.Count; i++)
            equipRuneId[i] = 0;
        quality = UnityEngine.Mathf.Max(1, _data.quality);
        starLevel = _data.starLevel;
        cardData = RefCard.GetCardData(_data.refId);
        RefreshPassive();
        RefreshRune();
        isChipData = false;
        price = _data.price;
        givePer = _givePer;
        cd = _cd;
    }
}
