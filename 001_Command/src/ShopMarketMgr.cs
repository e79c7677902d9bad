/*
 * Client-side cache for the item stores: goods lists, refresh counts and next refresh times per
 * StoreType, each filled only by server messages whose handlers Init registers. ManualRefreshStore
 * checks the VIP daily limit, then either spends a refresh scroll or asks the player to confirm
 * the cost before sending the refresh request. Time-limited offers are held by uniqueId, and
 * viewGoods is the one a limited-store purchase counts against. Clear unregisters the handlers and
 * drops the limited offers, but keeps the store, refresh-count and refresh-time tables.
 */
using System.Collections.Generic;
using c2g;
using core;
using RenreVio;
using System;

public class ShopMarketMgr : Singleton<ShopMarketMgr>
{
	/// <summary>
	/// Item ID checked by ManualRefreshStore; holding at least one lets the secret store refresh
	/// without a cost prompt.
	/// </summary>
	public const int Refresh_Roll_ItemId = 96;
	/// <summary>
	/// Lists are reused per store: a new goods list clears and refills the same instance.
	/// </summary>
	private Dictionary<StoreType, List<StoreGoods>> shopItemTable = new Dictionary<StoreType, List<StoreGoods>>();
	/// <summary>
	/// Refreshes already used per store, as last reported by the server; a missing store reads as
	/// 0.
	/// </summary>
	private Dictionary<StoreType, int> refreshTimesTable = new Dictionary<StoreType, int>();
    /// <summary>
    /// Replaced as a whole by S0951 and updated one entry at a time by S0952, keyed by the store
    /// type in each record.
    /// </summary>
    Dictionary<StoreType, StoreNextRefreshTime> nextRefreshTimeTable = new Dictionary<StoreType, StoreNextRefreshTime>();

	/// <summary>
	/// Time-limited offers the server pushed (travelling merchant), by their uniqueId.
	/// </summary>
	private Dictionary<int, StoreGoods> limitGoodsTable = new Dictionary<int, StoreGoods>();

	/// <summary>
	/// The time-limited offer on screen; a buy of the limited store counts against it.
	/// </summary>
	public StoreGoods viewGoods;

	public void Init()
	{
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 16 /* S0910 */, new ProtolHandler.NetMessageHandler(OnStoreGoodsList), true); 
		Singleton<ProtolHandler>.Instance.RegisterHandler(9, 17 /* S0911 */,new ProtolHandler.NetMessageHandler(OnUpdateStoreGoodsInfo), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(9, 18 /* S0912 */,new ProtolHandler.NetMessageHandler(OnQueryStoreRefreshInfo), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(9, 19 /* S0913 */,new ProtolHandler.NetMessageHandler(OnRefreshStoreGoods), true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(9, 24 /* S0918 */ ,new ProtolHandler.NetMessageHandler(OnBuyStoreGoods), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 81 /* S0951 */,new ProtolHandler.NetMessageHandler(S0951_StoreRefreshTimeList), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 82 /* S0952 */, new ProtolHandler.NetMessageHandler(S0952_UpdateStoreRefreshTime), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 25 /* S0919 */, new ProtolHandler.NetMessageHandler(S0919_NotifyTimeLimitGoods), true);
	}

	public void Clear()
	{
		Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 16 /* S0910 */, new ProtolHandler.NetMessageHandler(OnStoreGoodsList)); 
		Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 17 /* S0911 */,new ProtolHandler.NetMessageHandler(OnUpdateStoreGoodsInfo));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 18 /* S0912 */,new ProtolHandler.NetMessageHandler(OnQueryStoreRefreshInfo));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 19 /* S0913 */,new ProtolHandler.NetMessageHandler(OnRefreshStoreGoods));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 24 /* S0918 */ ,new ProtolHandler.NetMessageHandler(OnBuyStoreGoods));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 81 /* S0951 */, new ProtolHandler.NetMessageHandler(S0951_StoreRefreshTimeList));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 82 /* S0952 */, new ProtolHandler.NetMessageHandler(S0952_UpdateStoreRefreshTime));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 25 /* S0919 */, new ProtolHandler.NetMessageHandler(S0919_NotifyTimeLimitGoods));
		limitGoodsTable.Clear();
		// Clearing viewGoods lets the first offer after the next Init open the merchant window
		// again.
		viewGoods = null;
	}

	/// <summary>
	/// The time-limited offer with this uniqueId, or null once it is gone.
	/// </summary>
	public StoreGoods GetLimitGoods(int _uniqueId)
	{
		StoreGoods goods = null;
		limitGoodsTable.TryGetValue(_uniqueId, out goods);
		return goods;
	}

	/// <summary>
	/// Searches the given store's list by goodsIdx, one entry at a time, whatever the store type.
	/// It returns null if that store was never listed or no entry matches.
	/// </summary>
	public StoreGoods GetSecretStoreGoods(StoreType _storeType, int _goodIdx)
	{
		List<StoreGoods> _list = null;
		shopItemTable.TryGetValue(_storeType, out _list);
		if (_list == null)
			return null;

		for (int i = 0; i < _list.Count; i++)
		{
			if (_list[i].goodsIdx == _goodIdx)
			{
				return _list[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Returns the live list, not a copy. A later goods list for the store clears and refills it,
	/// and it is null before the first one arrives.
	/// </summary>
	public List<StoreGoods> GetStoreGoodsList(StoreType _storeType)
	{
		List<StoreGoods> _list = null;
		shopItemTable.TryGetValue(_storeType, out _list);
		return _list;
	}

	public int GetAlreadyRefreshTimes(StoreType _storeType)
	{
		int _refreshTimes = 0;
		refreshTimesTable.TryGetValue(_storeType, out _refreshTimes);
		return _refreshTimes;
	}

	public void ManualRefreshStore(StoreType _storeType)
	{
		int _refreshTimes = Singleton<ShopMarketMgr>.Instance.GetAlreadyRefreshTimes(_storeType);
		if (_storeType == StoreType.SecretStore)
		{
			// Secret and gold stores have a daily refresh cap from the VIP row. The cap minus
			// refreshes used must stay above 0: a cap of 3 with 3 used gives 0 and blocks the
			// refresh.
			RefVIP vipInfo = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
			//增加vip刷新限制
			if (vipInfo.DailySecretStoreMaxRefresh - _refreshTimes <= 0)
			{
                // With the VIP view enabled and VIP below max, the prompt offers the recharge
                // window and names the next VIP level; otherwise only a reached-max message shows.
                if (Singleton<VersionMgr>.Instance.openVipView)
                {
                    if (!vipInfo.IsMaxLv)
                    {
                        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Investment_VIP_Not_Match", vipInfo.VIPLevel + 1), GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
                    }
                    else
                    {
                        GameMessage.ShowMessage("ShopRefreshReachMax1");
                    }
                }
                else
                {
                    GameMessage.ShowMessage("ShopRefreshReachMax1");
                }
				return;
			}
		}
		else if (_storeType == StoreType.GoldStore)
		{
			RefVIP vipInfo = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
			if (vipInfo.DailyGoldStoreMaxRefresh - _refreshTimes <= 0)
			{
                if (Singleton<VersionMgr>.Instance.openVipView)
                {
                    if (!vipInfo.IsMaxLv)
                    {
                        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Investment_VIP_Not_Match", vipInfo.VIPLevel + 1), GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
                    }
                    else
                    {
                        GameMessage.ShowMessage("ShopRefreshReachMax1");
                    }
                }
                else
                {
                    GameMessage.ShowMessage("ShopRefreshReachMax1");
                }
				return;
			}
		}

		// A held refresh scroll takes precedence for the secret store: the request goes out at
		// once, with no cost prompt or currency check.
		if (_storeType == StoreType.SecretStore && Singleton<ItemMgr>.Instance.GetItemCount(Refresh_Roll_ItemId) > 0)
		{
			Singleton<ShopMarketMgr>.Instance.Send_RefreshStoreGoods(_storeType);
			return;
		}

		// The price row is chosen by refreshes already used, so after 2 refreshes row 2 prices the
		// third.
		RefCrystalPrice _priceInfo = RefCrystalPrice.GetRefCrystalPrice(_refreshTimes);
		int refreshCost = 0;
		PrizeType costType = PrizeType.Crystal;
		// Crystal is the default currency, and the arena, challenge and guild stores switch it. A
		// store type outside this switch keeps cost 0 in crystal.
		switch (_storeType)
		{
			case StoreType.SecretStore: refreshCost = _priceInfo.RefreshSecretStore; break;
			case StoreType.MagicBox: refreshCost = _priceInfo.RefreshMagicBoxStorePrice; break;
			case StoreType.ArenaStore: refreshCost = _priceInfo.RefreshArenaStorePrice; costType = PrizeType.Fame; break;
			case StoreType.ChallengeStore: refreshCost = _priceInfo.RefreshShopCrystalCost;  costType = PrizeType.DreamCoin; break;
			case StoreType.GoldStore: refreshCost = _priceInfo.RefreshGoldStorePrice; break;
			case StoreType.GuildStore: refreshCost = _priceInfo.RefreshGuildStorePrice; costType = PrizeType.GuildDonate; break;
		}
		string costName = GameMessage.GetLang("MoneyName_" + costType.ToString());
		string promptString = string.Format(GameMessage.GetLang("IsCostMoneyReflashGoods"), refreshCost, costName);
		
		// The cost is checked again when the player confirms, so the request is sent only if the
		// player holds enough at that moment.
		BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(promptString, ()=>
			{
				if (ItemMgr.CheckItemCount(costType, refreshCost, 0, true))
				{
					Singleton<ShopMarketMgr>.Instance.Send_RefreshStoreGoods(_storeType);
				}
		    },
		    UnityEngine.UnityEngineExtends.DoNothing);
	}

    public StoreNextRefreshTime GetStoreNextRefreshTime(StoreType _type)
    {
        // Null until the server has sent a refresh time for that store.
        StoreNextRefreshTime pDateTime = null;
        nextRefreshTimeTable.TryGetValue(_type, out pDateTime);
        return pDateTime;
    }

	private void OnStoreGoodsList(NetworkPacket _msg)
	{
		c2g.S_StoreGoodsList.data _data = _msg.GetPacketData<c2g.S_StoreGoodsList.data>();
		StoreType _type = (StoreType)_data.storeType;
		List<StoreGoods> _goodsList = null;
		shopItemTable.TryGetValue(_type, out _goodsList);
		if (_goodsList == null)
		{
            _goodsList = new List<StoreGoods>();
			shopItemTable.Add(_type, _goodsList);
		}
		_goodsList.Clear();
		// goodsIdx is the position in the server list, not in _goodsList. Skipping an unknown
		// goods ID therefore keeps later indexes matching the server's.
		for (int i = 0; i < _data.list.Count; i++)
		{
			RefGoodsInfo _refGoods = RefGoodsInfo.GetRefGoodsInfo(_data.list[i].id);
			if (_refGoods == null)
				continue;
			RewardStruct _rewardStruct = new RewardStruct(_refGoods.GoodsType, _refGoods.GoodsID, _data.list[i].count);
            StoreGoods _storeGoodsInfo = new StoreGoods(_rewardStruct, _refGoods, _type, i);
			_goodsList.Add(_storeGoodsInfo);
		}

		// Only magic box goods are re-sorted; other stores keep server order.
		if (_type == StoreType.MagicBox)
		{
			_goodsList.Sort(StoreGoods.Sort);
		}
	}

	private void OnUpdateStoreGoodsInfo(NetworkPacket _msg)
	{
		c2g.S_UpdateStoreGoodsInfo.data _data = _msg.GetPacketData<c2g.S_UpdateStoreGoodsInfo.data>();
		StoreType _type = (StoreType)_data.storeType;
		RefGoodsInfo _refGoods = RefGoodsInfo.GetRefGoodsInfo(_data.info.id);
		if (_refGoods == null)
			return;
		RewardStruct _rewardStruct = new RewardStruct(_refGoods.GoodsType, _refGoods.GoodsID, _data.info.count);
		StoreGoods _storeGoods = new StoreGoods(_rewardStruct, _refGoods, _type, _data.goodsIdx);
		// An update for a store never listed, or for an index not in its list, is dropped.
		if (shopItemTable.ContainsKey(_type))
		{
			List<StoreGoods> _list = shopItemTable[_type];
			for (int i = 0; i < _list.Count; i++)
			{
				if (_list[i].goodsIdx == _data.goodsIdx)
				{
					_list[i] = _storeGoods;
					break;
				}
			}
		}
	}

	/// <summary>
	/// The server offers goods for a limited time: kept by uniqueId and shown by the merchant's
	/// window when the player is in the city and no offer is on screen.
	/// </summary>
	private void S0919_NotifyTimeLimitGoods(NetworkPacket _msg)
	{
		c2g.S_NotifyTimeLimitGoods.data _data = _msg.GetPacketData<c2g.S_NotifyTimeLimitGoods.data>();
		RefGoodsInfo _refGoods = RefGoodsInfo.GetRefGoodsInfo(_data.goodsId);
		if (_refGoods == null)
			return;
		RewardStruct _reward = new RewardStruct(_refGoods.GoodsType, _refGoods.GoodsID, _data.goodsCount);
		StoreGoods _goods = new StoreGoods(_reward, _refGoods, StoreType.LimitedStore);
		_goods.uniqueId = _data.uniqueId;
		// timeLeft is in seconds, so 90 gives now + 90000 ms; the 1000L keeps the product in long
		// arithmetic.
		_goods.endTimeMs = TimeUtil.GetNowTimeMs() + _data.timeLeft * 1000L;
		// A repeated uniqueId replaces the earlier offer.
		limitGoodsTable[_goods.uniqueId] = _goods;
		// Offers that arrive outside the city or while another is shown stay in the table,
		// reachable through GetLimitGoods.
		if (viewGoods == null && Singleton<StageMgr>.Instance.GameScene == GameStage.City)
		{
			viewGoods = _goods;
			BaseWindowWrapper<ShoperAppearWindow>.instance.OpenWindow(_goods);
		}
	}

	private void OnQueryStoreRefreshInfo(NetworkPacket _msg)
	{
		c2g.S_QueryStoreRefreshInfo.data _data = _msg.GetPacketData<c2g.S_QueryStoreRefreshInfo.data>();
		StoreType _type = (StoreType)_data.storeType;
		// Overwrites the stored count for that store.
		refreshTimesTable[_type] = _data.currentRefreshTimes;
	}

	private void OnRefreshStoreGoods(NetworkPacket _msg)
	{
		c2g.S_RefreshStoreGoods.data _data = _msg.GetPacketData<c2g.S_RefreshStoreGoods.data>();
        // A failed refresh keeps the previous count.
        if (!_data.success)
        {
            return;
        }
		StoreType _type = (StoreType)_data.storeType;
		refreshTimesTable[_type] = _data.currentRefreshTimes;
	}

	private void OnBuyStoreGoods(NetworkPacket _msg)
	{
		c2g.S_BuyStoreGoods.data _data = _msg.GetPacketData<c2g.S_BuyStoreGoods.data>();
		// Only a successful purchase is processed.
		if (_data.res != core.ProtoEnum.StoreBuyResult.SSB_SUCCESS)
			return;
		StoreType _type = (StoreType)_data.storeType;
		StoreGoods _goods = GetSecretStoreGoods(_type, _data.goodsIdx);
		if (_type == StoreType.LimitedStore && viewGoods != null)
		{
			// The reply names no uniqueId: the offer on screen is the one bought.
			_goods = viewGoods;
			// Reduces the offer's remaining stock by the bought count. At 0 or below, as with 3 −
			// 3, the offer leaves limitGoodsTable, though viewGoods still points to it.
			_goods.item.count -= _data.goodsCount;
			if (_goods.item.count <= 0)
				limitGoodsTable.Remove(_goods.uniqueId);
		}
		// Without a matching goods entry no reward window opens.
		if (_goods == null)
			return;
		// The reward takes item type and ID from the goods and the quantity from the reply.
		RewardStruct _reward = new RewardStruct(_goods.item.ItemType, _goods.item.ItemID, _data.goodsCount);
		BaseWindowWrapper<GetRewardWindow>.Open();
		BaseWindowWrapper<GetRewardWindow>.instance.SetData(new RewardStruct[]{_reward});
	}

    private void S0951_StoreRefreshTimeList(NetworkPacket _msg)
    {
        c2g.S_StoreRefreshTimeList.data _data = _msg.GetPacketData<c2g.S_StoreRefreshTimeList.data>();
        // A full list replaces all entries, so stores absent from it lose their refresh time.
        nextRefreshTimeTable.Clear();
        foreach (var _time in _data.list)
        {
            var _newTime = new StoreNextRefreshTime(_time);
            nextRefreshTimeTable[_newTime.storeType] = _newTime;
        }
    }

    private void S0952_UpdateStoreRefreshTime(NetworkPacket _msg)
    {
        c2g.S_UpdateStoreRefreshTime.data _data = _msg.GetPacketData<c2g.S_UpdateStoreRefreshTime.data>();
        var _newTime = new StoreNextRefreshTime(_data.refreshTime);
        nextRefreshTimeTable[_newTime.storeType] = _newTime;
    }

	#region 发送
	public void Send_RequireStoreGoodsList(StoreType _storeType)
	{
		Launch.session.Send(make_C0910_StoreGoodsList.Make((int)_storeType));
	}

	/// <summary>
	/// Buys from a store; a time-limited offer names its uniqueId. Goods of no store
	/// (StoreType.None) are group-buying packs, whose goodsIdx is the pack id.
	/// </summary>
	public void Send_BuySecretStoreGoods(StoreType _storeType, int _goodsIdx, int _buyCount, int _uniqueId = 0)
	{
		if (_storeType == StoreType.None)
		{
			Launch.session.Send(make_C0ca1_GroupBuyingPurchase.Make(_goodsIdx, _buyCount));
			return;
		}
		Launch.session.Send(make_C0918_BuyStoreGoods.Make((int)_storeType, _goodsIdx, _buyCount, _uniqueId));
	}

	public void Send_QueryStoreRefreshInfo(StoreType _storeType)
	{
		Launch.session.Send(make_C0912_QueryStoreRefreshInfo.Make((int)_storeType));
	}

	public void Send_RefreshStoreGoods(StoreType _storeType)
	{
		Launch.session.Send(make_C0913_RefreshStoreGoods.Make((int)_storeType));
	}
	#endregion
}

/// <summary>
/// Refresh timing for one store, converted from the server record when constructed.
/// </summary>
public class StoreNextRefreshTime
{
    public StoreType storeType;
    /// <summary>
    /// Holds an absolute local time, set once at construction to now plus remainsec, so 3600 at
    /// 10:00 gives 11:00; it does not count down.
    /// </summary>
    public DateTime leftTime;
    public DateTime refreshTime;

    /// <summary>
    /// Keeps the raw server record alongside the converted fields.
    /// </summary>
    public core.StoreRefreshTime.data dataFromServer;

    public StoreNextRefreshTime(core.StoreRefreshTime.data _timeData)
    {
        dataFromServer = _timeData;

        storeType = (StoreType)_timeData.type;
        leftTime = System.DateTime.Now.AddSeconds(_timeData.remainsec);
        // The 1000L keeps the product in long, so large timestamps cannot overflow int.
        refreshTime = TimeUtil.FromUTC(_timeData.timestamp*1000L);
    }
}
