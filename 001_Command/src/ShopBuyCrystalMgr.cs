/*
 * Keeps the recharge shop's goods list in step with the server and passes purchases on to the
 * platform payment layer. Init registers the receive handlers. A full list reply rebuilds table
 * (all offered goods by ID) and rechargeInfoList2 (goods that are not month cards), and drops
 * month cards already bought. CompareTable then builds rechargeInfoList, the display order.
 * Single-item updates call SetData on the same objects, so both lists see the change without being
 * rebuilt. Purchase and balance replies update balance and canBuy or hand formatted strings to
 * ThirdPlatformMgr.
 */
using c2g;
using core;
using RenreVio;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopBuyCrystalMgr : Singleton<ShopBuyCrystalMgr>
{

    #region Properties

    /// <summary>
    /// True when the server reports firstRecharge as 0.
    /// </summary>
    public bool isFirstBuyCrystal;
    /// <summary>
    /// Written by RechargeInfo.SetData while a list or update is parsed; the removal checks and
    /// CompareTable read these IDs.
    /// </summary>
    public int superCardGoodsID;
    public int generalCardGoodsID;
    public string activiteName;
    public int generalCardRemainDays;
    /// <summary>
    /// Display order built by CompareTable: super card, general card, then the other goods by
    /// amount.
    /// </summary>
    public List<RechargeInfo> rechargeInfoList = new List<RechargeInfo>();
    /// <summary>
    /// Holds the non-card goods from the last full list. Its entries are the same objects as in
    /// table, so updates through table change them in place.
    /// </summary>
    public List<RechargeInfo> rechargeInfoList2 = new List<RechargeInfo>();
    public Dictionary<int, RechargeInfo> table = new Dictionary<int, RechargeInfo>();
    /// <summary>
    /// itemIDList and itemCountList are parallel: index i in both describes one first-recharge
    /// reward.
    /// </summary>
    public List<int> itemIDList = new List<int>();
    public List<int> itemCountList = new List<int>();
    /// <summary>
    /// Replaced by SetData with the last general-card record parsed.
    /// </summary>
    public RechargeInfo generalCard = new RechargeInfo();
    /// <summary>
    /// Run after a successful balance reply and emptied when a reply fails, so listeners added for
    /// a failed query do not fire on a later one.
    /// </summary>
    public List<EventDelegate> GetTencentPayBalanceCallback = new List<EventDelegate>();
    public int balance;
    public bool canBuy;

    public void Init()
    {
        // Only the display list is cleared here; table and rechargeInfoList2 are rebuilt when the
        // first goods list arrives.
        rechargeInfoList.Clear();
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 112, new ProtolHandler.NetMessageHandler(OnStoreGoodsList), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 113, new ProtolHandler.NetMessageHandler(UpdateCrystalGoodsInfo), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 114, new ProtolHandler.NetMessageHandler(OnBuyCrystal), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 120, new ProtolHandler.NetMessageHandler(UpdateFirstBuyCrystal), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 116, new ProtolHandler.NetMessageHandler(S0974_NotifyBuyCrystal), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 122, new ProtolHandler.NetMessageHandler(S097A_NaverNotifyBuyCrystal), true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 128, new ProtolHandler.NetMessageHandler(S0980_getBalanceForTencent), true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 129, new ProtolHandler.NetMessageHandler(S0981_tryBuyCrystalForTencent), true);

        activiteName = GameMessage.GetLang("RechargeRecomend");
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 112, new ProtolHandler.NetMessageHandler(OnStoreGoodsList));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 113, new ProtolHandler.NetMessageHandler(UpdateCrystalGoodsInfo));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 114, new ProtolHandler.NetMessageHandler(OnBuyCrystal));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 120, new ProtolHandler.NetMessageHandler(UpdateFirstBuyCrystal));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 122, new ProtolHandler.NetMessageHandler(S097A_NaverNotifyBuyCrystal));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 128, new ProtolHandler.NetMessageHandler(S0980_getBalanceForTencent));
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 129, new ProtolHandler.NetMessageHandler(S0981_tryBuyCrystalForTencent));
    }

    #endregion
    #region Send
    public void Send_RequireStoreGoodsList()
    {
        // The request names the current third-party platform's charge channel.
        Launch.session.Send(make_C0970_CrystalGoodsList.Make(Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformChargeName()));
    }

    public void Send_RequestBuyCrystal(int goodsId, string appID, string zoneID,int _activity,int _amount)
    {
        Launch.session.Send(make_C0972_RequestBuyCrystal.Make(goodsId, appID, zoneID, _activity, _amount));
    }

    public void Send_C0980_getBalanceForTencent(
        string sessionID,
        string sessionType,
        string openid,
        string openkey,
        string payToken,
        string pf,
        string pfkey,
        string appid,
        string appkey,
        int showRechargeRes)
    {
        Launch.session.Send(make_C0980_getBalanceForTencent.Make
        (
            sessionID,
            sessionType,
            openid,
            openkey,
            payToken,
            pf,
            pfkey,
            appid,
            appkey,
            showRechargeRes
        ));
    }

    public void Send_C0981_tryBuyCrystalForTencent(
        int goodsID,
        string sessionID,
        string sessionType,
        string openid,
        string openkey,
        string payToken,
        string pf,
        string pfkey,
        string appid,
        string appkey,
        int money)
    {
        Launch.session.Send(make_C0981_tryBuyCrystalForTencent.Make
        (
            goodsID,
            sessionID,
            sessionType,
            openid,
            openkey,
            payToken,
            pf,
            pfkey,
            appid,
            appkey,
            money
        ));
    }
	#endregion
    #region Receive
    private void OnStoreGoodsList(NetworkPacket _msg)
    {
        c2g.S_CrystalGoodsList.data data = _msg.GetPacketData<c2g.S_CrystalGoodsList.data>();
        table.Clear();
        rechargeInfoList2.Clear();
        for (int i = 0; i < data.list.Count; i++)
        {
            core.CrystalGoodsInfo.data _data = data.list[i];
            RechargeInfo rechargeInfo = new RechargeInfo();
            rechargeInfo.SetData(_data, data.serverTime);
            // Any-amount goods are skipped entirely, kept neither in table nor in the lists, while
            // the version check returns false.
            if (rechargeInfo.rechargeType == ERechargeActivities.ANY_AMOUNT && ! Singleton<ClientVersionMgr>.Instance.CheckOpenRechargeBuyAny()) { continue; }
            // Dictionary.Add throws on a repeated key, so the server list must not repeat goods
            // IDs.
            table.Add(rechargeInfo.ID, rechargeInfo);
            // Month cards stay only in table; CompareTable places them at the head of the display
            // list by their IDs.
            if (rechargeInfo.monthCardType == MonthCardType.NONE)
            {
                rechargeInfoList2.Add(rechargeInfo);
            }
        }

        // A super card bought at least once is no longer offered.
        if (table.ContainsKey(superCardGoodsID) && (table[superCardGoodsID].buyedCount > 0))
        {
            table.Remove(superCardGoodsID);
        }

        // The general card is hidden while it is bought and has more days left than the rebuy
        // window. For example, remainDays 20 against buyAgainRemainDays 5 hides it, while
        // remainDays 3 keeps it on offer.
        if (table.ContainsKey(generalCardGoodsID) && (table[generalCardGoodsID].buyedCount > 0) && (table[generalCardGoodsID].remainDays > table[generalCardGoodsID].buyAgainRemainDays))
        {
            table.Remove(generalCardGoodsID);
        }
        CompareTable(table);
    }

    private void UpdateCrystalGoodsInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateCrystalGoodsInfo.data data = _msg.GetPacketData<c2g.S_UpdateCrystalGoodsInfo.data>();
        var _type = (ERechargeActivities)data.info.activitieType[0];
        if (_type == ERechargeActivities.ANY_AMOUNT && ! Singleton<ClientVersionMgr>.Instance.CheckOpenRechargeBuyAny()) { return; }
        // A general card removed earlier is put back under its ID, so the SetData below can
        // refresh it and the checks that follow can decide again whether to show it.
        if (!table.ContainsKey(data.goodsId) && data.goodsId == generalCardGoodsID)
        {
            table.Add(data.goodsId, generalCard);
        }
        RechargeInfo info = null;
        // Goods not in table, such as a super card already removed, get no update.
        if (table.TryGetValue(data.goodsId, out info))
        {
            info.SetData(data.info, data.serverTime);
        }

        if (table.ContainsKey(superCardGoodsID) && (table[superCardGoodsID].buyedCount > 0))
        {
            table.Remove(superCardGoodsID);
        }

        if (table.ContainsKey(generalCardGoodsID) && (table[generalCardGoodsID].buyedCount > 0) && (table[generalCardGoodsID].remainDays > table[generalCardGoodsID].buyAgainRemainDays))
        {
            table.Remove(generalCardGoodsID);
        }
        CompareTable(table);
    }

    private void OnBuyCrystal(NetworkPacket _msg)
    {
        c2g.S_RequestBuyCrystal.data data = _msg.GetPacketData<c2g.S_RequestBuyCrystal.data>();
        // A res of 0 ends here with only a log; any other value starts platform payment.
        if (data.res == 0)
        {
            Debug.LogError("data.res = " + data.res);
            return;
        }

        // The indexer throws if the goods ID is not in table.
        RechargeInfo rechargeInfo = table[data.goodsId];
        // Joins account, order ID, bill title, price and goods ID with underscores, so goods 5
        // ends in "_5". Title and price come from ShopBuyCrystalWindow's static fields, so the
        // window must have set them for this purchase.
        string buyInfo = string.Format("{0}_{1}_{2}_{3}_{4}", BaseWindowWrapper<MainWindow>.instance.accountMSG, data.orderId, ShopBuyCrystalWindow.billTitle, ShopBuyCrystalWindow.price, data.goodsId);
        Debug.LogError(buyInfo);
        Singleton<ThirdPlatformMgr>.Instance.processPlatformPay(buyInfo);
    }

    private void UpdateFirstBuyCrystal(NetworkPacket _msg)
    {
        c2g.S_RequestFirstRecharge.data data = _msg.GetPacketData<c2g.S_RequestFirstRecharge.data>();
        isFirstBuyCrystal = data.firstRecharge == 0;
        // Only a first-recharge status of 0 updates the main window's button, passing false; other
        // values leave the button as it was.
        if (isFirstBuyCrystal)
        {
            BaseWindowWrapper<MainWindow>.instance.OnSetFirstBuyBtnInfo(false);
        }
       

        // An empty reward list keeps the previous itemIDList and itemCountList.
        if (data.reward.Count == 0)
        {
            Debug.LogError("S->C S0978首充信息中奖品列表为空");
            return;
        }
      

        itemIDList.Clear();
        itemCountList.Clear();
        for (int i = 0; i < data.reward.Count; i++)
        {
            itemIDList.Add(data.reward[i].itemID);
            itemCountList.Add(data.reward[i].count);
        }
       
    }

    private void S0974_NotifyBuyCrystal(NetworkPacket _msg)
    {
        c2g.S_NotifyBuyCrystal.data data = _msg.GetPacketData<c2g.S_NotifyBuyCrystal.data>();
        String signedData = data.signedData;
        String signature = data.signature;
        // The result code, signed data and signature reach the platform layer as one string
        // through getSDKConfig.
        string tempInfo = "2_" + data.res + "_signedData=" + signedData + "signature=" + signature;

        Singleton<ThirdPlatformMgr>.Instance.getSDKConfig(tempInfo);
    }

    private void S097A_NaverNotifyBuyCrystal(NetworkPacket _msg)
    {
        c2g.S_NaverNotifyBuyCrystal.data data = _msg.GetPacketData<c2g.S_NaverNotifyBuyCrystal.data>();
        int res = data.res;
        String productCode = data.productCode;
        // Only the product code is forwarded, after the prefix.
        string tempInfo = "13_" + productCode;
        Singleton<ThirdPlatformMgr>.Instance.getSDKConfig(tempInfo);
    }

    public void S0980_getBalanceForTencent(NetworkPacket _msg)
    {
        c2g.S_getBalanceForTencent.data data = _msg.GetPacketData<c2g.S_getBalanceForTencent.data>();
        Debug.LogError("<S0980_getBalanceForTencent>\t\tdata.ret:  " + data.ret + "\t\tdata.balance :  " + data.balance + "\t\tdata.canBuy: " + data.canBuy + "\t\tdata.showRechargeRes: " + data.showRechargeRes);

        // A ret of 1 is success. balance and canBuy are stored before the callbacks run, so the
        // callbacks read the new values.
        if (data.ret == 1)
        {
            balance = data.balance;
            canBuy = data.canBuy == 1;
            EventDelegate.Execute(GetTencentPayBalanceCallback);

            // With showRechargeRes 1, a balance check chains straight into a purchase attempt for
            // the goods and price held by ShopBuyCrystalWindow.
            if (data.showRechargeRes == 1)
            {
                Singleton<ShopBuyCrystalMgr>.Instance.TryBuyCrystalForTencent(ShopBuyCrystalWindow.rechargeId, ShopBuyCrystalWindow.price);
			}
        }
        else
        {
            GetTencentPayBalanceCallback.Clear();
        }
    }

    public void S0981_tryBuyCrystalForTencent(NetworkPacket _msg)
    {
        c2g.S_tryBuyCrystalForTencent.data data = _msg.GetPacketData<c2g.S_tryBuyCrystalForTencent.data>();
        Debug.LogError("<S0981_tryBuyCrystalForTencent>\t\tdata.ret:  " + data.ret + "\t\tdata.balance :  " + data.balance + "\t\tdata.canBuy: " + data.canBuy);

        // Only a ret of 1 changes balance and canBuy; other results leave the last values.
        if (data.ret == 1)
        {
            balance = data.balance;
            canBuy = data.canBuy == 1;
        }
    }

    public int GetGeneralCardRemainDays()
    {
        return generalCardRemainDays;
    }

    #endregion
    /// <summary>
    /// Rebuilds rechargeInfoList in display order. The card IDs are looked up in the table passed
    /// in, so a removed card is left out, and the rest comes from rechargeInfoList2 sorted
    /// ascending by amount. List.Sort is not stable, so goods with equal amounts may change places
    /// between rebuilds.
    /// </summary>
    private void CompareTable(Dictionary<int, RechargeInfo> _table)
    {
        rechargeInfoList.Clear();
        if (_table.ContainsKey(superCardGoodsID))
        {
            rechargeInfoList.Add(_table[superCardGoodsID]);
        }

        if (_table.ContainsKey(generalCardGoodsID))
        {
            rechargeInfoList.Add(_table[generalCardGoodsID]);
        }

        rechargeInfoList2.Sort(RechargeInfo.ComparerInstance);

        for (int i = 0; i < rechargeInfoList2.Count; i++)
        {
            rechargeInfoList.Add(rechargeInfoList2[i]);
        }
    }

    public void OpenShopBuyCrystalWindow()
    {
        // The sandbox flag picks which of two config strings is sent before the platform is asked
        // about the account.
        if (Singleton<VersionMgr>.Instance.enSandBox)
        {
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("10_1");
        }
        else
        {
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("10_0");
        }

        string tmpAccountMSG = BaseWindowWrapper<MainWindow>.instance.accountMSG;
        int result = Singleton<ThirdPlatformMgr>.Instance.getIsOpenPlatformScreen(tmpAccountMSG);
        Singleton<ThirdPlatformMgr>.Instance.statisticalInterface("10");
        // A result of 1 opens nothing here. A result of 0 opens the shop window with the resource
        // bar unless jpBuyHelp is set, and any other value does nothing.
        if (result == 1)
        {
        }
        else if (result == 0)
        {
            if (Singleton<VersionMgr>.Instance.jpBuyHelp) return;
            WindowManager.Instance.OpenAndRecordAllOpen<ShopBuyCrystalWindow>(BaseWindowWrapper<ShopBuyCrystalWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
        }
    }

    /// <summary>
    /// Reads the colon-separated payment config and sends a balance query; _showRechargeRes 1 makes
    /// the reply start a purchase as well.
    /// </summary>
    public void GetTencentPayBalance(int _showRechargeRes = 0)
    {
        string tencentPayCfg = Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("11");

        string[] tencentPayCfgArr = tencentPayCfg.Split(new[] { ':' });

        // At least nine fields are needed. They go in order as sessionID, sessionType, openid,
        // openkey, payToken, pf, pfkey, appid and appkey, and any later fields are ignored;
        // otherwise only an error is logged.
        if (!string.IsNullOrEmpty(tencentPayCfg) && tencentPayCfgArr.Length >= 9)
        {
            Singleton<ShopBuyCrystalMgr>.Instance.Send_C0980_getBalanceForTencent(
                tencentPayCfgArr[0],
                tencentPayCfgArr[1],
                tencentPayCfgArr[2],
                tencentPayCfgArr[3],
                tencentPayCfgArr[4],
                tencentPayCfgArr[5],
                tencentPayCfgArr[6],
                tencentPayCfgArr[7],
                tencentPayCfgArr[8],
                _showRechargeRes);
        }
        else
        {
            Debug.LogError("应用宝宝配置错误, tencentPayCfg： " + tencentPayCfg);
        }
    }

    /// <summary>
    /// Uses the same config parsing as the balance query above, but sends a purchase attempt for
    /// goodsID and _money.
    /// </summary>
    public void TryBuyCrystalForTencent(int goodsID, int _money)
    {
        string tencentPayCfg = Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("11");

        string[] tencentPayCfgArr = tencentPayCfg.Split(new[] { ':' });

        if (!string.IsNullOrEmpty(tencentPayCfg) && tencentPayCfgArr.Length >= 9)
        {
            Singleton<ShopBuyCrystalMgr>.Instance.Send_C0981_tryBuyCrystalForTencent(
                goodsID,
                tencentPayCfgArr[0],
                tencentPayCfgArr[1],
                tencentPayCfgArr[2],
                tencentPayCfgArr[3],
                tencentPayCfgArr[4],
                tencentPayCfgArr[5],
                tencentPayCfgArr[6],
                tencentPayCfgArr[7],
                tencentPayCfgArr[8],
                _money);
        }
        else
        {
            Debug.LogError("应用宝宝配置错误, tencentPayCfg： " + tencentPayCfg);
        }
    }
}
