/*
 * Lets the player collect the currency earned from guild worship and shows the remaining daily
 * worship count. At setup, the reward label is zeroed and its icon set from the first entry in the
 * Normal worship cost's RewardList. Each open requests the stored reward from the server, and the
 * reply replaces the amount and icon. The reward label's text also serves as the client's record
 * of the claimable amount: Confirm parses it, and a successful claim resets it to "0".
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using core;

public class GuildWorshipInfoWindow : BaseWindowWrapper<GuildWorshipInfoWindow>
{
    private UIButton buttonClose;
    private UIButton buttonConfirm;

    private UISprite sptMoney;
    private UILabelEx reward;
    private UILabelEx worshipTimes;
   

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        buttonConfirm = uiPrefab.GetChildControl<UIButton>("Btn_Confirm");
        EventDelegate.Add(buttonConfirm.onClick, Confirm);

        sptMoney = uiPrefab.GetChildControl<UISprite>("Lbl_Reward/Spt_Title");

        reward = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");
        worshipTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_Times");

        RefWorshipCost normalInfo = Singleton<RefDataMgr>.Instance.worshipCost[(int)RewardActivityType.Normal];

        // Entries are split on ';' and each entry on ':', with the first field read as a PrizeType
        // name, for example "Gold:100". Split always returns at least one element, so an empty
        // list reaches the length-2 check and is skipped.
        string[] moneyTypes = normalInfo.RewardList.Trim().Split(';');
        if(moneyTypes.Length > 0)
        {
            string[] moneyInfo = moneyTypes[0].Split(':');
            if(moneyInfo.Length >= 2)
            {
                // Enum.Parse ignores case but throws if the name is not a PrizeType member.
                PrizeType prizeType = (PrizeType)Enum.Parse(typeof(PrizeType), moneyInfo[0], true);

                reward.text = "0";
                RefIcon.SetSprite(sptMoney, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(prizeType));
            }
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 41, OnGetWorshipInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 48, OnReceiveWorship);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);

        Singleton<GuildMgr>.Instance.Send_RequireWorshipReward();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        int times = Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuy);
        int maxTimes = Singleton<PlayerInforMgr>.Instance.GetVipInfo().WorshipTimes;
        // For example, a VIP allowance of 5 with 2 already used shows "3/5".
        int leftTimes = maxTimes - times;

        worshipTimes.text = string.Format("{0}/{1}", leftTimes, maxTimes);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 41, OnGetWorshipInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 48, OnReceiveWorship);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void Confirm()
    {
        // The amount is parsed back from the label. It is 0 until the server's info arrives or
        // after a claim, and in that case no request is sent.
        if(int.Parse(reward.text) <= 0)
        {
            GameMessage.ShowMessage("NoRewardExist");
            return;
        }

        Singleton<GuildMgr>.Instance.Send_ReceiveWorshipReward();
    }

    private void OnGetWorshipInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWorshipRewardInfo.data data = _msg.GetPacketData<c2g.S_GuildWorshipRewardInfo.data>();
        List<RewardStruct> rewList = RefReward.GetRewardList(data.items);

        // Only the first reward is shown. An empty list leaves the previous amount and icon in
        // place.
        if(rewList.Count > 0)
        {
            reward.text = rewList[0].count.ToString();
            RefIcon.SetSprite(sptMoney, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(rewList[0].ItemType));
        }
    }

    private void OnReceiveWorship(RenreVio.NetworkPacket _msg)
    {
        c2g.S_ReceiveGuildWorshipReward.data data = _msg.GetPacketData<c2g.S_ReceiveGuildWorshipReward.data>();

        if(data.succ)
        {
            GameMessage.ShowMessage("ReceiveSuccess");
            // Zeroing the label makes a second Confirm stop on the client with "NoRewardExist".
            reward.text = "0";
        }
        else
        {
            GameMessage.ShowMessage("NoRewardExist");
        }
    }
}
