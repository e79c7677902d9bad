/*
 * Caches the player's mail by server id (sId) and keeps it current from server packets. A full
 * list load replaces the cache, add packets insert entries, pick-up packets stamp or remove
 * entries, and update packets delete them. Handlers end by broadcasting UpdateMailCount, except
 * after a failed pick-up. That broadcast pairs with GetRemainMail, which counts mails whose
 * pickUpTime is still 0. MailInfo turns the two server mail shapes into one display form,
 * resolving language keys, reward lists and sender text. The Facebook energy handlers are
 * registered only when both Facebook flags in VersionMgr are on.
 */
using System.Collections.Generic;
using UnityEngine;
using c2g;
using RenreVio;
using System;
using core.ProtoEnum;
using core;

public class MailMgr : Singleton<MailMgr>
{
    /// <summary>
    /// Keyed by MailInfo.sId. A single pick-up keeps the entry and stamps its pickUpTime, while
    /// pick-up-all and delete updates remove it.
    /// </summary>
    public Dictionary<long, MailInfo> mailInfoList = new Dictionary<long, MailInfo>();

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 48, OnLoadMailList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 53, OnAddCustomMail, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 49, OnAddMail, true);


        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 50, OnPickUpMail, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 51, OnUpdateMail, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 52, OnPickUpAllMail, true);
        // Facebook send/recv energy
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 8, OnFacebookMailSendEnergy, true);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 9, OnFacebookMailRecvEnergy, true);
        }
    }

    /// <summary>
    /// Tests the same two VersionMgr flags as Init, so it removes the Facebook handlers only if
    /// Init added them, provided the flags have not changed in between.
    /// </summary>
    public void Clear()
    {
        // 取消协议监听
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 48, OnLoadMailList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 53, OnAddCustomMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 49, OnAddMail);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 50, OnPickUpMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 51, OnUpdateMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 52, OnPickUpAllMail);
        // Facebook send/recv energy
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 8, OnFacebookMailSendEnergy);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 9, OnFacebookMailRecvEnergy);
        }
    }

    // 收到返回的邮件数据
    protected void OnLoadMailList(RenreVio.NetworkPacket _packet)
    {
        // Clearing first makes the packet the complete list, so mails missing from it disappear
        // from the cache.
        mailInfoList.Clear();

        c2g.S_LoadMailList.data data = _packet.GetPacketData<c2g.S_LoadMailList.data>();
        foreach (var mail in data.mailList)
        {
            MailInfo mailInfo = new MailInfo(mail);
            mailInfoList.Add(mailInfo.sId, mailInfo);
        }

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    // 收到返回的邮件数据
    void OnAddMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_AddMail.data data = _packet.GetPacketData<c2g.S_AddMail.data>();
        MailInfo mailInfo = new MailInfo(data);

        // A repeated sId replaces the cached entry instead of adding a second one.
        if (mailInfoList.ContainsKey(mailInfo.sId))
        {
            mailInfoList[mailInfo.sId] = mailInfo;
        }
        else
        {
            mailInfoList.Add(mailInfo.sId, mailInfo);
        }

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnAddCustomMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_AddCustomMail.data data = _packet.GetPacketData<c2g.S_AddCustomMail.data>();
        MailInfo mailInfo = new MailInfo(data.newMail);
        mailInfoList.Add(mailInfo.sId, mailInfo);

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnPickUpMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_PickUpMail.data data = _packet.GetPacketData<c2g.S_PickUpMail.data>();
        // A failed pick-up is only logged. The cache stays as it was and no count message is sent.
        if (!data.success)
        {
            Debug.LogError("pick up mail fail:" + data.sId);
            return;
        }

        MailInfo mail;
        if (mailInfoList.TryGetValue(data.sId, out mail))
        {
            // The mail stays cached. Its nonzero pickUpTime is what drops it from GetRemainMail's
            // count.
            mail.pickUpTime = data.pickUpTime;
        }
        else
        {
            Debug.LogError("不存在的邮件sid：" + data.sId);
        }
        // mail is null when the sId was not cached, which skips the statistics call. The match
        // uses titleId, the raw title key, not the localized title.
        if (mail != null && mail.titleId == "First Recharge Pack")
        {
            Singleton<ThirdPlatformMgr>.Instance.statisticalInterface("14");
        }
        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnUpdateMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_UpdateMail.data data = _packet.GetPacketData<c2g.S_UpdateMail.data>();
        // Only deletion results change the cache. Other result types still trigger the count
        // broadcast.
        if (mailInfoList.ContainsKey(data.sId) && data.res == UpdateMailType.UPDATEMAIL_DELETE)
        {
            mailInfoList.Remove(data.sId);
        }

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnPickUpAllMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_PickUpAllMail.data data = _packet.GetPacketData<c2g.S_PickUpAllMail.data>();
        if (!data.success)
        {
            return;
        }
        List<long> sids = data.sIds;
        List<RewardStruct> rewardList = new List<RewardStruct>();
        // sIds missing from the cache add nothing. Each found mail's rewards are appended in order
        // and the mail is removed. The result is one combined list, and the reward window opens
        // even when that list is empty.
        foreach (long sid in sids)
        {
            if (mailInfoList.ContainsKey(sid))
            {
                MailInfo mail = mailInfoList[sid];
                if (mail.titleId == "First Recharge Pack")
                {
                    Singleton<ThirdPlatformMgr>.Instance.statisticalInterface("14");
                }
                rewardList.AddRange(mail.rewardList);
                mailInfoList.Remove(sid);
            }
        }

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetCombineData(rewardList);

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnFacebookMailSendEnergy(RenreVio.NetworkPacket _packet)
    {
        c2g.S_FacebookMailSendEnergy.data data = _packet.GetPacketData<c2g.S_FacebookMailSendEnergy.data>();
        if (data.result == GeneralErrorResult.GENERAL_SUCCESS)
        {
            Debug.Log("OnFacebookMailSendEnergy");
            GameMessage.ShowMessage("FacebookMailSendEnergySuccess");
        }

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    void OnFacebookMailRecvEnergy(RenreVio.NetworkPacket _packet)
    {
        c2g.S_FacebookMailRecvEnergy.data data = _packet.GetPacketData<c2g.S_FacebookMailRecvEnergy.data>();
        if (data.result == GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("rgySuccess", data.recvEnergy);
        }

        WinMsg.SendMsg(WinMsgType.UpdateMailCount);
    }

    public void Send_LoadMailList()
    {
        var msg = make_C0230_LoadMailList.Make();
        Launch.session.Send(msg);
    }

    /// <summary>
    /// Limit checks run only for cached mails. When a card or equip reward is present and the
    /// matching limit check returns true, nothing is sent. An sId missing from the cache is logged
    /// and still requested.
    /// </summary>
    public void Send_PickUpMail(long sid)
    {
        //pick up mail need check limit
        MailInfo mailInfo;
        if (mailInfoList.TryGetValue(sid, out mailInfo))
        {
            if (mailInfo.HasCard())
            {
                if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
                {
                    return;
                }
            }

            if (mailInfo.HasEquip())
            {
                if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
                {
                    return;
                }
            }
        }
        else
        {
            Debug.LogError("不存在的邮件sid：" + sid);
        }

        var msg = make_C0232_PickUpMail.Make(sid);
        Launch.session.Send(msg);
    }

    public void Send_PickUpAllMail()
    {
        var msg = make_C0234_PickUpAllMail.Make();
        Launch.session.Send(msg);
    }

    /// <summary>
    /// Counts cached mails whose pickUpTime is 0. For example, three mails with pickUpTime 0, 0 and
    /// a timestamp give 2.
    /// </summary>
    public int GetRemainMail()
    {
        int i = 0;
        foreach (MailInfo mail in mailInfoList.Values)
        {
            if (mail.pickUpTime == 0)
                i++;
        }
        return i;
    }
}

public class MailInfo
{
    public long sId;
    public int mailId;//策划表里面的id
    public string title;

    public string messageContent;
    public MailType mailType;
    public long pickUpTime;

    public int pickUpTimeLimit;
    public int readRemainTime;

    public string senderName;
    public long sendTime;
    public List<RewardStruct> rewardList = new List<RewardStruct>();
    public string titleId;

    public string facebookID;
    public bool isRecvEnergy;

    /// <summary>
    /// Builds from a full server mail record. mailType is parsed from its name, ignoring case.
    /// </summary>
    public MailInfo(core.MailInfo.data data)
    {
        sId = data.sId;
        mailId = data.mailId;
        mailType = (MailType)(int) Enum.Parse(typeof (MailType), data.mailType, true);

        // Custom mails carry literal text that serves as the format string. Other types carry
        // language keys, which GameMessage.GetLang resolves before the args are inserted.
        if (mailType == MailType.Custom)
        {
            title = string.Format(data.title, data.args.ToArray());
            messageContent = string.Format(data.messageContent, data.args.ToArray());
        }
        else
        {
            title = string.Format(GameMessage.GetLang(data.title), data.args.ToArray());
            messageContent = string.Format(GameMessage.GetLang(data.messageContent), data.args.ToArray());
        }
        // Keeps the unlocalized title so callers can match specific mails by key.
        titleId = data.title;
        rewardList.Clear();

        senderName = "GM";
        switch (mailType)
        {
            case MailType.Custom:
                {
                    // Item ids and counts are parallel lists, walked for the length of the count
                    // list. Ids with no RefUniformItem are skipped, so the reward list can end up
                    // shorter than the input lists.
                    int count = data.itemCountList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        int itemId = data.itemIdList[i];
                        int itemCount = data.itemCountList[i];
                        RefUniformItem ref_itemBase = RefUniformItem.GetRef(itemId);
                        if (ref_itemBase == null)
                            continue;
                        RewardStruct rewardtmp = new RewardStruct(ref_itemBase, itemCount);

                        rewardList.Add(rewardtmp);
                    }

                    senderName = data.senderName;
                }
                break;
            case MailType.Prize:
                {
                    // Prize mails take their whole reward list from the reward table by prizeId.
                    // Types other than Custom and Prize keep an empty reward list and the GM
                    // sender.
                    rewardList = RefReward.GetRewardList(data.prizeId);
                }
                break;
        }

        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            // With Facebook enabled, args[0] marks the direction. "send" sets isRecvEnergy false,
            // "accept" sets it true, and in both cases args[1] is taken as the friend's Facebook
            // id.
            if (data.args.Count > 0 && data.args[0] != null)
            {
                if (data.args[0].Equals("send"))
                {
                    isRecvEnergy = false;
                    facebookID = data.args[1];
                }
                else if (data.args[0].Equals("accept"))
                {
                    isRecvEnergy = true;
                    facebookID = data.args[1];
                }
            }
        }

        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend && facebookID != null)
        {
            string senderNameTmp = null;
            // Only a friend whose name is known replaces the sender. The message is then
            // re-formatted with that name as its single argument; otherwise the earlier text
            // stays.
            if (Singleton<PlayerInforMgr>.Instance.facebookBindInfo.faceBookFriendNameDic.TryGetValue(facebookID,
                out senderNameTmp))
            {
                senderName = senderNameTmp;
                messageContent = string.Format(GameMessage.GetLang(data.messageContent), senderName);
            }
        }

        // Every path through this constructor reaches here, so the sender always gets the
        // localized MailSendName prefix, for example the prefix followed by "GM".
        senderName = GameMessage.GetLang("MailSendName") + senderName;
        pickUpTime = data.pickUpTime;
        pickUpTimeLimit = data.pickUpTimeLimit;
        readRemainTime = data.readRemainTime;
        sendTime = data.sendTime;
    }

    /// <summary>
    /// Builds from an add-mail packet using the RefMail config entry for mailID. If that entry is
    /// missing, only the ids and times are set, and title, text and rewards stay unset or empty.
    /// </summary>
    public MailInfo(c2g.S_AddMail.data data)
    {
        mailId = data.mailID;
        sId = data.sId;
        pickUpTime = data.pickUpTime;
        sendTime = data.sendTime;
        rewardList.Clear();

        RefMail refMail = RefMail.GetRef(data.mailID);
        if (refMail == null)
        {
            return;
        }

        mailType = refMail.MailType;
        if (mailType == MailType.Prize)
        {
             rewardList = RefReward.GetRewardList(refMail.PrizeID);
        }

        mailType = refMail.MailType;
        messageContent = string.Format(refMail.GetMessageContent(), data.args.ToArray());
        pickUpTimeLimit = refMail.PickUpTimeLimit;
        readRemainTime = refMail.ReadRemainTime;
        senderName = GameMessage.GetLang("MailSendName") + "GM";
        title = string.Format(refMail.GetTitle(), data.args.ToArray());
    }

    /// <summary>
    /// Returns true at the first card reward, and false for an empty list. HasEquip works the same
    /// way for equip rewards.
    /// </summary>
    public bool HasCard()
    {
        for (int i = 0, iMax = rewardList.Count; i < iMax; i++)
        {
            RewardStruct item = rewardList[i];
            if (item.ItemType == PrizeType.Card)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasEquip()
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            RewardStruct item = rewardList[i];
            if (item.ItemType == PrizeType.Equip)
            {
                return true;
            }
        }
        return false;
    }
}
