/*
 * Shows one limited-time store offer: its item, description, owned count, total price and
 * countdown. The buy button is enabled only when the player holds enough of the price currency.
 * OpenWindow stores the goods and opens the window. OnPreOpen hooks the item-update, per-frame
 * timer and buy-response handlers, and OnPreClose removes them again. Buying sends a request and
 * disables the button until the response arrives; the response then refreshes the view, or closes
 * the window when the result is DitalMissing. On closing, if the offer still has items left, a
 * guide hint is shown once per window instance.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using core;

public class ShoperAppearWindow : BaseWindowWrapper<ShoperAppearWindow>
{
	UIButtonEx btnBuy;
	UILabelEx lblName;
	UILabelEx lblRemainTime;
	UILabelEx lblHas;
	UILabelEx lblDesc;
	UILabelEx lblCost;
	UISprite sptCostType;
	
	ItemGroup itemGroup;
	
	StoreGoods goods;
	/// <summary>
	/// Cleared after the first guide hint, so later closes of this window instance skip it.
	/// </summary>
	bool showNpcTip = true;

	#region system methods
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

		UIButtonEx btnExit = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
		btnBuy = uiPrefab.GetChildControl<UIButtonEx>("Btn_Buy");
		lblName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
		lblRemainTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
		lblHas = uiPrefab.GetChildControl<UILabelEx>("Lbl_OwnNum");
		lblHas.color = Color.white;
		lblDesc = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");
		lblCost = uiPrefab.GetChildControl<UILabelEx>("Lbl_Cost");
		sptCostType = uiPrefab.GetChildControl<UISprite>("Lbl_Cost/Spt_Icon");
		itemGroup = new ItemGroup();
		itemGroup.InitGroup(uiPrefab.GetChildControl<Transform>("ItemParent/Prefab_Item").gameObject);

        EventDelegate.Set(btnExit.onClick, Close);
		EventDelegate.Set(btnBuy.onClick, OnBuyClick);
		subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("ItemParent"));
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
		WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
		// RefreshTime is added to the label's update callback here and removed in OnPreClose, so
		// the countdown refreshes only while the window is open.
		EventDelegate.Add(lblRemainTime.UpdateCallBack, RefreshTime);
		ProtolHandler.Instance.RegisterHandler(9, 24, OnBuyStoreGoods, false);
	}

    protected override void OnOpen()
    {
        base.OnOpen();
		Refresh();
		
		UINormalEffect.BeginEffect(this,"UI_Mysterybusinessman",itemGroup.parent);
	}

    protected override void OnPreClose()
    {
        base.OnPreClose();
		WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
		EventDelegate.Remove(lblRemainTime.UpdateCallBack, RefreshTime);
		ProtolHandler.Instance.UnregisterHandler(9, 24, OnBuyStoreGoods);
    }

    protected override void OnClose()
    {
        base.OnClose();
		
		// Looks the offer up again by its unique id, so the hint depends on the manager's current
		// copy rather than the one stored when the window opened.
		var tempGoods = ShopMarketMgr.Instance.GetLimitGoods(goods.uniqueId);
		if (showNpcTip && tempGoods != null && tempGoods.item.count > 0)
		{
			NpcGuideWindow.instance.OpenNpcGuide("BuyFromLimitStore");
			showNpcTip = false;
		}
		ShopMarketMgr.Instance.viewGoods = null;
		UINormalEffect.StopEffect(itemGroup.parent);
    }
	public void OpenWindow(StoreGoods _goods)
	{
		if (_goods == null)
			return;
		goods = _goods;
		Open();
	}

	void Refresh()
	{
		lblName.text = goods.item.itemName;
		lblHas.text = GameMessage.GetLang("$Win_SureBuy_Own", GetOwnerCountString());
		lblDesc.text = goods.GetDesc();
		itemGroup.SetGroupValue(goods.item, false);
		SetCost();
		RefreshTime();
		// The whole purchase costs unit price times item count; the button stays disabled when the
		// player holds less than that amount of goods.moneyType.
		btnBuy.isEnabled = ItemMgr.CheckItemCount(goods.moneyType, goods.CurrentPrice * goods.item.count, 0, false);
	}

	void SetCost()
	{
		if (goods == null)
			return;
		// For example, a unit price of 50 for 3 items shows 150.
		lblCost.text = (goods.CurrentPrice * goods.item.count).ToString();
		RefIcon.SetSprite(sptCostType, GeneralDefine.Instance.GetCurrencyIcon(goods.moneyType));
		RefreshPriceColor();
	}

	void RefreshTime()
	{
		int remainTime = goods.GetRemainTime();
		if (remainTime <= 0)
			lblRemainTime.text = GameMessage.GetLang("StoreGoodsExpire");
		else
			lblRemainTime.text = GameMessage.GetLang("RemainBuyTime", TimeUtil.SecondsToTime_Twe(remainTime));

		// More than 3600 seconds (one hour) left shows green; an hour or less, including expired
		// goods, shows red.
		lblRemainTime.color = remainTime > 3600 ? Color.green : Color.red;
	}

	void RefreshPriceColor()
	{
		int storePrice = 0;
		// Reads the total back from the label text that SetCost has just written; if the text
		// cannot be parsed, the check runs against a price of 0.
		int.TryParse(lblCost.text, out storePrice);
		bool bell = ItemMgr.CheckItemCount(goods.moneyType, storePrice, 0, false);
		lblCost.color = bell ? Color.white : Color.red;
	}

	/// <summary>
	/// Builds the colour-tagged owned-count text. For fragments it shows owned/needed against the
	/// amount one merge needs, and for other items it shows the plain owned count.
	/// </summary>
	string GetOwnerCountString()
	{
		string str = string.Empty;
		int count = ItemMgr.GetItemCount(goods.item.ItemType, goods.item.ItemID);
		if (goods.item.IsChip())
		{
			// -1 stays as the marker when the fragment type has no matching case or no reference
			// entry is found. In that case an error is logged and an empty string is returned.
			int needCount = -1;
			switch (goods.item.ItemType)
			{
				case PrizeType.Cardchip:
					{
						var refCardChip = RefCardChip.GetRef(goods.item.ItemID);
						if (refCardChip != null)
							needCount = refCardChip.ChipCount;
					}
					break;
				case PrizeType.Equipchip:
					{
						var refEquipChip = RefEquipChip.GetRef(goods.item.ItemID);
						if (refEquipChip != null)
							needCount = refEquipChip.ChipCount;
					}
					break;
				case PrizeType.Sparchip:
					{
						var refRune = RefRune.GetRef(goods.item.ItemID);
						if (refRune != null)
						{
							var refNewRune = refRune.GetChipToRune();
							if (refNewRune != null)
								needCount = refNewRune.GetMergeNeedCount(goods.item.ItemID);
						}
					}
					break;
			}

			if (needCount == -1)
			{
				Debug.LogError("出错了～类型不对，" + goods.item.ItemType);
				return str;
			}

			// With 7 owned and 10 needed, only the 7 is red and the /10 is yellow. With 10 or more
			// owned, the whole pair is yellow.
			if (count >= needCount)
				str = string.Format("{0}{1}/{2}[-]", GeneralDefine.Instance.YellowColor, count, needCount);
			else
				str = string.Format("{0}{1}[-]/{2}{3}[-]", GeneralDefine.Instance.RedColor, count, GeneralDefine.Instance.YellowColor, needCount);

		}
		else
		{
			// Only a negative count turns red; zero and above are yellow.
			str = string.Format("{0}{1}[-]", (count >= 0) ? GeneralDefine.Instance.YellowColor : GeneralDefine.Instance.RedColor, count);
		}

		return str;
	}
	#endregion

	#region events
	void OnNotifyNewGoods(object[] objs)
	{
		// A new-goods notice is ignored while the window is already showing an offer.
		if (hasOpen)
			return;
		var goods = objs[0] as StoreGoods;
		OpenWindow(goods);
	}

	void OnBuyClick()
	{
		if (goods.GetRemainTime() == 0)
		{
			GameMessage.ShowMessage("Expire");
			return;
		}

		if (goods.item.ItemType == PrizeType.Equip)
		{
			// When CheckEquipLimit returns true for equipment, the purchase stops before any
			// request is sent.
			if (ItemMgr.Instance.CheckEquipLimit(true))
				return;
		}

		ShopMarketMgr.Instance.Send_BuySecretStoreGoods(goods.storeType, goods.goodsIdx, goods.item.count, goods.uniqueId);
		// Stays disabled until OnBuyStoreGoods calls Refresh, which re-runs the currency check.
		btnBuy.isEnabled = false;
	}

	void OnUpdateItem(object[] _objs)
	{
		// The first argument arrives boxed as an int and is unboxed before it is converted to
		// PrizeType. Only currency changes redo the price colour and button state.
		var type = (PrizeType)(int)_objs[0];
		if (GeneralDefine.Instance.IsCurrency(type))
		{
			SetCost();
			btnBuy.isEnabled = ItemMgr.CheckItemCount(goods.moneyType, goods.CurrentPrice * goods.item.count, 0, false);
		}
	}

	void OnBuyStoreGoods(RenreVio.NetworkPacket _msg)
	{
		c2g.S_BuyStoreGoods.data msg = _msg.GetPacketData<c2g.S_BuyStoreGoods.data>();
		// Refreshes before checking the result, so the owned count and button reflect the response
		// even when the window closes right after.
		Refresh();
		if (msg.res == core.ProtoEnum.StoreBuyResult.DitalMissing)
		{
			DoClose();
			return;
		}
	}
	#endregion
}
