/*
 * VIP gift window with two tabs. The Week tab, shown on each open, lists every welfare gift from
 * ActivityMgr, sorted by VipGiftInfo.SortByLevel. It has one WelfareRewardGroup row per gift,
 * highlights the row for the player's VIP level and scrolls toward it. The Daily tab fills two
 * fixed HonorRewardGroup panels with the RefVipAward entries for two neighbouring VIP levels.
 * welfareGiftList is rebuilt only in OnOpen, so switching tabs reuses that snapshot. Rows and item
 * slots are pooled and hidden when not needed.
 */
using System.Collections.Generic;
using UnityEngine;

public class VipGiftRewardRuleWindow : BaseWindowWrapper<VipGiftRewardRuleWindow>
{
	private UIButton close;
	private UIButton btn_Week;
	private UIButton btn_Daily;

	private UITable listGrid;
	private UIPanel listPanel;
	private UIScrollView scroll;
	private GameObject welGroup;

	private List<WelfareRewardGroup> rwdGroupList = new List<WelfareRewardGroup>();
	//福利列表
	List<VipGiftInfo> welfareGiftList = new List<VipGiftInfo>();
	//详情列表
	HonorRewardGroup[] honorGift = new HonorRewardGroup[2];

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		close = uiPrefab.GetChildControl<UIButton>("Btn_Out");
		if (close != null)
		{
			EventDelegate.Set(close.onClick, DoClose);
		}

		//按钮
		btn_Daily = uiPrefab.GetChildControl<UIButton>("Btn_Daily");
		btn_Week = uiPrefab.GetChildControl<UIButton>("Btn_Week");
		EventDelegate.Set(btn_Daily.onClick, ShowHonorGift);
		EventDelegate.Set(btn_Week.onClick, ShowWelfareGift);

		//福利列表
		listPanel = uiPrefab.GetChildControl<UIPanel>("UISv_WelfareGift/Panel");
		scroll = uiPrefab.GetChildControl<UIScrollView>("UISv_WelfareGift/Panel");
		listGrid = uiPrefab.GetChildControl<UITable>("UISv_WelfareGift/Panel/UIGrid");
		welGroup = uiPrefab.gameObject.GetChildControl<Transform>("UISv_WelfareGift/Container_Reward").gameObject;
		welGroup.SetActive(false);

		//详情
		for (int i = 0; i < honorGift.Length; i++)
		{
			honorGift[i] = new HonorRewardGroup();
			// Binds to children "Spt_1" and "Spt_2", and registers each group's scroll panel as a
			// sub-panel.
			honorGift[i].InitGroup(uiPrefab.GetChildControl<Transform>("UISv_VipGift/Spt_" + (i + 1)).gameObject);
			subUIPanels.Add(honorGift[i].listPanel);
		}
		subUIPanels.Add(listPanel);
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		listPanel.gameObject.SetActive(true);

		// Copies the dictionary values into a new list before sorting.
		welfareGiftList = new List<VipGiftInfo>(ActivityMgr.Instance.welfareAwards.Values);
		welfareGiftList.Sort(VipGiftInfo.SortByLevel);

		ShowWelfareGift();
	}

	protected override void OnClose()
	{
		base.OnClose();

		listPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// 切换为福利展示
	/// </summary>
	private void ShowWelfareGift()
	{
		btn_Week.GetComponent<UIToggle>().value = true;
		RefreshPanel(welfareGiftList);
	}

	/// <summary>
	/// 切换为详情展示
	/// </summary>
	private void ShowHonorGift()
	{
		btn_Daily.GetComponent<UIToggle>().value = true;

		RefVIP pVip = PlayerInforMgr.Instance.GetVipInfo();
		List<RefVipAward> vipAwardList = new List<RefVipAward>();
		// Award IDs are 2000 plus a VIP level. At the top level the previous and current levels
		// are shown, for example level 10 gives 2009 and 2010. Otherwise the current and next
		// levels are shown, for example level 5 gives 2005 and 2006.
		if (pVip.IsMaxLv)
		{
			vipAwardList.Add(RefVipAward.GetVipAward(2000 + pVip.VIPLevel - 1));
			vipAwardList.Add(RefVipAward.GetVipAward(2000 + pVip.VIPLevel));
		}
		else
		{
			vipAwardList.Add(RefVipAward.GetVipAward(2000 + pVip.VIPLevel));
			vipAwardList.Add(RefVipAward.GetVipAward(2000 + pVip.VIPLevel + 1));
		}

		for (int i = 0; i < honorGift.Length; i++)
		{
			// A missing award gives null, and SetGroupValue then returns early, leaving that
			// panel's previous content.
			honorGift[i].SetGroupValue(vipAwardList[i]);
		}
	}

	private void RefreshPanel(List<VipGiftInfo> _giftList)
	{
		//当前VIP等级
		int currVipLv = PlayerInforMgr.Instance.GetVipInfo().VIPLevel;

		for (int i = 0, l = _giftList.Count; i < l; i++)
		{
			//没有对应的物品 新加一个
			if (i >= rwdGroupList.Count)
			{
				//显示新加的物品
				GameObject itemTemp = NGUITools.AddChild(listGrid.gameObject, welGroup);
				WelfareRewardGroup itemGp = new WelfareRewardGroup();
				itemGp.InitGroup(itemTemp);
				rwdGroupList.Add(itemGp);
			}

			rwdGroupList[i].parent.SetActive(true);
			rwdGroupList[i].SetGroupValue(_giftList[i]);
			rwdGroupList[i].parent.name = i.ToString("D8");
			//检测所属VIP等级
			RefIcon.SetSprite(rwdGroupList[i].spt_BGMid, currVipLv == _giftList.Count - i - 1 ? "Box01_03" : "Box01_01");
		}

		listGrid.Reposition();

		scroll.ResetPosition();
		int height = welGroup.GetComponent<UIWidget>().height;
		int space = 4;
		int displayLine = 0;
		// maxLine is the gift count minus 3, and displayLine is the smaller of the VIP level and
		// maxLine. The content moves by (height + 4) times (maxLine - displayLine). Example: 11
		// gifts, height 100 and VIP level 3 give maxLine 8 and an offset of 104 × 5 = 520. VIP
		// level 9 gives an offset of 0.
		int maxLine = _giftList.Count - 3;
		if (currVipLv > maxLine)
		{
			displayLine = maxLine;
		}
		else
		{
			displayLine = currVipLv;
		}
		scroll.MoveRelative(new Vector3(0, (height + space) * (maxLine - displayLine), 0));
	}

	/// <summary>
	/// One welfare row with six fixed item slots named "Prefab_Reward1" to "Prefab_Reward6", a VIP
	/// label and a background sprite.
	/// </summary>
	public class WelfareRewardGroup : UIGroup
	{
		public VipGiftInfo rwdInfo;
		public UILabel lbl_Vip;
		public UISprite spt_BGMid;

		public BagItemGroup[] itemGroupList = new BagItemGroup[6];

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			for (int i = 0; i < itemGroupList.Length; i++)
			{
				itemGroupList[i] = new BagItemGroup();
				string itemName = string.Format("Prefab_Reward{0}", i + 1);
				itemGroupList[i].InitGroup(_parent.GetChildControl<Transform>(itemName).gameObject);
			}
			lbl_Vip = _parent.GetChildControl<UILabel>("Lbl_Vip");
			spt_BGMid = _parent.GetChildControl<UISprite>("Spt_BGMid");
		}

		public void SetGroupValue(VipGiftInfo _rwdInfo)
		{
			if (_rwdInfo == null)
			{
				return;
			}
			rwdInfo = _rwdInfo;
			List<RewardStruct> rwdList = _rwdInfo.rwdItemList;
			int length = Mathf.Min(itemGroupList.Length, rwdList.Count);

			//显示所需要展示的内容
			for (int i = itemGroupList.Length - length; i < itemGroupList.Length; i++)
			{
				itemGroupList[i].parent.SetActive(true);
				itemGroupList[i].SetData(rwdList[i - (itemGroupList.Length - length)]);
				itemGroupList[i].SetCount(rwdList[i - (itemGroupList.Length - length)].count.ToString(), false);
				// Counts above 99999 use font size 32 instead of 40.
				itemGroupList[i].itemNumber.fontSize = rwdList[i - (itemGroupList.Length - length)].count > 99999 ? 32 : 40;
				itemGroupList[i].UseItemTips(UIWidget.Pivot.Right);
			}
			//隐藏多余的
			for (int i = 0; i < itemGroupList.Length - length; i++)
			{
				itemGroupList[i].parent.SetActive(false);
			}

			// The label uses the reward ID modulo 1000 as the VIP level, for example 2005 gives 5.
			int currVIPLv = _rwdInfo.rewardID % 1000;
			lbl_Vip.text = GeneralDefine.Instance.GetVIPIcon(currVIPLv);

		}
	}

	/// <summary>
	/// One detail panel whose item rows are created under its own scrolling table from
	/// CommonControlMgr's item prefab and reused on later calls.
	/// </summary>
	public class HonorRewardGroup : UIGroup
	{
		public UILabel lbl_Vip;
		public UISprite spt_BGMid;
		public UIPanel listPanel;
		public UIScrollView listScroll;
		public UITable listTable;
		public List<BagItemGroup> itemGroupList = new List<BagItemGroup>();

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			lbl_Vip = _parent.GetChildControl<UILabel>("Lbl_Vip");
			spt_BGMid = _parent.GetChildControl<UISprite>("Spt_BGMid");

			itemGroupList.Clear();
			listPanel = parent.GetChildControl<UIPanel>("Panel");
			listScroll = parent.GetChildControl<UIScrollView>("Panel");
			listTable = parent.GetChildControl<UITable>("Panel/UIGrid");
		}

		public void SetGroupValue(RefVipAward _rwdInfo)
		{
			if (_rwdInfo == null)
			{
				return;
			}

			// Items and counts are paired by index, up to the shorter of the two lists.
			int length = Mathf.Min(_rwdInfo.ItemList.Count, _rwdInfo.ItemCountList.Count);
			for (int i = 0; i < length; i++)
			{
				if (i >= itemGroupList.Count)
				{
					//显示新加的物品
					BagItemGroup itemGp = new BagItemGroup();
					itemGp.InitGroup(NGUITools.AddChild(listTable.gameObject, CommonControlMgr.Instance.PrefabItem));
					itemGroupList.Add(itemGp);
				}

				RewardStruct rwdInfo = new RewardStruct(RefUniformItem.GetRef(_rwdInfo.ItemList[i]), _rwdInfo.ItemCountList[i]);

				itemGroupList[i].SetData(rwdInfo);
				itemGroupList[i].itemNumber.fontSize = rwdInfo.count > 99999 ? 32 : 40;
				itemGroupList[i].UseItemTips(UIWidget.Pivot.Top);
			}
			for (int i = length; i < itemGroupList.Count; i++)
			{
				itemGroupList[i].parent.SetActive(false);
			}

			// Like the welfare row, the label level is taken modulo 1000.
			int currVIPLv = _rwdInfo.VipLV % 1000;
			lbl_Vip.text = GeneralDefine.Instance.GetVIPIcon(currVIPLv);
			// Lays out immediately, then resets the scroll so the view starts from the new layout.
			listTable.Reposition();
			listScroll.ResetPosition();
		}
	}
}
