/*
 * Version-update reward window that lists the reward items in ActivityMgr.versionUpdateRwdInfo and
 * lets the player claim them. OpenWnd resets the scroll, fills the list and then calls DoOpen. The
 * claim button checks the level requirement and then sends the fetch request. While the window is
 * open, message (12, 48) rebuilds the list and message (12, 50) closes the window. Rows are
 * BagItemGroups copied from a template loaded once, reused on later opens and all hidden in
 * OnClose.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 版本更新奖励窗口
/// </summary>
public class UpdateRewardWindow : BaseWindowWrapper<UpdateRewardWindow>
{
	private UITable table;
	private UIScrollViewEx scroll;
	private UIButton getRwdButton;
	private GameObject itemTemplate;
	private List<BagItemGroup> rwdGroupList = new List<BagItemGroup>();

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		rwdGroupList.Clear();
		table = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
		// Loaded once during init and kept inactive. Copies are activated row by row in
		// RefreshRewardList.
		itemTemplate = LocalAssetMgr.Instance.Load_UI("Prefab_Reward");
		itemTemplate.SetActive(false);
		getRwdButton = uiPrefab.GetChildControl<UIButton>("Btn_Get");
		EventDelegate.Set(getRwdButton.onClick, OnGetUpdateReward);
		scroll = uiPrefab.GetChildControl<UIScrollViewEx>("UISv_Reward/Panel");
		UIPanel panel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
		subUIPanels.Add(panel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();

		ProtolHandler.Instance.RegisterHandler(12, 48, S0c30_ClientUpdatePanle, false);
		ProtolHandler.Instance.RegisterHandler(12, 50, S0c32_UpdateClientUpdateAward, false);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();

		ProtolHandler.Instance.UnregisterHandler(12, 48, S0c30_ClientUpdatePanle);
		ProtolHandler.Instance.UnregisterHandler(12, 50, S0c32_UpdateClientUpdateAward);
	}

	protected override void OnClose()
	{
		base.OnClose();
		foreach (BagItemGroup rwdGroup in rwdGroupList)
		{
			rwdGroup.Show(false);
		}
	}

	/// <summary>
	/// 打开窗口
	/// </summary>
	public void OpenWnd()
	{
		scroll.ResetPosition();
		RefreshWnd();
		DoOpen();
	}

	/// <summary>
	/// 窗口刷新
	/// </summary>
	private void RefreshWnd()
	{
		RefreshRewardList();
	}

	/// <summary>
	/// 奖励列表刷新
	/// </summary>
	private void RefreshRewardList()
	{
		VersionUpdateRwdInfo rwdInfo = ActivityMgr.Instance.versionUpdateRwdInfo;
		// Example: with 3 existing rows and 5 items, rows 3 and 4 are created. With 2 items, the
		// second loop hides rows 2 onward.
		for (int i = 0; i < rwdInfo.rwdItemList.Count; i++)
		{
			//没有对应的物品 新加一个
			if (i >= rwdGroupList.Count)
			{
				BagItemGroup rwdGorup = new BagItemGroup();
				GameObject groupObj = NGUITools.AddChild(table.gameObject, itemTemplate);
				rwdGorup.InitGroup(groupObj);
				rwdGroupList.Add(rwdGorup);
			}

			rwdGroupList[i].parent.SetActive(true);
			rwdGroupList[i].SetData(rwdInfo.rwdItemList[i]);
			rwdGroupList[i].UseItemTips(UIWidget.Pivot.Right);
			// Zero-padded index names keep the UITable in list order.
			rwdGroupList[i].parent.name = i.ToString("D8");
		}

		//隐藏多余的
		for (int i = rwdInfo.rwdItemList.Count; i < rwdGroupList.Count; i++)
		{
			rwdGroupList[i].parent.SetActive(false);
		}

		table.repositionNow = true;
	}

	private void OnGetUpdateReward()
	{
		int tlv = ActivityMgr.Instance.versionUpdateActInfo.tlvLimit;
		// When the level check passes, the claim request carries the current reward ID, and the
		// list is refreshed or the window closed by the server replies handled below.
		if (PlayerInforMgr.Instance.ChcekConsumeLevel(tlv, false))
		{
			//请求领取
			ActivityMgr.Instance.Send_C0c31_FetchClientUpdateAward(ActivityMgr.Instance.versionUpdateRwdInfo.rewardID);
			return;
		}		

		//等级限制错误提示
		string content = string.Format(GameMessage.GetLang("TeamLevelReach"), tlv);
		CenterTipsWindow.instance.AddFadeTips(Color.white, content);
	}

	/// <summary>
	/// 刷新更新日志活动的领取状态
	/// </summary>
	/// <param name="_msg"></param>
	private void S0c30_ClientUpdatePanle(RenreVio.NetworkPacket _msg)
	{
		RefreshWnd();
	}

	/// <summary>
	/// 隐藏版本更新面板
	/// </summary>
	/// <param name="_msg"></param>
	private void S0c32_UpdateClientUpdateAward(RenreVio.NetworkPacket _msg)
	{
		DoClose();
	}
}
