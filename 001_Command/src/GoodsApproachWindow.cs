/*
 * Shows where an item can be obtained, and the action buttons for an item selected in the bag.
 * GoodsApproachWindow.SetData reads the item's produce ids and fills a table with ProduceProxy
 * rows. It reuses existing rows in order, clones new rows from a template for extra ids and
 * destroys rows left over. Each ProduceProxy binds one row to a produce record: it shows an open
 * or not-open tip from a level or player-level check, loads a background material and points the
 * row's click at the matching window. ItemOperateProxy shows buttons according to the selected
 * item's type and sends clicks to other windows or to ItemMgr requests; its get-way button opens
 * GoodsApproachWindow for items that are not equipment chips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品获取途径Window
/// </summary>
public class GoodsApproachWindow : BaseWindowWrapper<GoodsApproachWindow>
{
	private UIPanel panel;
	private UITable table;
	private GameObject approachPrefab;
	private UILabelEx lblTip;
	/// <summary>
	/// Rows owned by the window, in display order; SetData rebuilds it from its own previous
	/// contents, so a row object lives on across calls.
	/// </summary>
	private List<ProduceProxy> approachList = new List<ProduceProxy>();


	protected override void OnOpen()
	{
		base.OnOpen();
		// OnClose removes the same delegate, so a closed window stops closing itself on the return
		// click.
		EventDelegate.Add(Launch.OnClickReturn,DoClose);
	}

	protected override void OnClose()
	{
		base.OnClose();
		EventDelegate.Remove(Launch.OnClickReturn,DoClose);
	}

	#region UI创建，销毁，打开，关闭

	protected override void OnInitUIControlLogic()
	{
		panel = uiPrefab.GetChildControl<UIPanel>("UISv_List/Panel");
		// The list's panel is added to subUIPanels next to the window's own panel.
		subUIPanels.Add(panel);
        // Template row that AddItem clones under the table for each produce id beyond the rows
        // already built.
        approachPrefab = uiPrefab.GetChildControl<Transform>("UISv_List/Panel/Prefab_Way").gameObject;
		table = uiPrefab.GetChildControl<UITable>("UISv_List/Panel/UIGrid");
		lblTip = uiPrefab.GetChildControl<UILabelEx>("Lbl_Tip");

		approachList.Clear();
	}

	/// <summary>
	/// 设置获取物品的途径
	/// </summary>
	public void SetData(int _uniformItemId)
	{
		// Every old row is hidden first, so an unknown item id or an empty produce list leaves no
		// rows from the previous item visible.
		foreach (var item in approachList)
		{
			item.go.SetActive(false);
		}
		lblTip.gameObject.SetActive(false);

		RefUniformItem refUniformItem = RefUniformItem.GetRef(_uniformItemId);
		// For an unknown id both the rows and the tip stay hidden.
		if (refUniformItem == null) return;

		// The tip is shown only when the item lists no ways to obtain it.
		lblTip.gameObject.SetActive(refUniformItem.ProduceIdList.Count == 0);

		if (refUniformItem.ProduceIdList.Count == 0) return;

		// Old rows are copied aside and the list is refilled in the new id order. With 3 rows and
		// 5 ids, rows 0 to 2 are reused and 2 rows are created; with 5 rows and 2 ids, rows 0 and
		// 1 are reused and rows 2 to 4 are destroyed.
		List<ProduceProxy> tempList = new List<ProduceProxy>(approachList);
		approachList.Clear();
		int i = 0;			//refUniformItem.ProduceIdList的下标
		int count = tempList.Count;	//当前有几个物品获取途径

		foreach (var id in refUniformItem.ProduceIdList)
		{
			// count > i means an existing row at index i can take this id.
			if (count > i)
			{
				ProduceProxy proxy = tempList[i];
				proxy.SetData(id);
				approachList.Add(proxy);
			}
			else
			{
				AddItem(id);
			}
			i++;
		}

		//剩下的删掉
		for (int j = i; j < count; j++)
		{
			// After the loop i equals the number of ids, so only rows past that index reach this
			// point.
			ProduceProxy temp = tempList[j];
			temp.go.Destroy();
		}

		table.repositionNow = true;
	}

	public void AddItem(int produceId)
	{
		// NGUITools.AddChild clones the template under the table's object, so the table lays out
		// the new row with the others.
		GameObject go = NGUITools.AddChild(table.gameObject, approachPrefab);
		ProduceProxy proxy = new ProduceProxy(go);
		proxy.SetData(produceId);
		table.repositionNow = true;
		approachList.Add(proxy);
	}
	#endregion
}
/// <summary>
/// One row of the approach table, holding the controls it looks up once from the cloned template.
/// </summary>
public class ProduceProxy
{
	public GameObject go;
	public UILabelEx lblDesc;
	public UILabelEx lblTipOpen;
	public UILabelEx lblTipNoOpen;
	public UILabelEx lblState;//难度等级
	public UIButtonEx btnClick;
	public UITexture textureBg;

	public ProduceProxy(GameObject _go)
	{
		this.go = _go;
		// The click button sits on the row's root object itself; the labels and texture are
		// children found by path.
		this.btnClick = go.GetComponent<UIButtonEx>();
		this.lblDesc = go.GetChildControl<UILabelEx>("Lbl_Content");
		this.lblTipOpen = go.GetChildControl<UILabelEx>("Lbl_Tip");
		this.lblTipNoOpen = go.GetChildControl<UILabelEx>("Lbl_Tip2");
		this.lblState = go.GetChildControl<UILabelEx>("Lbl_State");
		this.textureBg = go.GetChildControl<UITexture>("Texture_Bg");
	}

	public void SetData(int produceId)
	{
		RefProduce refProduce = RefProduce.GetRef(produceId);
		// A produce id with no record hides the row, so a reused row from an earlier item does not
		// stay visible.
		if (refProduce == null) { go.SetActive(false); return; }

		// The tip labels are set before the row is made active.
		RefreshTip(refProduce);

		go.SetActive(true);
		lblDesc.text = refProduce.GetDesc();
		// The difficulty label is off by default and is turned back on only for elite normal
		// levels below, since a reused row may still have it enabled.
		lblState.enabled = false;
		ChangeBg(refProduce.BgIcon);

		// EventDelegate.Set replaces the row's click handler rather than adding one, so a reused
		// row does not keep the handler of its earlier produce id.
		switch (refProduce.DungeonType)
		{
				case DungeonType.Normal:
					EventDelegate.Set(btnClick.onClick, () => {
						// For normal dungeons the produce record's ID is used as the level id,
						// both here and in the elite lookup below.
						DefaultOpen.OpenLevelPrepareWindow(refProduce.ID);
					});

					RefLevel refLv = RefLevel.GetRefLevel(refProduce.ID);
					if (refLv != null)
					{
						var type = Singleton<LevelMgr>.Instance.GetLevelType(refLv);
						if (type == AdventureType.Elite)
						{
							lblState.enabled = true;
						}
					}
					break;
				case DungeonType.Arena:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenPvpWindow();
					});
					break;
				case DungeonType.Boss:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenBossLevelWindow();
					});
					break;
				case DungeonType.Trail:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenTrialWindow();
					});
					break;
				case DungeonType.Endless:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenClimbTowerWindow();
					});
					break;
				case DungeonType.WorldBoss:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenWorldBossWindow();
					});
					break;
				case DungeonType.Divination:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenDivinationWindow();
					});
					break;
				case DungeonType.Shop:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenMarketShopWindow();
					});
					break;
				case DungeonType.GuildShop:
					EventDelegate.Set(btnClick.onClick, () => {
						DefaultOpen.OpenGuildShopWindow();
					});
					break;
				default: Debug.LogError("未知的枚举类型："+refProduce.DungeonType); break;
		}
	}

	/// <summary>
	/// 刷新提示
	/// </summary>
	public void RefreshTip(RefProduce refProduce)
	{
		// Stays false unless the case for the type finds the way open, so the not-open tip is the
		// fallback.
		bool isOpen = false;

		switch (refProduce.DungeonType)
		{
		case DungeonType.Normal:
			var refLvl = RefLevel.GetRefLevel(refProduce.ID);
			if (refLvl != null)
			{
				isOpen = Singleton<LevelMgr>.Instance.IsOpenLevel(refLvl);
			}
			break;
		case DungeonType.Arena:
			// Most types compare the player against a minimum level read from general config under
			// the key named in each case.
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("PvpOpenLevel"));
			break;
		case DungeonType.Boss:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("BossLevelOpenLevel"));
			break;
		case DungeonType.Trail:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("TrialOpenLevel"));
			break;
		case DungeonType.Endless:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("EndlessOpenLevel"));
			break;
		case DungeonType.WorldBoss:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("WorldBossOpenLevel"));
			break;
		case DungeonType.Divination:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("DivinationOpenLevel"));
			break;
		case DungeonType.Shop:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("ShopOpenLevel"));
			break;
		case DungeonType.ManualArena:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("TJArenaOpenLevel"));
			break;
		case DungeonType.GuildShop:
			isOpen = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("GuildOpenLevel"));
			// The guild shop also needs the player to be in a guild, read here as a non-zero guild
			// sid.
			isOpen = isOpen && Singleton<GuildMgr>.Instance.guildInfo.sid != 0;
			break;
		default:
			Debug.LogError("未知的枚举类型：" + refProduce.DungeonType);
			break;
		}

		// Exactly one of the two tip labels is visible after this call.
		lblTipOpen.gameObject.SetActive(isOpen);
		lblTipNoOpen.gameObject.SetActive(!isOpen);

	}

	/// <summary>
	/// 切换背景图片资源
	/// </summary>
	private void ChangeBg(string textureName)
	{
		// Returns at once if the row template has no Texture_Bg child.
		if (textureBg == null)
		{
			Debug.LogError("找不到texture");
			return;
		}

		// The background is loaded as a material named after the icon plus ".mat", and only its
		// main texture is copied onto the row. If the load fails the error is logged and the
		// previous texture stays.
		Material mat = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(textureName + ".mat");
		if (mat != null)
		{
			textureBg.mainTexture = mat.mainTexture;
		}
		else
		{
			Debug.LogError("ChangeRole: load " + textureName + ".mat failed!");
			return;
		}
	}


}

/// <summary>
///物品操作界面代理类
/// </summary>
public class ItemOperateProxy
{
	public const int CHESTID1 = 109;
	public const int CHESTID2 = 110;

	GameObject go;
	/// <summary>
	/// Four attribute label slots under EquipEffect; SetData fills at most this many attributes.
	/// </summary>
	UILabelEx[] lblBouns = new UILabelEx[4];

    UIButton btnGetWay;
	UIButton btnMerge;
	UIButton btnSell;
	UIButton btnUse;
    UIButton btnUseToggther;
    UIButton btnEquipFate;
    UIButton btnEquip;

	UILabelEx lblItemNum;
	UILabelEx lblItemDesc;
	UILabelEx lblSellNum;

	GameObject selectGo;
	/// <summary>
	/// Holds the shown item's data; every click handler reads the current item from its itemData.
	/// </summary>
	BagItemGroup selectItemProxy;
	UIGrid grdBtn;
    UIGrid grdEquipAdd;
	/// <summary>
	/// Colour of the first attribute label as built, put back on attributes that are not washed.
	/// </summary>
	public Color orgiC;
	
	public ItemOperateProxy(GameObject _go)
	{
		go = _go;
		grdBtn = go.GetChildControl<UIGrid>("Grid");
		grdEquipAdd = go.GetChildControl<UIGrid>("EquipEffect");
        btnGetWay = go.GetChildControl<UIButton>("Grid/Btn_GetWay");
		btnMerge = go.GetChildControl<UIButton>("Grid/Btn_Merge");
		btnSell = go.GetChildControl<UIButton>("Grid/Btn_Sell");
		btnUse = go.GetChildControl<UIButton>("Grid/Btn_Use");
        btnUseToggther = go.GetChildControl<UIButton>("Grid/Btn_UseTogether");
        btnEquip = go.GetChildControl<UIButton>("Grid/Btn_Equip");
        btnEquipFate = go.GetChildControl<UIButton>("Grid/Btn_EquipFate");

		lblItemNum = go.GetChildControl<UILabelEx>("Lbl_Num");
		lblItemDesc = go.GetChildControl<UILabelEx>("Lbl_Content");
		selectGo = go.GetChildControl<Transform>("Spt_Item").gameObject;
		lblSellNum = go.GetChildControl<UILabelEx>("Lbl_SellNum");

		for (int i = 0; i < 4; i++)
		{
			// Looks up the paths EquipEffect/Lbl_EnhanceValue1 to EquipEffect/Lbl_EnhanceValue4.
			string str = string.Format("EquipEffect/Lbl_EnhanceValue" + (i + 1));
			lblBouns[i] = go.GetChildControl<UILabelEx>(str);
		}
		if (lblBouns[0]!=null)
		{
			orgiC = lblBouns[0].color;
		}
		selectItemProxy = new BagItemGroup();
		selectItemProxy.InitGroup(selectGo);

		// Handlers are bound once here and read the selected item when clicked, so SetData never
		// needs to rebind them.
		EventDelegate.Set(btnGetWay.onClick, OnGetWayClick);
		EventDelegate.Set(btnMerge.onClick, OnMergeClick);
		EventDelegate.Set(btnSell.onClick, OnSellClick);
		EventDelegate.Set(btnUse.onClick, OnUseClick);
		EventDelegate.Set(btnUseToggther.onClick, OnUseTogtherClick);
        EventDelegate.Set(btnEquip.onClick, OnEquipClick);
        EventDelegate.Set(btnEquipFate.onClick, OnEquipFateClick);
	}

	private void OnGetWayClick()
	{
		// For an equipment chip, EquipFateWindow is given the chip's equipment id. Any other item
		// opens the approach window first and then fills it with the item's uniform id.
		if (selectItemProxy.itemData.ItemType == PrizeType.Equipchip)
		{
			var refInfo = RefEquipChip.GetRef(selectItemProxy.itemData.ItemID);
			if (refInfo == null) return;
			BaseWindowWrapper<EquipFateWindow>.instance.SetData(refInfo.EquipID);
		}
		else
		{
			BaseWindowWrapper<GoodsApproachWindow>.Open();
			BaseWindowWrapper<GoodsApproachWindow>.instance.SetData(selectItemProxy.itemData.UniformID);
		}
	}
	private void OnMergeClick()
	{
		if (selectItemProxy.itemData.ItemType == PrizeType.Equipchip)
		{
			// Merging an equipment chip is cut short when CheckEquipLimit(true) returns true.
			if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
			{
				return;
			}
		}

		BaseWindowWrapper<BagMergeWindow>.Open();
		BaseWindowWrapper<BagMergeWindow>.instance.SetData(selectItemProxy.itemData);
	}

	private void OnSellClick()
	{
		// A single item is sold through a confirmation showing its sell price; the confirm
		// callback sends a sell request for exactly one. Larger stacks open the sell window to
		// choose an amount.
		if (selectItemProxy.itemData.count == 1)
		{
			BaseWindowWrapper<SelectedItemTipWindow>.instance.SetCurreny(RefUniformItem.GetItemSell(selectItemProxy.itemData.ItemType, selectItemProxy.itemData.ItemID));
			BaseWindowWrapper<SelectedItemTipWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$Win_Bag_SellTip"), ()=> { }, ()=> {
				Singleton<ItemMgr>.Instance.Send_SellItem(selectItemProxy.itemData.UniformID, 1);
			});
		}
		else
		{
			BaseWindowWrapper<BagSellWindow>.Open();
			BaseWindowWrapper<BagSellWindow>.instance.SetData(selectItemProxy.itemData);
		}
		
	}

	private void OnUseClick()
	{
		if (selectItemProxy.itemData.ItemType != PrizeType.Item)
		{
			return;
		}

		RefItem refItem = RefItem.GetRefItem(selectItemProxy.itemData.ItemID);
		if (refItem == null)
		{
			return;
		}

		// Items above the player's team level only show a prompt.
		if (Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel < refItem.LimitLevel)
		{
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CHEST LEVEL LIMIT"), null, null);
			return;
		}

		switch (refItem.ItemUseType)
		{
				case ItemUseType.Normal:
				case ItemUseType.Chests:
				case ItemUseType.Box_Gold:
				case ItemUseType.Box_Silver:
				case ItemUseType.Box_Crystal:
				case ItemUseType.Box_Crystal2:
				case ItemUseType.Box_Crystal3:
						// Box-type items are checked for equipment among their rewards, and then
						// against the equipment limit, before a use request for one item is sent.
						bool isCheck = CheckItemContainsEquips(refItem);
						if (isCheck) {
							if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true)) {
								return;
							}
						}
						Singleton<ItemMgr>.Instance.Send_UseItem(selectItemProxy.itemData.ItemID, 1);

					break;
				case ItemUseType.SpecialChests:
					// Special chests open a selection window instead of being used at once.
					BaseWindowWrapper<SelectItemWindow>.Open();
					BaseWindowWrapper<SelectItemWindow>.instance.SetData(selectItemProxy.itemData.ItemID);
					break;
				case ItemUseType.OpenDivination:
					DefaultOpen.OpenDivinationWindow();
					break;
				case ItemUseType.RefreshShop:
					DefaultOpen.OpenMarketShopWindow();
					break;
		}
	}



	private void OnUseTogtherClick()
	{
		if (selectItemProxy.itemData.ItemType != PrizeType.Item)
		{
			return;
		}

		RefItem refItem = RefItem.GetRefItem(selectItemProxy.itemData.ItemID);
		if (refItem == null)
		{
			return;
		}

		// Same grouping as OnUseClick, but box-type items open BagUseWindow to pick a quantity
		// instead of using one. This handler has no team-level check.
		switch (refItem.ItemUseType)
		{
			case ItemUseType.Normal:
			case ItemUseType.Chests:
			case ItemUseType.Box_Gold:
			case ItemUseType.Box_Silver:
			case ItemUseType.Box_Crystal:
			case ItemUseType.Box_Crystal2:
			case ItemUseType.Box_Crystal3:
				bool isCheck = CheckItemContainsEquips(refItem);
				if (isCheck)
				{
					if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
					{
						return;
					}
				}

                if (CheckItemContainsEquips(refItem))
                {
                    if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
                    {
                        return;
                    }
                }

				BaseWindowWrapper<BagUseWindow>.Open();
				BaseWindowWrapper<BagUseWindow>.instance.SetData(selectItemProxy.itemData);
				break;
			case ItemUseType.OpenDivination:
				DefaultOpen.OpenDivinationWindow();
				break;
			case ItemUseType.RefreshShop:
				DefaultOpen.OpenMarketShopWindow();
				break;
		}
	}

	/// <summary>
	/// 装备升级
	/// </summary>
	private void OnEquipClick()
	{
		if (selectItemProxy.itemData.ItemType != PrizeType.Equip)
		{
			return;
		}
        DefaultOpen.OpenEquipWindow();
	}

	/// <summary>
	/// 装备天命
	/// </summary>
	private void OnEquipFateClick()
	{
		if (selectItemProxy.itemData.ItemType != PrizeType.Equip)
		{
			return;
		}
		// Looks up the equipment's id through its equipInfo reference record.
		BaseWindowWrapper<EquipFateWindow>.instance.SetData(selectItemProxy.itemData.equipInfo.refEquip.EquipId);
	}


	public void SetData(RewardStruct rewardSturct)
	{
		// Count, description and sell price are set first. Then every action button and the
		// attribute grid are hidden, and the switch turns on only those that fit the item type.
		selectItemProxy.SetData(rewardSturct);
		lblItemNum.text = GameMessage.GetLang("Number") + " " + rewardSturct.count;
		lblItemDesc.text = ItemMgr.GetItemDescribe(rewardSturct.ItemType, rewardSturct.ItemID);

		btnSell.gameObject.SetActive(false);
		lblSellNum.gameObject.SetActive(false);
		btnMerge.gameObject.SetActive(false);
		btnGetWay.gameObject.SetActive(false);
		btnUse.gameObject.SetActive(false);
		btnUseToggther.gameObject.SetActive(false);
		btnEquip.gameObject.SetActive(false);
		btnEquipFate.gameObject.SetActive(false);
		grdEquipAdd.gameObject.SetActive(false);

		int sell = RefUniformItem.GetItemSell(rewardSturct.ItemType, rewardSturct.ItemID);

		lblSellNum.text = sell.ToString();
		// With a sell price of 0 the sell button is disabled but may still be shown.
		btnSell.enabled = (sell == 0) ? false : true;

		switch (rewardSturct.ItemType)
		{
			case PrizeType.Equip:

				btnEquip.gameObject.SetActive(true);
				btnEquipFate.gameObject.SetActive(true);
				grdEquipAdd.gameObject.SetActive(true);
				var equipAttrs = rewardSturct.equipInfo.GetAttrsList();
				// Attributes beyond the four label slots are dropped. With 2 attributes, labels 0
				// and 1 are filled and labels 2 and 3 are hidden by the next loop.
				for (int i = 0; i < equipAttrs.Count; i++)
				{
					if (i >= lblBouns.Length)
					{
						break;
					}

					var attr = equipAttrs[i];
					lblBouns[i].SetActive(true);
					lblBouns[i].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(attr.buffType), attr.addValue);
					// Washed attributes are drawn in blue; the rest get the stored original
					// colour.
					lblBouns[i].color = attr.washed ? Color.blue : orgiC;
				}

				for (int i = equipAttrs.Count; i < lblBouns.Length; i++)
				{
					NGUITools.SetActive(lblBouns[i].gameObject, false);
				}

				// For equipment the count text is replaced by the enhance level.
				lblItemNum.text = string.Format(GameMessage.GetLang("Bag_EquipLevel"), rewardSturct.equipInfo.enhanceLevel);
				grdEquipAdd.repositionNow = true;
				break;
			case PrizeType.Equipchip:
			case PrizeType.Cardchip:
				btnGetWay.gameObject.SetActive(true);
				btnMerge.gameObject.SetActive(true);
				btnMerge.enabled = true;
				break;
			case PrizeType.Rune:
				{
					RefRune refRune = RefRune.GetRef(rewardSturct.ItemID);
					// An unknown rune or item id returns before the grid is repositioned at the
					// end.
					if (refRune == null) return;

					// Rune chips can be merged but not sold; other runes can be sold; both can
					// show where to get them.
					btnSell.gameObject.SetActive(!refRune.IsChip());
					btnMerge.gameObject.SetActive(refRune.IsChip());
					btnMerge.enabled = refRune.IsChip();
					btnGetWay.gameObject.SetActive(true);
				}
				
					break;
			case PrizeType.Item:
				{
					RefItem refItem = RefItem.GetRefItem(rewardSturct.ItemID);
					if (refItem == null) { return; }

					if (refItem.CanUse)
					{
						// Stacks above one show Use Together, except special chests, which always
						// show Use. Count 3 of a normal item gives Use Together; count 3 of a
						// special chest or count 1 of anything gives Use.
						bool isSpecialCount = rewardSturct.count > 1 && refItem.ItemUseType != ItemUseType.SpecialChests;
						btnSell.gameObject.SetActive(true);
						lblSellNum.gameObject.SetActive(true);
						btnUse.gameObject.SetActive(!isSpecialCount);
						btnUse.enabled = !isSpecialCount;
						btnUseToggther.gameObject.SetActive(isSpecialCount);
						btnUseToggther.enabled = isSpecialCount;
					}
					else
					{
						// Items that cannot be used only offer where to obtain them.
						btnGetWay.gameObject.SetActive(true);
					}
				}
					break;
		}
		grdBtn.repositionNow = true;

	}

	public void Show(bool isShow)
	{
		go.gameObject.SetActive(isShow);
	}

	public void Clear()
	{
		// Only resets the count text and disables the buttons; their visibility is left as set by
		// the last SetData.
		lblItemNum.text = GameMessage.GetLang("Number") + "0";
		btnSell.enabled = false;
		btnMerge.enabled = false;
		btnUse.enabled = false;
		btnUseToggther.enabled = false;
	}

	public bool CheckItemContainsEquips(RefItem _refItem)
	{
		// Walks each reward id of the item, then each uniform item in that reward, and returns
		// true on the first one of equipment type.
		var list = _refItem.RewardList;
		for (int i = 0; i < list.Count; i++)
		{
			RefReward refReward = RefReward.GetReward(list[i]);
			for (int j = 0; j < refReward.ItemList.Count; j++)
			{
				RefUniformItem refUniform = RefUniformItem.GetRef(refReward.ItemList[j]);
				if (refUniform.ItemType==PrizeType.Equip)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 判断物品是否属于活动物品
	/// </summary>
	public bool IsActivityItem(int _id)
	{
		// The activity id config is a ';'-separated list. Entries that fail to parse become 0, so
		// an id of 0 matches them.
		string[] ids = Singleton<GeneralDefine>.Instance.ActivityItemID.Split(';');
		for (int i = 0; i < ids.Length; i++)
		{
			int id = 0;
			int.TryParse(ids[i], out id);
			if (id == _id)
			{
				return true;
			}
		}
		return false;
	}
}
