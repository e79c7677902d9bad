/*
 * Shows two VIP gift packages for the player's current VIP level: one taken with the Go button and
 * one bought with the Buy button at its rebate price. Controls are looked up once in
 * OnInitUIControlLogic, and the handlers for protocol messages 12/112, 12/114 and 12/115 are
 * registered in OnPreOpen and removed in OnPreClose. Refresh reads the activity info and the gift
 * lookups from ActivityMgr, switches buttons and effects by the two status values, and fills the
 * two reward groups. Clicks send a request only when the status and player checks pass, and
 * successful server replies call Refresh again.
 */
using System.Collections.Generic;
using c2g;
using core;
using UnityEngine;

public class ActivityVipGift : ActivitySubWindow
{

	/// <summary>
	/// UI相关
	/// </summary>
	private UILabel lbl_Title;
	private UIButton btn_Go;			//领取
	private UIButton btn_Buy;			//购买
	private UIButton spt_GetDone;		//领取完成
	private UIButton spt_BuyDone;		//购买完成
	private UILabel lbl_OldPrice;		//原价
	private UILabel lbl_NowPrice;		//折扣价

	private UILabelEx lbl_Vip;		//vip
	private UIButton btn_Rule;		//规则按钮

	private UIPanel rewardPanel2;

	/// <summary>
	/// Copied from ActivityMgr on every Refresh; the click handlers read its status fields, so they
	/// depend on Refresh having run first.
	/// </summary>
	private core.VipActivityInfo.data info;
	/// <summary>
	/// Both gifts are looked up by the VIP level at the last Refresh and may be null, in which case
	/// the matching price labels and reward group keep their earlier content.
	/// </summary>
	private VipGiftInfo welfareGift;
	private VipGiftInfo honorGift;

	private UIButton btnRule;

	/// 奖励1组容器   福利奖励
	private RwdGroup rewardGroup1 = new RwdGroup();
	/// <summary>
	/// Shows the honor gift; its rwdInfo supplies the price checked in ReceiveHorReward.
	/// </summary>
	private RwdGroup rewardGroup2 = new RwdGroup();

	/// <summary>
	/// 界面初始化相关、注册消息回调
	/// </summary>

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		// Each scroll view must contain six children Panel/UIGrid/Prefab_Reward1 to
		// Prefab_Reward6, as RwdGroup.InitGroup looks all of them up.
		rewardGroup1.InitGroup(uiPrefab.GetChildControl<Transform>("UISv_Reward1").gameObject);
		rewardGroup2.InitGroup(uiPrefab.GetChildControl<Transform>("UISv_Reward2").gameObject);

		lbl_Title = uiPrefab.GetChildControl<UILabel>("Lbl_Title");
		btn_Go = uiPrefab.GetChildControl<UIButton>("Btn_Go");
		EventDelegate.Set(btn_Go.onClick, ReceiveWelReward);
		
		btn_Buy = uiPrefab.GetChildControl<UIButton>("Btn_Buy");
		EventDelegate.Set(btn_Buy.onClick, ReceiveHorReward);

		spt_GetDone = uiPrefab.GetChildControl<UIButton>("Btn_NextGo");
		spt_BuyDone = uiPrefab.GetChildControl<UIButton>("Btn_NextBuy");

		lbl_Vip = uiPrefab.GetChildControl<UILabelEx>("Lbl_VIP");
		btn_Rule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
		// Opens VipGiftRewardRuleWindow directly, while btnRule below opens the shared RuleWindow
		// with the ActivityVipGift rule type.
		EventDelegate.Set(btn_Rule.onClick, BaseWindowWrapper<VipGiftRewardRuleWindow>.Open);
		lbl_OldPrice = uiPrefab.GetChildControl<UILabel>("Btn_Buy/Lbl_OldPrice");
		lbl_NowPrice = uiPrefab.GetChildControl<UILabel>("Btn_Buy/Lbl_NowPrice");

		rewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward1/Panel");
		rewardPanel2 = uiPrefab.GetChildControl<UIPanel>("UISv_Reward2/Panel");

		// rewardPanel is inherited; both panels go into the base class's subUIPanels list.
		subUIPanels.Add(rewardPanel);
		subUIPanels.Add(rewardPanel2);

		btnRule = uiPrefab.GetChildControl<UIButton>("Btn_RuleHelp");
		EventDelegate.Set(btnRule.onClick, OnRuleClick);
	}

	private void OnRuleClick()
	{
		BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.ActivityVipGift);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();

		// The unregister calls in OnPreClose must use the same message keys and delegates, or
		// these handlers would stay attached after the window closes.
		Singleton<ProtolHandler>.Instance.RegisterHandler(12, 112, S0c70_FetchVipAwardPanel, false);//VIP活动状态界面
		Singleton<ProtolHandler>.Instance.RegisterHandler(12, 114, OnFetchVipWelAward, false);//领取初级会员礼包
		Singleton<ProtolHandler>.Instance.RegisterHandler(12, 115, OnFetchVipHorAward, false);//领取高级会员礼包
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 112, S0c70_FetchVipAwardPanel);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 114, OnFetchVipWelAward);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 115, OnFetchVipHorAward);
	}


	/// <summary>
	/// 刷新显示相关
	/// </summary>
	protected override void Refresh()
	{
		base.Refresh();

		// info.title is read without a null check, so ActivityMgr must already hold vaInfo when
		// the window refreshes.
		info = Singleton<ActivityMgr>.Instance.vaInfo;

		// 设置奖励
		int vipLevel = Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel;
		welfareGift = Singleton<ActivityMgr>.Instance.GetWelfareGift(vipLevel);
		honorGift = Singleton<ActivityMgr>.Instance.GetHonorGift(vipLevel);

		if (!string.IsNullOrEmpty(info.title))
		{
			lbl_Title.text = GameMessage.GetLang(info.title);
		}

		lbl_Vip.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(vipLevel);
		if (honorGift != null)
		{
			lbl_OldPrice.text = honorGift.price.ToString();
			lbl_NowPrice.text = honorGift.rebatePrice.ToString();
		}

		// Status 2 shows the action button and status 3 the done marker; any other value hides
		// both for that gift.
		btn_Go.gameObject.SetActive(info.welStatus == 2);
		btn_Buy.gameObject.SetActive(info.honorStatus == 2);
		spt_GetDone.gameObject.SetActive(info.welStatus == 3);
		spt_BuyDone.gameObject.SetActive(info.honorStatus == 3);

		// 底按钮特效
		if (info.welStatus == 2)
		{
			UINormalEffect.BeginEffect(this, "UI_Universalbutton_5", btn_Go.gameObject, 0f, 0f, true);
		}
		else
		{
			UINormalEffect.StopEffect(btn_Go.gameObject);
		}

		if (info.honorStatus == 2)
		{
			UINormalEffect.BeginEffect(this, "UI_Universalbutton_5", btn_Buy.gameObject, 0f, 0f, true);
		}
		else
		{
			UINormalEffect.StopEffect(btn_Buy.gameObject);
		}

		RefreshRwardList();
	}

	private void RefreshRwardList()
	{
		if (welfareGift != null)
		{
			rewardGroup1.SetGroupValue(welfareGift);
			rewardGroup1.RefreshWelStatus(info.welStatus);
		}

		if (honorGift != null)
		{
			rewardGroup2.SetGroupValue(honorGift);
			rewardGroup2.RefreshHonStatus(info.honorStatus);
		}
	}

	private void S0c70_FetchVipAwardPanel(RenreVio.NetworkPacket _msg)
	{
		Refresh();
	}

	private void OnFetchVipWelAward(RenreVio.NetworkPacket _msg)
	{
		c2g.S_FetchVipWelAward.data info = _msg.GetPacketData<c2g.S_FetchVipWelAward.data>();
		// On any result other than success nothing is refreshed and the buttons stay as they were.
		if (info.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			Refresh();
		}
	}

	private void OnFetchVipHorAward(RenreVio.NetworkPacket _msg)
	{
		c2g.S_FetchVipHorAward.data info = _msg.GetPacketData<c2g.S_FetchVipHorAward.data>();
		if (info.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			Refresh();
		}
	}

	public void ReceiveWelReward()
	{
		int vipLevel = Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel;
		// The status check uses the value from the last Refresh, so a second click before the
		// reply can send the request again.
		if (info.welStatus == 2 && Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(vipLevel, true))
		{
			Singleton<ActivityMgr>.Instance.Send_C0c72_FetchVipWelAward();
		}
	}

	public void ReceiveHorReward()
	{
		int vipLevel = Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel;
		// The checks short-circuit in order, so the crystal check runs only after the status and
		// VIP checks pass; the price comes from the gift last set on group two.
		if (info.honorStatus == 2 
			&& Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(vipLevel, true) 
			&& Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(rewardGroup2.rwdInfo.rebatePrice, true))
		{
			Singleton<ActivityMgr>.Instance.Sned_C0c73_FetchVipHorAward();
		}
	}

	public class RwdGroup : UIGroup
	{
		public VipGiftInfo rwdInfo;
		/// <summary>
		/// Fixed to six slots; a gift with more items shows only its first six.
		/// </summary>
		public BagItemGroup[] itemGroupList = new BagItemGroup[6];
		public GameObject[] getDone = new GameObject[6];

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			for (int i = 0; i < itemGroupList.Length; i++)
			{
				itemGroupList[i] = new BagItemGroup();
				string str = string.Format("Panel/UIGrid/Prefab_Reward{0}", i + 1);
				itemGroupList[i].InitGroup(_parent.GetChildControl<Transform>(str).gameObject);
				getDone[i] = _parent.GetChildControl<Transform>(str + "/Spt_GetDone").gameObject;
			}
		}

		public void SetGroupValue(VipGiftInfo _rwdInfo)
		{
			if (_rwdInfo == null)
			{
				return;
			}

			rwdInfo = _rwdInfo;
			List<RewardStruct> list = _rwdInfo.rwdItemList;
			// With 4 items, slots 0 to 3 are filled and slots 4 and 5 hidden; with 8 items, all
			// six slots are filled.
			int minCount = Mathf.Min(itemGroupList.Length, list.Count);
			for (int i = 0; i < minCount; i++)
			{
				itemGroupList[i].parent.SetActive(true);
				itemGroupList[i].SetData(list[i]);
				itemGroupList[i].SetCount(list[i].count.ToString(), false);
				// Counts above 99999 use the smaller font, so 100000 gets size 32 while 99999
				// keeps 40.
				itemGroupList[i].itemNumber.fontSize = list[i].count > 99999 ? 32 : 40;

				itemGroupList[i].UseItemTips(UIWidget.Pivot.Right);
			}
			for (int i = minCount; i < itemGroupList.Length; i++)
			{
				itemGroupList[i].parent.SetActive(false);
			}
		}

		public void RefreshWelStatus(int welStatus)
		{
			// Needs rwdInfo from an earlier SetGroupValue, which RefreshRwardList calls first;
			// done markers on hidden slots are left unchanged.
			int minCount = Mathf.Min(itemGroupList.Length, rwdInfo.rwdItemList.Count);
			for (int i = 0; i < minCount; i++)
			{
				getDone[i].SetActive(welStatus == 3);
			}
		}

		public void RefreshHonStatus(int honorStatus)
		{
			int minCount = Mathf.Min(itemGroupList.Length, rwdInfo.rwdItemList.Count);
			for (int i = 0; i < minCount; i++)
			{
				getDone[i].SetActive(honorStatus == 3);
			}
		}

	}
}
