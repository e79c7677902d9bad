/*
 * Shows the reward for a sharing action and sends the claim. RefreshUI scans the facebookreward
 * table for a card-share entry, used when no level change is pending, or a level-share entry
 * matching the new team level, and stores its reward id, table id and share-type prefix in fields.
 * The share button passes that prefix plus a saved image path to the platform SDK;
 * SendFaceBookShare claims the stored table id, and a successful reply, handled only while the
 * window is open, shows the rewards and closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using c2g;

public class ShareRewardWindow : BaseWindowWrapper<ShareRewardWindow>
{
    UILabel noRwdLabel;
    private List<BagItemGroup> rwdGroupList = new List<BagItemGroup>();
    public bool isFaceBookShare = false;	//每天facebook是否可以分享获得奖励
    UIButton shareButton;
    GameObject itemTemplate;
    UITable table;
    int shareReward;//分享获得奖励
    public int faceBookRewardID;//分享获得奖励的id 

    string facebooksharetype;
    UIScrollViewEx scroll;
    /// <summary>
    /// Must be set true before RefreshUI for a level-share entry to match; OnClose resets it.
    /// </summary>
    public bool isLevelUp = false;

    public ShareRewardWindow() { }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rwdGroupList.Clear();

        noRwdLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Tip");
        shareButton = uiPrefab.GetChildControl<UIButton>("Btn_Share");
        EventDelegate.Set(shareButton.onClick, () =>
        {
            GotoFaceBookShare();
        });
        table = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        // The template stays inactive; RefreshRewardList activates each clone it shows.
        itemTemplate = Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Reward", false, true);
        itemTemplate.SetActive(false);
        isFaceBookShare = false;

        scroll = uiPrefab.GetChildControl<UIScrollViewEx>("UISv_Reward/Panel");

        UIPanel panel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        subUIPanels.Add(panel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(19, 4, OnFacebookShareReward, true);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 4, OnFacebookShareReward);
        foreach (BagItemGroup group in rwdGroupList)
        {
            group.Show(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        isLevelUp = false;
    }

    /**
     * 刷新界面
     * 
     * */
    public void RefreshUI() {

        isFaceBookShare = false;

        c2g.S_TeamLevelChange.data upgrade = Singleton<PlayerInforMgr>.Instance.upgradeData;

        noRwdLabel.gameObject.SetActive(true);

        // Ids run from 1 to Count, so every id in that range must exist in the table.
        for (int i = 1; i < Singleton<RefDataMgr>.Instance.facebookreward.Count + 1; i++) {

            RefFaceBookReward rwdRef = RefFaceBookReward.GetRef(i);

            // This branch does not break, so a later matching entry overwrites the reward, table
            // id and prefix.
            if (rwdRef.Type.Equals("card_share_reward") && Singleton<PlayerInforMgr>.Instance.levelChange == false)
            {

                shareReward = rwdRef.Reward;

                RefreshRewardList(rwdRef.Reward);
				isFaceBookShare = true;
                faceBookRewardID = i;
                facebooksharetype = "15_7_2_";
            }
            // A matching level-share entry always wins: it overwrites any earlier card-share match
            // and the break stops later ones.
            if (rwdRef.Type.Equals("level_share_reward") && isLevelUp == true && upgrade.lvl == rwdRef.Level) {

                RefreshRewardList(rwdRef.Reward);
                shareReward = rwdRef.Reward;
                isFaceBookShare = true;
                faceBookRewardID = i;
                facebooksharetype = "15_7_1_";
                break;

            }
        }

    }



	private void OnFacebookShareReward(RenreVio.NetworkPacket _msg) {

		c2g.S_FacebookShareReward.data result = _msg.GetPacketData<c2g.S_FacebookShareReward.data>();

        // Any other result leaves the window open with nothing shown.
        if (result.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
			BaseWindowWrapper<GetRewardWindow>.Open ();
			BaseWindowWrapper<GetRewardWindow>.instance.SetData(RefReward.GetRewardList(shareReward));
			BaseWindowWrapper<ShareRewardWindow>.Close();
		} 
		
	}
    

	/// <summary>
	/// Rows are pooled: new ones are created only when the list outgrows rwdGroupList, and rows
	/// past the list's length are hidden.
	/// </summary>
	void RefreshRewardList(int id_reward){

		List<RewardStruct> rewardList = RefReward.GetRewardList (id_reward);

		for (int i = 0; i < rewardList.Count; i++) {
			if (i >= rwdGroupList.Count) {
				BagItemGroup _itr = new BagItemGroup ();
				GameObject go = NGUITools.AddChild(table.gameObject, itemTemplate);
				_itr.InitGroup (go);
				rwdGroupList.Add (_itr);
			}

			rwdGroupList [i].parent.SetActive (true);
			rwdGroupList [i].SetData (rewardList [i]);
			rwdGroupList [i].UseItemTips (UIWidget.Pivot.Right);
			// Zero-padded names compare in index order: 3 becomes 00000003, which sorts before
			// 00000010.
			rwdGroupList [i].parent.name = i.ToString ("D8");
		}
		
		for (int i = rewardList.Count; i < rwdGroupList.Count; i++)
		{
			rwdGroupList[i].parent.SetActive(false);
		}
		table.repositionNow = true;
	}

	/** 获取是否能每日分享奖励
	 * */
	public bool GetIsFaceBookshare() {
		return isFaceBookShare;
	}
    /** 发送分享获取奖励的协议
     * 
     * **/
    public void SendFaceBookShare()
    {

        // Claims the table id chosen by the last RefreshUI.
        Launch.session.Send(make_C1304_FacebookShareReward.Make(faceBookRewardID));
    }
    /**打开facebook 分享窗口/**/
    private void GotoFaceBookShare()
    {
        // The SDK argument is the share-type prefix from RefreshUI followed by the image path
        // under persistentDataPath.
        Singleton<ThirdPlatformMgr>.Instance.getSDKConfig(facebooksharetype + Application.persistentDataPath + "/picture0001.png");
    }
}
