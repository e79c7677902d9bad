/*
 * Runs a limited-time group-buy activity page with up to three gift packages, picked by toggle
 * buttons. Each package has a purchase panel and a list of bonus rows that unlock at sold-count
 * thresholds. Choosing a package sets selectIndex, plays that button's effect and calls Refresh.
 * Refresh reloads the activity info from ActivityMgr, hides every pooled row in ClearStatue and
 * refills the needed ones in SetData. Server replies for purchase, bonus claim and current sold
 * count are handled between OnPreOpen and OnPreClose, and each reply ends in Refresh. The canGet
 * flags written by the bonus rows decide the activity's record flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using c2g;

public class ActivityLimitTuan : ActivitySubWindow
{
	/// <summary>
	/// One bonus row. It shows a sold-count threshold, up to three reward items and one state
	/// marker, chosen from the bonus's hasGot value and the package's sold and purchase counts.
	/// Rows are pooled in bonusListPrefab and reused when another package is shown.
	/// </summary>
	public class LimitGroupBuyBonusGruop : UIGroup
	{
		private const int MAX_ITEM_COUNT = 3;

		public UILabelEx lblCondition;

		public UILabelEx LblRewardCount;

		public UIButton btnGet;

		public UISprite sptGetNot;

		public GameObject gotDone;

		public UISprite sptGetAgain;

		public BonusItem bonusItemInfo;

		private List<RewardStruct> bonusList;

		/// <summary>
		/// Package id, sent with the claim request in OnGetBonus.
		/// </summary>
		public int gid;

		public BagItemGroup[] itemGroupList = new BagItemGroup[3];

		public UISprite[] sptGotDoneMark = new UISprite[3];

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			this.lblCondition = _parent.GetChildControl<UILabelEx>("Lbl_Condition");
			this.LblRewardCount = _parent.GetChildControl<UILabelEx>("Lbl_GetTimes");
			this.btnGet = _parent.GetChildControl<UIButton>("Btn_Get");
			EventDelegate.Set(this.btnGet.onClick, new EventDelegate.Callback(this.OnGetBonus));
			this.sptGetNot = _parent.GetChildControl<UISprite>("Btn_GetNot");
			this.gotDone = _parent.GetChildControl<Transform>("Btn_GetDone").gameObject;
			this.sptGetAgain = _parent.GetChildControl<UISprite>("Btn_GetAgain");
			// Item slots come from the children RewardList/Reward1 to Reward3, and each slot has
			// its own got-done mark.
			for (int i = 0; i < this.itemGroupList.Length; i++)
			{
				string path = string.Format("RewardList/Reward{0}", i + 1);
				BagItemGroup bagItemGroup = new BagItemGroup();
				bagItemGroup.InitGroup(_parent.GetChildControl<Transform>(path).gameObject);
				this.itemGroupList[i] = bagItemGroup;
				this.sptGotDoneMark[i] = bagItemGroup.parent.GetChildControl<UISprite>("Spt_GetDone");
			}
		}

		public void SetGroupValue(BonusItem _bonusItemInfo, int _sold, int _purchase, int _gid)
		{
			// A null bonus returns early, so the row keeps whatever it showed from its previous
			// use.
			if (_bonusItemInfo == null)
			{
				return;
			}
			this.bonusItemInfo = _bonusItemInfo;
			this.gid = _gid;
			this.lblCondition.text = string.Format(GameMessage.GetLang("$Win_Act_LimitGroupBuyCondition"), _bonusItemInfo.count);
			this.LblRewardCount.gameObject.SetActive(false);
			this.bonusList = _bonusItemInfo.bonuslist;
			// At most three rewards are shown. With five rewards only the first three appear; with
			// one reward, the second loop hides slots two and three.
			int num = Mathf.Min(this.itemGroupList.Length, _bonusItemInfo.bonuslist.Count);
			for (int i = 0; i < num; i++)
			{
				this.itemGroupList[i].parent.SetActive(true);
				this.itemGroupList[i].SetData(_bonusItemInfo.bonuslist[i], false);
				this.itemGroupList[i].SetCount(_bonusItemInfo.bonuslist[i].count.ToString(), false);
				// Large counts get a smaller font. For example, 100000 is over 99999 and uses 32;
				// 99999 uses 40.
				this.itemGroupList[i].itemNumber.fontSize = ((_bonusItemInfo.bonuslist[i].count > 99999) ? 32 : 40);
				this.itemGroupList[i].UseItemTips((i <= 2) ? UIWidget.Pivot.Right : UIWidget.Pivot.Left);
				// hasGot 2 marks each reward item as got, while hasGot 1 instead shows the gotDone
				// marker below.
				this.sptGotDoneMark[i].gameObject.SetActive(_bonusItemInfo.hasGot == 2);
				this.sptGotDoneMark[i].type = (_bonusItemInfo.bonuslist[i].IsChip() ? UIBasicSprite.Type.Track : UIBasicSprite.Type.Sliced);
			}
			for (int j = num; j < this.itemGroupList.Length; j++)
			{
				this.itemGroupList[j].parent.SetActive(false);
			}
			// Claimable means not yet got, threshold reached and at least one purchase by this
			// player. For example, count 100, sold 120, purchase 2, hasGot 0 shows the Get button;
			// with purchase 0 it shows sptGetAgain instead.
			bool flag = _bonusItemInfo.hasGot == 0 && _bonusItemInfo.count <= _sold && _purchase >= 1;
			this.btnGet.gameObject.SetActive(flag);
			// The result is stored on the shared bonus object, where SetIconShowType later reads
			// it.
			_bonusItemInfo.canGet = flag;
			this.gotDone.SetActive(_bonusItemInfo.hasGot == 1);
			this.sptGetAgain.gameObject.SetActive(_bonusItemInfo.count <= _sold && _purchase == 0 && _bonusItemInfo.hasGot == 0);
			// A bonus whose threshold is still above sold shows sptGetNot. Because all these
			// conditions also require hasGot 0, a bonus with hasGot 2 shows none of the three
			// state markers.
			this.sptGetNot.gameObject.SetActive(_bonusItemInfo.count > _sold && _bonusItemInfo.hasGot == 0);
		}

		public void OnGetBonus()
		{
			// The claimed bonus is stored on ActivityMgr before the request is sent, so the reply
			// can be matched to this bonus.
			PluginSingleton<ActivityMgr>.Instance.limitGroupBuyBonus = this.bonusItemInfo;
			PluginSingleton<ActivityMgr>.Instance.Send_C0ca2_GroupBuyingReceiveBonus(this.gid, this.bonusItemInfo.count);
		}
	}

	private GameObject rewardPrefab;

	private GameObject BuyGoodsPrefab;

	private GameObject effect;

	private UIPanel giftPackagePanel;

	private UILabel lblBuyAllNum;

	private UILabel lblCanBuyNum;

	private UILabel lblPrice;

	private UILabel lblBuyBtnContent;

	private UILabel lblActivityTime;

	private UILabel lblGiftPackageName;

	private UIButton btnBuy;

	protected UITable buyGoodsTable;

	protected UIScrollView buyGoodsScroll;

	private LimitGroupInfo limitGroupInfo;

	private GiftPackageItem giftPackageInShow;

	/// <summary>
	/// Row pools. They only grow: ClearStatue hides every entry and SetData shows only as many as
	/// the current package needs.
	/// </summary>
	private List<ActivityLimitTuan.LimitGroupBuyBonusGruop> bonusListPrefab;

	private List<BagItemGroup> rewardListPrefab;

	private DateTime endTime;

	private int selectIndex;

	/// <summary>
	/// Counts minute broadcasts between sold-count requests.
	/// </summary>
	private int freshSoldCountTime;

	private UIPanel effectPanel_108;

	private UIPanel effectPanel_107;

	private UIPanel effectPanel_104;

	/// <summary>
	/// btnArr, nameArr, sprArr and effectName are parallel arrays indexed by selectIndex.
	/// </summary>
	private UIButton[] btnArr = new UIButton[3];

	private string[] nameArr = new string[]
	{
		"Item_108_BoxName",
		"Item_107_BoxName",
		"Item_104_BoxName"
	};

	private string[] sprArr = new string[]
	{
		"Item_108",
		"Item_107",
		"Item_89"
	};

	private string[] effectName = new string[]
	{
		"UI_LimitTuan_J",
		"UI_LimitTuan_Y",
		"UI_LimitTuan_T"
	};

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		this.lblBuyAllNum = this.uiPrefab.GetChildControl<UILabel>("Container_Gift/Lbl_BuyAllNum");
		this.lblCanBuyNum = this.uiPrefab.GetChildControl<UILabel>("Btn_Buy/Lbl_BuyAllNum");
		this.lblPrice = this.uiPrefab.GetChildControl<UILabel>("Btn_Buy/Lbl_Cost");
		this.lblBuyBtnContent = this.uiPrefab.GetChildControl<UILabel>("Btn_Buy/Lbl_Content");
		this.lblActivityTime = this.uiPrefab.GetChildControl<UILabel>("Lbl_Time");
		this.lblGiftPackageName = this.uiPrefab.GetChildControl<UILabel>("Container_Gift/Lbl_GiftName");
		this.rewardPanel = this.uiPrefab.GetChildControl<UIPanel>("Container_Gift/UISv_RewardOther/Panel");
		this.rewardTable = this.uiPrefab.GetChildControl<UITable>("Container_Gift/UISv_RewardOther/Panel/UIGrid");
		this.rewardScroll = this.uiPrefab.GetChildControl<UIScrollView>("Container_Gift/UISv_RewardOther/Panel");
		// After the table lays out its children, the scroll view is reset to its start.
		if (this.rewardTable != null)
		{
			this.rewardTable.onReposition = new UITable.OnReposition(this.rewardScroll.ResetPosition);
		}
		this.giftPackagePanel = this.uiPrefab.GetChildControl<UIPanel>("Container_Gift/UISv_RewardGift/Panel");
		this.rewardPrefab = this.uiPrefab.GetChildControl<Transform>("Container_Gift/UISv_RewardOther/Prefab_Reward").gameObject;
		this.effect = this.uiPrefab.GetChildControl<Transform>("effect").gameObject;
		this.buyGoodsTable = this.uiPrefab.GetChildControl<UITable>("Container_Gift/UISv_RewardGift/Panel/UIGrid");
		this.buyGoodsScroll = this.uiPrefab.GetChildControl<UIScrollView>("Container_Gift/UISv_RewardGift/Panel");
		if (this.buyGoodsTable != null)
		{
			this.buyGoodsTable.onReposition = new UITable.OnReposition(this.buyGoodsScroll.ResetPosition);
		}
		this.btnBuy = this.uiPrefab.GetChildControl<UIButton>("Btn_Buy");
		this.BuyGoodsPrefab = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Reward", false, true);
		this.btnArr[0] = this.uiPrefab.GetChildControl<UIButton>("Container_Btn/Prefab_Tge1");
		this.btnArr[1] = this.uiPrefab.GetChildControl<UIButton>("Container_Btn/Prefab_Tge2");
		this.btnArr[2] = this.uiPrefab.GetChildControl<UIButton>("Container_Btn/Prefab_Tge3");
		this.effectPanel_108 = this.uiPrefab.GetChildControl<UIPanel>("Container_Btn/Prefab_Tge1/Checkmark");
		this.effectPanel_107 = this.uiPrefab.GetChildControl<UIPanel>("Container_Btn/Prefab_Tge2/Checkmark");
		this.effectPanel_104 = this.uiPrefab.GetChildControl<UIPanel>("Container_Btn/Prefab_Tge3/Checkmark");
		this.limitGroupInfo = PluginSingleton<ActivityMgr>.Instance.limitGroupBuyInfo;
		this.subUIPanels.Add(this.rewardPanel);
		this.subUIPanels.Add(this.giftPackagePanel);
		this.bonusListPrefab = new List<ActivityLimitTuan.LimitGroupBuyBonusGruop>();
		this.rewardListPrefab = new List<BagItemGroup>();
		this.btnArr[0].GetComponent<UIToggle>().value = true;
		// Updates the countdown label once per second through RefreshTimer.
		Launch.TimerInSecond += new EventDelegate.Callback(this.RefreshTimer);
		EventDelegate.Set(this.btnBuy.onClick, new EventDelegate.Callback(this.SetAndOpenBuyWindow));
		// All three toggles are hidden first, then one is shown per gift package in the activity
		// info.
		for (int i = 0; i < 3; i++)
		{
			this.btnArr[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < this.limitGroupInfo.giftPackageItemList.Count; j++)
		{
			this.btnArr[j].gameObject.SetActive(true);
		}
		EventDelegate.Add(this.btnArr[0].onClick, delegate
		{
			this.TurnToNext(0);
		});
		EventDelegate.Add(this.btnArr[1].onClick, delegate
		{
			this.TurnToNext(1);
		});
		EventDelegate.Add(this.btnArr[2].onClick, delegate
		{
			this.TurnToNext(2);
		});
		UINormalEffect.BeginEffect(this, "UI_LimitTuan_J", this.btnArr[0].gameObject, 0f, 1f, true);
		this.endTime = this.limitGroupInfo.endTime;
		// The initial selection matches toggle 0, which was set on above.
		this.TurnToNext(0);
	}

	private void TurnToNext(int i)
	{
		// selectIndex must be set before the effect and Refresh, because both read it.
		this.selectIndex = i;
		this.PlayButtonEffect();
		this.Refresh();
	}

	private void SetData()
	{
		this.lblGiftPackageName.text = GameMessage.GetLang("LimitGroupBuyInfo");
		this.lblBuyAllNum.text = GameMessage.GetLang("LimitGroupBuy_NowBuy", new object[]
		{
			this.giftPackageInShow.sold.ToString()
		});
		this.lblPrice.text = this.giftPackageInShow.price.ToString();
		this.RefreshPriceColor();
		this.lblCanBuyNum.text = GameMessage.GetLang("LimitGroupBuy_CanBuy", new object[]
		{
			this.giftPackageInShow.max,
			this.giftPackageInShow.purchase
		});
		// Existing rows are reused by index, and new ones are cloned from rewardPrefab only when
		// the package has more bonuses than the pool holds.
		for (int i = 0; i < this.giftPackageInShow.bonusList.Count; i++)
		{
			if (i >= this.bonusListPrefab.Count)
			{
				ActivityLimitTuan.LimitGroupBuyBonusGruop limitGroupBuyBonusGruop = new ActivityLimitTuan.LimitGroupBuyBonusGruop();
				GameObject gameObject = NGUITools.AddChild(this.rewardTable.gameObject, this.rewardPrefab);
				limitGroupBuyBonusGruop.InitGroup(gameObject);
				this.bonusListPrefab.Add(limitGroupBuyBonusGruop);
			}
			this.bonusListPrefab[i].parent.SetActive(true);
			this.bonusListPrefab[i].SetGroupValue(this.giftPackageInShow.bonusList[i], this.giftPackageInShow.sold, this.giftPackageInShow.purchase, this.giftPackageInShow.gid);
			// Each row's name is hasGot-1 flag plus the zero-padded threshold. For example, count
			// 500 gives "000000500" if not got and "100000500" if got, so alphabetical order puts
			// got rows last and orders the rest by threshold.
			this.bonusListPrefab[i].parent.name = ((this.giftPackageInShow.bonusList[i].hasGot == 1) ? ("1" + this.giftPackageInShow.bonusList[i].count.ToString("D8")) : ("0" + this.giftPackageInShow.bonusList[i].count.ToString("D8")));
		}
		for (int j = 0; j < this.giftPackageInShow.rewardList.Count; j++)
		{
			if (j >= this.rewardListPrefab.Count)
			{
				BagItemGroup bagItemGroup = new BagItemGroup();
				GameObject gameObject2 = NGUITools.AddChild(this.buyGoodsTable.gameObject, this.BuyGoodsPrefab);
				bagItemGroup.InitGroup(gameObject2);
				this.rewardListPrefab.Add(bagItemGroup);
			}
			this.rewardListPrefab[j].parent.SetActive(true);
			this.rewardListPrefab[j].SetData(this.giftPackageInShow.rewardList[j], false);
			this.rewardListPrefab[j].UseItemTips((j <= 2) ? UIWidget.Pivot.Right : UIWidget.Pivot.Left);
			// Zero-padded indices such as "00000002" keep the item names in alphabetical order.
			this.rewardListPrefab[j].parent.name = j.ToString("D8");
		}
		// Reposition runs after all rows are filled and activated, so the layout includes every
		// visible row.
		this.btnBuy.isEnabled = this.CheckBuyBtnEnable();
		this.rewardTable.Reposition();
		this.buyGoodsTable.Reposition();
		this.SetIconShowType();
	}

	private void ClearStatue()
	{
		// Hides every pooled row, so rows from a package with more entries do not stay visible
		// after switching.
		for (int i = 0; i < this.bonusListPrefab.Count; i++)
		{
			ActivityLimitTuan.LimitGroupBuyBonusGruop limitGroupBuyBonusGruop = this.bonusListPrefab[i];
			limitGroupBuyBonusGruop.parent.SetActive(false);
		}
		for (int j = 0; j < this.rewardListPrefab.Count; j++)
		{
			BagItemGroup bagItemGroup = this.rewardListPrefab[j];
			bagItemGroup.parent.SetActive(false);
		}
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// The three network handlers are registered only while the window is open, and OnPreClose
		// removes them in the same way.
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 161, new ProtolHandler.NetMessageHandler(this.GroupBuyingPurchase), false);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 162, new ProtolHandler.NetMessageHandler(this.GroupBuyingReceiveBonus), false);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 163, new ProtolHandler.NetMessageHandler(this.GroupBuyingCurrentSold), false);
		// Each minute broadcast feeds UpDateGoodsSoldCount.
		OnTimeMsg.RegisterMsg(OnTimeMsgType.Minute, new BroadcastCallBack(this.UpDateGoodsSoldCount));
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		UINormalEffect.BeginEffect(this, "UI_LimitTuan_R", this.effect, 0f, 1f, true);
		this.PlayButtonEffect();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 161, new ProtolHandler.NetMessageHandler(this.GroupBuyingPurchase));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 162, new ProtolHandler.NetMessageHandler(this.GroupBuyingReceiveBonus));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 163, new ProtolHandler.NetMessageHandler(this.GroupBuyingCurrentSold));
		OnTimeMsg.UnregisterMsg(OnTimeMsgType.Minute, new BroadcastCallBack(this.UpDateGoodsSoldCount));
	}

	protected override void Refresh()
	{
		base.Refresh();
		this.limitGroupInfo = PluginSingleton<ActivityMgr>.Instance.limitGroupBuyInfo;
		// Refresh re-reads the info from ActivityMgr and picks the package at selectIndex, then
		// ClearStatue and SetData run in that order.
		this.giftPackageInShow = this.limitGroupInfo.giftPackageItemList[this.selectIndex];
		this.ClearStatue();
		this.SetData();
	}

	public void RefreshTimer()
	{
		// Reads endTime from ActivityMgr on every tick, not from the endTime field.
		this.lblActivityTime.text = TimeUtil.GetActivityTime(PluginSingleton<ActivityMgr>.Instance.limitGroupBuyInfo.endTime);
	}

	private void UpDateGoodsSoldCount(object _obj)
	{
		this.freshSoldCountTime++;
		// A request goes out on every fifth minute broadcast. The counter runs 1, 2, 3, 4, then on
		// 5 it sends and resets to 0; the reply reaches GroupBuyingCurrentSold.
		if (this.freshSoldCountTime >= 5)
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0ca3_GroupBuyingCurrentSold();
			this.freshSoldCountTime = 0;
		}
	}

	private void PlayButtonEffect()
	{
		// Places the three checkmark panels ten above the window's depth, with a matching sorting
		// order, so the button effects draw over the window.
		this.effectPanel_108.sortingOrder = (this.effectPanel_108.depth = this.Depth + 10);
		this.effectPanel_107.sortingOrder = (this.effectPanel_107.depth = this.Depth + 10);
		this.effectPanel_104.sortingOrder = (this.effectPanel_104.depth = this.Depth + 10);
		// Starts the effect only on the selected button and stops it on the other visible ones.
		for (int i = 0; i < this.limitGroupInfo.giftPackageItemList.Count; i++)
		{
			if (i == this.selectIndex)
			{
				UINormalEffect.BeginEffect(this, this.effectName[this.selectIndex], this.btnArr[this.selectIndex].gameObject, 0f, 1f, true);
			}
			else
			{
				UINormalEffect.StopEffect(this.btnArr[i].gameObject);
			}
		}
	}

	public void SetAndOpenBuyWindow()
	{
		StoreGoods storeGoods = new StoreGoods();
		// The quantity passed is the remaining allowance, max minus purchase.
		storeGoods.SetGroupBuyInfoData(this.giftPackageInShow.rewardList, this.nameArr[this.selectIndex], (long)this.giftPackageInShow.price, this.giftPackageInShow.max - this.giftPackageInShow.purchase, this.giftPackageInShow.gid, PrizeType.Crystal, this.sprArr[this.selectIndex], this.giftPackageInShow.sold);
		// A remaining allowance above one opens BuyWindow and exactly one opens SureBuyWindow. For
		// example, max 5 and purchase 4 opens SureBuyWindow; zero opens nothing.
		if (this.giftPackageInShow.max - this.giftPackageInShow.purchase > 1)
		{
			BaseWindowWrapper<BuyWindow>.instance.OpenWnd(storeGoods);
		}
		else if (this.giftPackageInShow.max - this.giftPackageInShow.purchase == 1)
		{
			BaseWindowWrapper<SureBuyWindow>.instance.OpenWnd(storeGoods);
		}
	}

	public bool CheckBuyBtnEnable()
	{
		// Matches the window choice above: the button is enabled only while the remaining
		// allowance is at least one.
		return this.giftPackageInShow.max > this.giftPackageInShow.purchase;
	}

	public void RefreshPriceColor()
	{
		// The price is parsed back from the label just set in SetData. On empty text or a parse
		// failure the color is left unchanged.
		if (string.IsNullOrEmpty(this.lblPrice.text))
		{
			return;
		}
		int price = 0;
		try
		{
			price = int.Parse(this.lblPrice.text);
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
			return;
		}
		// Red means the player does not hold enough Crystal for one package.
		bool flag = ItemMgr.CheckItemCount(PrizeType.Crystal, price, 0, false);
		if (!flag)
		{
			this.lblPrice.color = Color.red;
		}
		else
		{
			this.lblPrice.color = Color.white;
		}
	}

	private void SetIconShowType()
	{
		bool flag = false;
		// Scans every package's bonuses. The record flag becomes true if any bonus has canGet set,
		// and false otherwise.
		for (int i = 0; i < this.limitGroupInfo.giftPackageItemList.Count; i++)
		{
			for (int j = 0; j < this.limitGroupInfo.giftPackageItemList[i].bonusList.Count; j++)
			{
				if (this.limitGroupInfo.giftPackageItemList[i].bonusList[j].canGet)
				{
					flag = true;
					break;
				}
			}
		}
		if (!flag)
		{
			PluginSingleton<ActivityMgr>.Instance.SetLimitGroupBuyActivityRecord(false);
		}
		else
		{
			PluginSingleton<ActivityMgr>.Instance.SetLimitGroupBuyActivityRecord(true);
		}
	}

	public void GroupBuyingPurchase(RenreVio.NetworkPacket _msg)
	{
		c2g.S_GroupBuyingPurchase.data data = _msg.GetPacketData<c2g.S_GroupBuyingPurchase.data>();
		// The bought count is added to the shown package's sold and purchase before Refresh
		// re-reads the package list.
		this.giftPackageInShow.sold += data.count;
		this.giftPackageInShow.purchase += data.count;
		this.Refresh();
	}

	public void GroupBuyingReceiveBonus(RenreVio.NetworkPacket _msg)
	{
		// Both handlers ignore the packet contents and only redraw from the info held by
		// ActivityMgr.
		this.Refresh();
	}

	public void GroupBuyingCurrentSold(RenreVio.NetworkPacket _msg)
	{
		this.Refresh();
	}
}
