/*
 * Shows the reward for today's sign-in. Open finds the month's config and picks the reward at
 * signInCount - 1. It stores the first item, its count and the day index in fields. RefreshWnd
 * then adds up the normal and VIP amounts and opens GetRewardWindow with one combined entry.
 * RefreshWnd reads those fields, so it depends on Open running first. On close, the optional
 * AfterClosedDo callback runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 签到成功
/// </summary>
public class ActSignFinishWindow : BaseWindowWrapper<ActSignFinishWindow>
{
    private UIButton receiveBtn;
    private ItemGroup noramlReward;
    private UILabelEx normalCntLbl;
    private ItemGroup vipReward;
    private UILabelEx vipCntLbl;
    private UILabelEx vipLbl;
    
    private RefUniformItem itemInfo;
    private int itemCnt;
    private RefSignInInfo signInInfo;
    private int index;

    /// <summary>
    /// Set by the caller before opening. OnClose calls it if it is not null.
    /// </summary>
    public Action AfterClosedDo;
    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();
        receiveBtn = uiPrefab.GetChildControl<UIButton>("Btn_Receive");
        EventDelegate.Set(receiveBtn.onClick,DoClose);

        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel"));

        vipLbl = uiPrefab.GetChildControl<UILabelEx>("UISv_Reward/Lbl_Vip");
        
        noramlReward = new ItemGroup();
        noramlReward.InitGroup(uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_SignReward").gameObject);

        vipReward = new ItemGroup();
        vipReward.InitGroup(uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_MoreReward").gameObject);

    }

    protected override void OnPreOpen() {
        base.OnPreOpen();
    }

    protected override void OnPreClose() {
        base.OnPreClose();
        ClearUI();
    }

    protected override void OnOpen() {
        base.OnOpen();
    }

    private void ClearUI()
    {
        noramlReward.Show(false);
        vipReward.Show(false);
        vipLbl.SetActive(false);
        // Hides the VIP reward's parent object as well as the group.
        vipReward.parent.SetActive(false);
    }

    protected override void OnClose() {
        base.OnClose();
        if (null != AfterClosedDo) {
            AfterClosedDo();
        }
    }

    public void Open(int _month, bool _normal, bool _vip)
    {
        signInInfo = RefSignInInfo.GetRef(_month);
        if (null == signInInfo) {
            return;
        }

        // signInCount includes today, so the zero-based day is one less. A count of 3 selects
        // RewardList[2]. A count of 0 or a count past the list returns without showing anything.
        index = Singleton<ActivityMgr>.Instance.signInCount - 1;
        if (index < 0 || index >= signInInfo.RewardList.Count) {
            return;
        }

        RefReward reward = RefReward.GetReward(signInInfo.RewardList[index]);
        // Only the first item and the first count of the reward are used.
        itemInfo = RefUniformItem.GetRef(reward.ItemList[0]);
        itemCnt = reward.ItemCountList[0];
        RefreshWnd(_normal, _vip);
    }

    private void RefreshWnd(bool _normal, bool _vip)
    {
        ClearUI();
        List<RewardStruct> rewardList = new List<RewardStruct>();

        int cnt = 0;
        //正常奖励
        if (_normal) {
            cnt = itemCnt;
        }

        if (_vip) {
            //VIP奖励
            RewardStruct vipRwd = new RewardStruct(itemInfo.ItemType,itemInfo.ItemID,itemCnt * signInInfo.VIPRewardCountList[index]);
            vipReward.SetGroupValue(vipRwd, false);
            // With both flags set and the numbers above, cnt is 50 + 100 = 150.
            cnt += itemCnt * signInInfo.VIPRewardCountList[index];
        }

        // One entry is always added, even when both flags are false and cnt is 0.
        rewardList.Add(new RewardStruct(itemInfo.ItemType, itemInfo.ItemID, cnt));

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(rewardList);
    }
}
