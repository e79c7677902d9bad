/*
 * Shows a notice for one trial type, with that type's reward list. OnInitUIControlLogic builds a
 * description panel and a RewardGroup for HideAndSeek and for Nightmare, keyed by type in two
 * dictionaries. Open stores the requested type and calls DoOpen, and OnOpen then refreshes from
 * that stored type. The refresh hides both panels and shows the stored type's panel only when
 * ChallengeMgr returns trial info for it, passing that info's reward ID to the type's RewardGroup.
 * RewardGroup reuses its ItemGroup rows across refreshes, adds rows from a hidden template when
 * more are needed and hides the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailSelectNoticeWindow : BaseWindowWrapper<TrailSelectNoticeWindow>
{
	/// <summary>
	/// Set by Open just before DoOpen and read by RefreshWnd inside OnOpen, so it must be assigned
	/// before the window opens.
	/// </summary>
	private TrialLevelType curTrialLevelType;

	/// <summary>
	/// Holds entries only for the two types registered in OnInitUIControlLogic, and every indexer
	/// lookup below needs its key present.
	/// </summary>
	private Dictionary<TrialLevelType, GameObject> descriptionDict = new Dictionary<TrialLevelType, GameObject>();

	//一个难度的面板就只需要显示奖励
	private Dictionary<TrialLevelType, RewardGroup> rewardDict = new Dictionary<TrialLevelType, RewardGroup>();



	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		InitDescriptionPanel(TrialLevelType.HideAndSeek);
		InitDescriptionPanel(TrialLevelType.Nightmare);
	}

	/// <summary>
	/// The child name is "Container_Notice" followed by the enum's integer value. The panel starts
	/// hidden, and its reward scroll panel is added to subUIPanels.
	/// </summary>
	private void InitDescriptionPanel(TrialLevelType type)
	{
		descriptionDict[type] = uiPrefab.GetChildControl<Transform>("Container_Notice" + (int)type).gameObject;
		descriptionDict[type].SetActive(false);

		GameObject goReward = descriptionDict[type].GetChildControl<Transform>("Container_Reward").gameObject;
		rewardDict[type] = new RewardGroup();
		rewardDict[type].InitGroup(goReward);

		subUIPanels.Add(goReward.GetChildControl<UIPanel>("UISv_RewardList/Panel"));
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		RefreshWnd();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public void Open(TrialLevelType _type)
	{
		curTrialLevelType = _type;
		DoOpen();
	}

	private void RefreshWnd()
	{
		RefreshTrialNotice(curTrialLevelType);
	}

	/// <summary>
	/// Both panels are hidden first, so switching type leaves at most one visible. When
	/// ChallengeMgr has no info for the type, nothing is shown.
	/// </summary>
	private void RefreshTrialNotice(TrialLevelType _type)
	{
		descriptionDict[TrialLevelType.Nightmare].SetActive(false);
		descriptionDict[TrialLevelType.HideAndSeek].SetActive(false);

		TrialInfo info = ChallengeMgr.Instance.GetTrialLevelType(_type);
		if (info != null)
		{
			descriptionDict[_type].SetActive(true);
			rewardDict[_type].RefreshReward(info.refInfo.RewardID);
		}
	}

	/// <summary>
	/// One reward icon. Its type and id are kept so OpenItemTip can look up the icon, name and
	/// description. groupButton is the root's event trigger, which RefreshReward wires to the
	/// tooltip.
	/// </summary>
	public class ItemGroup : UIGroup
	{
		public PrizeType itemType;
		public UISprite itemSprite;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			itemSprite = _parent.GetChildControl<UISprite>("Spt_Item");
		}

		public void SetGroupValue(PrizeType _type, int _id)
		{
			// sid is stored before the check, so a cleared group still keeps the id it was given.
			sid = _id;
			// An id of 0 clears the group unless the type is a currency, so currency rewards still
			// show with id 0.
			if (_id == 0 && !GeneralDefine.Instance.IsCurrency(_type))
			{
				ClearGroup();
				return;
			}
			parent.SetActive(true);
			itemType = _type;
			//显示该物品的图标
			RefIcon.SetSprite(itemSprite, ItemMgr.GetItemIconID(_type, _id));
		}

		public void Show(bool _show)
		{
			parent.SetActive(_show);
		}

		public void OpenItemTip()
		{
			ItemToolTips.Instance.ShowItemTips(parent, UIWidget.Pivot.Right, ItemMgr.GetItemIconID(itemType, sid), ItemMgr.GetItemName(itemType, sid), string.Empty, ItemMgr.GetItemDescribe(itemType, sid));
		}
	}

	/// <summary>
	/// Pools reward rows under a UITable inside a scroll panel and fills them from a RefReward
	/// entry.
	/// </summary>
	class RewardGroup : UIGroup
	{
		private int rewardID;
		private UIPanel rewardsPanel;
		private UITable rewardsGrid;
		private UIScrollView rewardsScrollView;
		public List<ItemGroup> rewardUIList = new List<ItemGroup>();
		private GameObject rewardUITemplate;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			_parent.SetActive(true);

			rewardID = 0;
			rewardUIList.Clear();
			// The template is kept inactive, and copies are activated when they are added.
			rewardUITemplate = _parent.GetChildControl<Transform>("UISpr_Reward_Template").gameObject;
			rewardUITemplate.SetActive(false);

			rewardsPanel = _parent.GetChildControl<UIPanel>("UISv_RewardList/Panel");
			rewardsGrid = rewardsPanel.gameObject.GetComponentInChildrenFast<UITable>();
			rewardsScrollView = rewardsPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
			rewardsScrollView.Press(true);
			if (rewardsGrid != null)
			{
				// Alphabetic sorting works with the "D8" row names set below. For example, index 3
				// becomes "00000003", so alphabetical order matches index order.
				rewardsGrid.sorting = UITable.Sorting.Alphabetic;
			}
		}

		/// <summary>
		/// 刷新奖励
		/// </summary>
		/// <param name="_rewardId"></param>
		public void RefreshReward(int _rewardId)
		{
			// Returns early only when a positive cached reward ID equals the requested one.
			if (rewardID > 0 && rewardID == _rewardId)
			{
				return;
			}

			// The scroll is reset before the lookup, so it returns to the start even when the
			// reward ID is unknown.
			rewardsScrollView.ResetPosition();
			RefReward refReward = RefReward.GetReward(_rewardId);
			if (refReward == null)
			{
				return;
			}
		
			// Example: with 5 old rows and 3 items, rows 0 to 2 are refilled, rows 3 and 4 are
			// hidden, and the second loop does not run. With 2 old rows and 4 items, both rows are
			// refilled and rows 2 and 3 are created.
			int itemCount = refReward.ItemList.Count;
			int oldCount = rewardUIList.Count;
			RefUniformItem refReward2 = null;
			ItemGroup itemGp = null;
			//隐藏少于的部分
			for (int i = 0; i < oldCount; i++)
			{
				itemGp = rewardUIList[i];
				if (i < itemCount)
				{
					refReward2 = RefUniformItem.GetRef(refReward.ItemList[i]);
					itemGp.Show(true);
					itemGp.SetGroupValue(refReward2.ItemType, refReward2.ItemID);
				}
				else
				{
					itemGp.Show(false);
				}
			}
			//显示大于的部分
			for (int i = oldCount; i < itemCount; i++)
			{
				refReward2 = RefUniformItem.GetRef(refReward.ItemList[i]);
				if (refReward2 == null)
				{
					continue;
				}
				//显示新加的物品
				GameObject itemTemp = NGUITools.AddChild(rewardsGrid.gameObject, rewardUITemplate);
				// Lets a drag that starts on a row scroll the list.
				itemTemp.AddMissingComponent<UIDragScrollView>();
				itemTemp.SetActive(true);
				itemTemp.name = i.ToString("D8");
				itemGp = new ItemGroup();
				itemGp.InitGroup(itemTemp);
				itemGp.Show(true);
				itemGp.SetGroupValue(refReward2.ItemType, refReward2.ItemID);

				//记录该UI
				rewardUIList.Add(itemGp);

				//增加监听
				EventDelegate.Set(itemGp.groupButton.onPress, itemGp.OpenItemTip);
				EventDelegate.Set(itemGp.groupButton.onDragStart, ItemToolTips.Instance.HideToolTips);
				EventDelegate.Set(itemGp.groupButton.onRelease, ItemToolTips.Instance.HideToolTips);
			}

			//排序
			rewardsGrid.repositionNow = true;
		}

	}
}
