/*
 * Keeps the logged-in player's state on the client and in step with the server. Init registers
 * protocol handlers keyed by (module, command) pairs, plus a guide-begin window message, and Clear
 * removes the same set, so the two calls must be paired. Server packets overwrite single fields of
 * playerInfo and usually broadcast UpdateUniformItem so views refresh. The CheckConsume* checks
 * compare a cost against those fields and can pop a prompt on shortfall. The PopToBuy* methods
 * build purchase confirmations that re-check crystal before sending a request. A non-empty role
 * list starts the login request cascade that ends in entering the city.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using c2g;
using core;
using core.ProtoEnum;
using RenreVio;
using UnityEngine;
using RenreVio;

/// <summary>
/// Reached through Singleton&lt;PlayerInforMgr&gt;.Instance; several methods below call back into
/// that same instance rather than using this.
/// </summary>
public class PlayerInforMgr:Singleton<PlayerInforMgr>{

    /// <summary>
    /// Sent as the last argument of the CreatTeachDungeon message once role creation succeeds. 1029
    /// is sent unless other code assigns a value first.
    /// </summary>
    public int creatSelectId = 1029;
    /// <summary>
    /// Initialised once from a localized lookup when the instance is built. Send_CreateNickName
    /// then overwrites it with the name actually sent, after any truncation.
    /// </summary>
    public string creatName = GameMessage.GetLang("MainPlayer");
    /// <summary>
    /// Created together with the manager. OnGetRoleList fills it through SetData, and each change
    /// handler then overwrites one or two of its fields.
    /// </summary>
    public PlayerInfo playerInfo = new PlayerInfo();
    /// <summary>
    /// Invoked with the new icon id only after OnPlayerIconChange has stored it, so subscribers can
    /// also read playerInfo.iconId. It stays null when nothing subscribes, and the handler checks
    /// for that.
    /// </summary>
    public System.Action<int> changePlayerIconEvent;
    /// <summary>
    /// Invoked with the new name after OnPlayerNameChange has stored it in playerInfo.name.
    /// </summary>
    public System.Action<string> changePlayerNameEvent;

    /// <summary>
    /// Replaced by totalRecharge from every update-VIP-info packet.
    /// </summary>
    public int vipExp = 0;
    /// <summary>
    /// Replaced wholesale by the server's list on each VIP info update, not merged.
    /// </summary>
    public List<bool> vipGiftState = new List<bool>();
    /// <summary>
    /// OnTeamLevelChange sets this to true on every team-level packet, even when the level did not
    /// move. No member of this class sets it back to false.
    /// </summary>
    public bool levelChange = false;
    /// <summary>
    /// Holds the last team-level packet as received. It stays null until the first one arrives.
    /// </summary>
    public c2g.S_TeamLevelChange.data upgradeData = null;

    /// <summary>
    /// Null until the player-info packet from module 19 builds it. The other module-19 handlers
    /// dereference it, so that packet has to arrive before them.
    /// </summary>
    public FaceBookBindInfo facebookBindInfo = null;
    public bool isFacebookBindAndUnLogin = false;
    public bool isCheckBindStatue = false;
    static EventDelegate.Callback pa;

    /// <summary>
    /// Must run before any matching packet arrives, or the packet finds no handler. Registering the
    /// same pair twice by calling Init again depends on ProtolHandler behaviour.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 1, OnGetRoleList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 2, OnGetCreateRoleResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnPlayerMoneyChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 4, OnPlayerExpChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 6, OnPlayerActivityChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 8, OnPlayerFriendshipChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 10, OnPlayerDreamCoinChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 11, OnPlayerSoulStoneChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 12, OnPlayerEvolveStoneChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 13, OnPlayerFameChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 14, OnPlayerExpDustChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 15, OnPlayerFlameGoldChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 16, OnPlayerSkillPointChange);
		Singleton<ProtolHandler>.Instance.RegisterHandler (2, 17, OnPlayerIconChange);
		Singleton<ProtolHandler>.Instance.RegisterHandler (2,18, OnPlayerNameChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 32, OnBuyActivity);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 33, OnBuyTokens);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 34, OnBuyGold);
        
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 37, OnTeamLevelChange);
		Singleton<ProtolHandler>.Instance.RegisterHandler(2, 38, OnUpdateVipInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 42, S022a_BuySkillPoint);
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 22, S0516_UpdateBuySweepTimes);
        // Module-19 handlers exist only when both VersionMgr flags are on. Clear re-reads the same
        // two flags, so they must hold the same values at both calls for the registered and
        // removed sets to match.
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 16, S1310_FacebookPlayerInfo);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 5, S1305_FacebookInviteFriend);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 6, S1306_FacebookTaskSendEnergy);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 7, S1307_FacebookAskEnergy);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 26, S131a_FacebookPlayerListInfo);
        }
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 17, S1211_GuildTD_UpdateFightTimes);
        // Lets the download window open as soon as the configured download guide step begins.
        WinMsg.RegisterMsg(WinMsgType.GuideBegin, OnGuildBegin);
    }

    /// <summary>
    /// Undoes every registration made by Init. Any handler added to Init needs a matching line
    /// here.
    /// </summary>
    public void Clear()
    {
        WinMsg.UnregisterMsg(WinMsgType.GuideBegin, OnGuildBegin);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 1, OnGetRoleList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 2, OnGetCreateRoleResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnPlayerMoneyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 4, OnPlayerExpChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 6, OnPlayerActivityChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 8, OnPlayerFriendshipChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 10, OnPlayerDreamCoinChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 11, OnPlayerSoulStoneChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 12, OnPlayerEvolveStoneChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 13, OnPlayerFameChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 14, OnPlayerExpDustChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 15, OnPlayerFlameGoldChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 16, OnPlayerSkillPointChange);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 17, OnPlayerIconChange);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 18, OnPlayerNameChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 32, OnBuyActivity);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 33, OnBuyTokens);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 34, OnBuyGold);
        
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 37, OnTeamLevelChange);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 38, OnUpdateVipInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 42, S022a_BuySkillPoint);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 22, S0516_UpdateBuySweepTimes);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 17, S1211_GuildTD_UpdateFightTimes);
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 16, S1310_FacebookPlayerInfo);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 5, S1305_FacebookInviteFriend);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 6, S1306_FacebookTaskSendEnergy);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 7, S1307_FacebookAskEnergy);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 26, S131a_FacebookPlayerListInfo);
        }
    }
    /// <summary>
    /// _objs[0] must be a boxed int guide id, otherwise the cast throws. The window opens only when
    /// that id equals StartDownLoadGuildId and delayed downloads are still queued; any other guide
    /// id is ignored.
    /// </summary>
    void OnGuildBegin(object[] _objs)
    {
        int guide_id = (int)_objs[0];
        if (guide_id == Singleton<GeneralDefine>.Instance.StartDownLoadGuildId&&Singleton<DownloadMgr>.Instance.delayDownLoadList.Count>0)
        {
            BaseWindowWrapper<DownLoadWindow>.instance.OpenWindow();
        }
    }
    /// <summary>
    /// Reads MaxEnergy from the RefTeamexp row for the current team level. If the level has no row,
    /// the cap is 999.
    /// </summary>
    public int GetMaxActivity()
    {
        RefTeamexp refexp = RefTeamexp.GetRefTeamexp(playerInfo.teamLevel);
        if (refexp != null)
        {
            return refexp.MaxEnergy;
        }
        else
        {
            return 999;
        }
    }

    /// <summary>
    /// Returns UpExp for the current team level. Without a row it returns float.MaxValue, so no
    /// experience total ever reaches the cap.
    /// </summary>
    public float GetMaxExp()
    {
        RefTeamexp refexp = RefTeamexp.GetRefTeamexp(playerInfo.teamLevel);
        if (refexp != null)
        {
            return refexp.UpExp;
        }
        else
        {
            return float.MaxValue;
        }
    }

    /// <summary>
    /// Returns EnergyToExpRate for the current level, and 1 when the level has no row.
    /// </summary>
    public int GetEnergyToExpRate()
    {
        RefTeamexp refexp = RefTeamexp.GetRefTeamexp(playerInfo.teamLevel);
        if (refexp != null)
        {
            return refexp.EnergyToExpRate;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Fixed at 999 whatever the level or VIP tier.
    /// </summary>
    public int GetMaxToken()
    {
        return 999;

    }

    /// <summary>
    /// The check passes when the team level is at least _level. For example, at team level 10 a
    /// requirement of 12 fails and, when _pop is set, shows LowPlayerLevel with 12 as the argument.
    /// Login code passes false here to check without a message.
    /// </summary>
    public bool ChcekConsumeLevel(int _level,bool _pop = true)
    {
        if (playerInfo.teamLevel >= _level)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                GameMessage.ShowMessage("LowPlayerLevel", _level);
            }
            return false;
        }
    }

    /// <summary>
    /// Returns the RefVIP row stored on playerInfo. Callers read VIPLevel, the daily purchase
    /// allowances and IsMaxLv from it.
    /// </summary>
    public RefVIP GetVipInfo()
    {
        return playerInfo.vipLevel;
    }


    /// <summary>
    /// Unlike most checks here, it takes no _pop flag: a failure always shows the LowVipLevel
    /// message.
    /// </summary>
    public bool CheckConsumeVipLevel(int _vipLevel)
    {
        if (GetVipInfo().VIPLevel >= _vipLevel)
        {
            return true;
        }
        else
        {
            GameMessage.ShowMessage("LowVipLevel", _vipLevel);
            return false;
        }
    }

    /// <summary>
    /// A failure offers a two-button prompt. Confirming opens the recharge window and cancelling
    /// does nothing.
    /// </summary>
    public bool CheckConsumeVipLimit(int _vipLevel, bool _pop = true)
    {
        if (GetVipInfo().VIPLevel >= _vipLevel)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Investment_VIP_Not_Match", _vipLevel),
                    GameMessage.GetLang("Cancel"),
                    GameMessage.GetLang("GotoNow"),
                    UnityEngine.UnityEngineExtends.DoNothing,DefaultOpen.OpenRechargeWindow);
            }
            return false;
        }
    }

    /// <summary>
    /// Caps the table value at 3. A row holding 5 gives 3, and a row holding 2 gives 2. There is no
    /// fallback here, so the current team level must have a RefTeamexp row.
    /// </summary>
    public int GetTotalLittleFriend()
    {
        int result = Mathf.Min(RefTeamexp.GetRefTeamexp(playerInfo.teamLevel).TotalLittleFriend, 3);
         return result;
    }

    /// <summary>
    /// Caps the table value at 4, with the same requirement that the team level has a row.
    /// </summary>
    public int GetTotalBattleNumber()
    {
        int result = Mathf.Min(RefTeamexp.GetRefTeamexp(playerInfo.teamLevel).TotalBattleNumber, 4);
        return result;
    }

    /// <summary>
    /// Uses &gt;=, so a cost of 0 always passes. On shortfall the prompt's confirm button opens
    /// BuyGoldWindow directly.
    /// </summary>
    public bool CheckConsumeGold(int _gold, bool _pop = true)
    {
        if (playerInfo.money >= _gold)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Gold_NoEnough_Tip"), GameMessage.GetLang("Cancel"),
                    GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, BaseWindowWrapper<BuyGoldWindow>.Open);
            }
            return false;
        }
    }

    /// <summary>
    /// The crystal check is reused by every purchase confirmation below. Passing _pop true turns a
    /// shortfall into a recharge prompt instead of a request.
    /// </summary>
    public bool CheckConsumeCrystal(int _crystal, bool _pop = true)
    {
        if (playerInfo.crystal >= _crystal)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                    GameMessage.GetLang("NoEnough_Crystal"),
                    GameMessage.GetLang("Cancel"),
                    GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
            }
            return false;
        }
    }


    /// <summary>
    /// On shortfall the confirm button opens the recycle window.
    /// </summary>
    bool CheckConsumeSoulStone(int _soulStone, bool _pop = true)
    {
        if (playerInfo.soulStone >= _soulStone)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_SoulStone"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRecyleWindow);
            }
            return false;
        }
    }

    /// <summary>
    /// Both prompt buttons are DoNothing, so the prompt only informs the player.
    /// </summary>
    bool CheckConsumeEvolveStone(int _evolveStone, bool _pop = true)
    {
        if (playerInfo.evolveStone >= _evolveStone)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_EvolveStone"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, UnityEngine.UnityEngineExtends.DoNothing);
            }
            return false;
        }
    }

    /// <summary>
    /// _pop has no default, unlike most siblings, so every caller must pass it; CheckCurrency
    /// always does. A shortfall shows a plain message, not a prompt.
    /// </summary>
    bool CheckConsumeExpDust(int _count, bool _pop)
    {
        if (playerInfo.expDust >= _count)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                GameMessage.ShowMessage("NoEnough_ExpDust");
            }
            return false;
        }
    }

    /// <summary>
    /// A shortfall hands off to PopToBuyActivity. That method may show a full-energy tip, a
    /// purchase offer or a limit message.
    /// </summary>
    bool CheckConsumeActivity(int _activity, bool _pop = true)
    {
        if (playerInfo.activity >= _activity)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                PopToBuyActivity();
            }
            return false;
        }
    }

    /// <summary>
    /// Checks tdActivity, which only S1211 updates. On shortfall it routes to PopToBuyTDActivity.
    /// </summary>
    public bool CheckConsumeTDActivity(int _activity, bool _pop = true)
    {
        if (playerInfo.tdActivity >= _activity)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                PopToBuyTDActivity();
            }
            return false;
        }
    }

    /// <summary>
    /// The price row is indexed by today's purchase count, so each purchase reads the next row. The
    /// purchases left are the VIP daily allowance minus that count; with an allowance of 5 and 3
    /// bought, 2 remain and an offer is shown. The full-energy test comes first, and only energy
    /// strictly above GetMaxActivity counts as full.
    /// </summary>
    public void PopToBuyActivity()
    {
        RefVIP refvip = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
        int buyTimes = Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.buyTimes;
        RefCrystalPrice refprice = RefCrystalPrice.GetRefCrystalPrice(buyTimes);
        int limitTimes = refvip.DailyFrequencyBuyEnergy - Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.buyTimes;
        bool playerEnergyReachMax = Singleton<PlayerInforMgr>.Instance.playerInfo.activity > Singleton<PlayerInforMgr>.Instance.GetMaxActivity();
        if (playerEnergyReachMax)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("ActivityReachMax"));
            return;
        }

        if (limitTimes > 0)
        {
            // The first line is formatted with the price and the energy gained, and the second
            // with how many have been bought today.
            System.Text.StringBuilder tip = new System.Text.StringBuilder();
            tip.AppendFormat(GameMessage.GetLang("IfBuyActivity"), refprice.BuyEnergyPrice, refprice.BuyEnergy);
            tip.AppendLine();
            tip.AppendFormat(GameMessage.GetLang("TodayBuyTimes"), Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.buyTimes);
            // The flag is set before the prompt opens so the window can show its request-energy
            // button. It is set only when both social flags are on.
            if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.isShowRequestEnergyBt = true;
            }
            // The accept callback checks crystal again at click time, then asks for one purchase.
            // The energy itself arrives later through the activity-change packet.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(tip.ToString(),
                delegate
                {
                    if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(refprice.BuyEnergyPrice, true))
                    {
                        Singleton<PlayerInforMgr>.Instance.Send_BuyActivity(1);
                    }

                }, UnityEngine.UnityEngineExtends.DoNothing);
        }
        else
        {
            // With no purchases left, players below the top VIP tier are offered the recharge
            // window when the VIP view is enabled. Everyone else gets a plain limit message.
            if (Singleton<VersionMgr>.Instance.openVipView && !refvip.IsMaxLv)
            {
                if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
                {
                    BaseWindowWrapper<SystemPromptWindow>.instance.isShowRequestEnergyBt = true;
                }
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("BuyActivityChanceLimit"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
            }
            else
            {
                GameMessage.ShowMessage("BuyActivityChanceLimit1");
            }
        }

    }

    /// <summary>
    /// Follows the same steps as PopToBuyActivity. The cap is GeneralDefine.DailyTDActivity, the
    /// allowance is TDActivityBuyTimes and the price is BuyTdActivityPrice. The request goes
    /// through GuildTDMgr, and the new count comes back through S1211.
    /// </summary>
    public void PopToBuyTDActivity()
    {
        RefVIP refvip = GetVipInfo();
        int buyTimes = Singleton<DailyRefreshValueMgr>.Instance.tdActivityRefreshInfo.buyTimes;
        RefCrystalPrice refprice = RefCrystalPrice.GetRefCrystalPrice(buyTimes);
        int limitTimes = refvip.TDActivityBuyTimes - buyTimes;
        bool playerEnergyReachMax = playerInfo.tdActivity > Singleton<GeneralDefine>.Instance.DailyTDActivity;
        if (playerEnergyReachMax)
        {
            GameMessage.ShowMessage("TD_Mine_Reach_Max");
            return;
        }

        if (limitTimes > 0)
        {
            System.Text.StringBuilder tip = new System.Text.StringBuilder();
            tip.AppendFormat(GameMessage.GetLang("TD_Mine_Buy_Tip"), refprice.BuyTdActivityPrice);
            tip.AppendLine();
            tip.AppendFormat(GameMessage.GetLang("TodayBuyTimes"), buyTimes);
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(tip.ToString(),
                delegate
                {
                    if (CheckConsumeCrystal(refprice.BuyTdActivityPrice, true))
                    {
                        Singleton<GuildTDMgr>.Instance.Send_C1212_GuildTD_BuyFightTimes(1);
                    }
                }
                , UnityEngine.UnityEngineExtends.DoNothing);
        }
        else
        {
            if (Singleton<VersionMgr>.Instance.openVipView && !refvip.IsMaxLv)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("BuyTDActivityChanceLimit"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, DefaultOpen.OpenRechargeWindow);
            }
            else
            {
                GameMessage.ShowMessage("BuyTDActivityChanceLimit1");
            }
        }
    }

    /// <summary>
    /// Clamps the purchase count to the last price row. With 12 bought and a maximum index of 10,
    /// row 10 is used, so later purchases keep the last price. subNum is the number of slots added,
    /// as read from RefFactor, and is shown in the confirm text.
    /// </summary>
    public void PopToBuyCardNum()
    {
        int limitTimes = Singleton<GameSettingMgr>.Instance.hasBuyCardLimitNum;
        int maxLimitTimes = RefCrystalPrice.GetMaxIndex();
        RefCrystalPrice refprice = RefCrystalPrice.GetRefCrystalPrice((limitTimes <= maxLimitTimes ? limitTimes : maxLimitTimes));
        int subNum = RefFactor.GetRefFactor("OwnLimitCardAdd").Value;

        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ConfirmCostCardNum", refprice.BuyOwnLimitCard, subNum),
            delegate
            {
                if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(refprice.BuyOwnLimitCard, true))
                {
                    // Sends a grid-limit purchase for the card type; the server applies it.
                    Launch.session.Send(make_C0b06_BuyGridLimit.Make(SettingType.OWNLIMIT_CARD));
                }
            }, UnityEngine.UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// Same clamping and confirm flow as PopToBuyCardNum, using the equipment price and the
    /// OwnLimitEquipAdd factor.
    /// </summary>
    public void PopToBuyEquipNum()
    {
        int limitTimes = Singleton<GameSettingMgr>.Instance.hasBuyEquipLimitNum;
        int maxLimitTimes = RefCrystalPrice.GetMaxIndex();
        RefCrystalPrice refprice = RefCrystalPrice.GetRefCrystalPrice((limitTimes <= maxLimitTimes ? limitTimes : maxLimitTimes));
        int subNum = RefFactor.GetRefFactor("OwnLimitEquipAdd").Value;

        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ConfirmCostEquipNum", refprice.BuyOwnLimitEquip, subNum),
   delegate
   {
       if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(refprice.BuyOwnLimitEquip, true))
       {
           Launch.session.Send(make_C0b06_BuyGridLimit.Make(SettingType.OWNLIMIT_EQUIP));
       }
   }, UnityEngine.UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// buyTimes is the number of the next purchase, so with 2 done it prices purchase 3. Cost and
    /// gain cover one purchase starting there. Only a remaining count of exactly 0 blocks the
    /// offer, with the message chosen by openVipView.
    /// </summary>
    public void PopToBuyGold()
    {
        int buyTimes = Singleton<ActivityMgr>.Instance.BuyGoldTimes + 1;
        int limitTimes = Singleton<ActivityMgr>.Instance.SurplusBuyGoldTimes;
        int consume = RefSacrificeInfo.GetSacrificeTotalCost(buyTimes, 1);
        int gain = RefSacrificeInfo.GetGetSacrificeTotalGain(buyTimes, 1);

        if (limitTimes == 0)
        {
            if (Singleton<VersionMgr>.Instance.openVipView)
            {
                GameMessage.ShowMessage("BuyGoldChanceLimit");
            }
            else
            {
                GameMessage.ShowMessage("BuyGoldChanceLimit1");
            }
            return;
        }
        // The text shows the count already bought, not the +1 used for pricing. Confirming calls
        // DoSacrifice directly, and no crystal check happens in this method.
        string tips = GameMessage.GetLang("IfBuyGold", consume, gain) + '\n' + GameMessage.GetLang("TodayBuyTimes", Singleton<ActivityMgr>.Instance.BuyGoldTimes);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(tips,
           Singleton<ActivityMgr>.Instance.DoSacrifice,
            UnityEngine.UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// The checks run in order: first skill points above Max_Skill_Point, then today's count
    /// against the VIP allowance. With an allowance of 3 and 3 bought, only BuySkillPointNotChance
    /// is shown.
    /// </summary>
    public void PopToBuySkillPoint()
    {
        int buyTimes = Singleton<DailyRefreshValueMgr>.Instance.skillPointRecoverRefreshInfo.buyTimes;
        RefCrystalPrice refprice = RefCrystalPrice.GetRefCrystalPrice(buyTimes);
        bool playerSPReachMax = Singleton<PlayerInforMgr>.Instance.playerInfo.skillPoint > Singleton<DailyRefreshValueMgr>.Instance.Max_Skill_Point;
        if (playerSPReachMax)
        {
            GameMessage.ShowMessage("SkillPointReachMax");
            return;
        }

        if (buyTimes >= Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyFrequencyBuySkillPoint)
        {
            GameMessage.ShowMessage("BuySkillPointNotChance");
            return;
        }

        // The format arguments are the amount gained, the crystal price and today's count, in that
        // order.
        string str = string.Format(GameMessage.GetLang("AreYouSureBuySP"), refprice.BuySkillPoint, refprice.BuySkillPointPrice, buyTimes);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(str,
            () =>
            {
                if (Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(refprice.BuySkillPointPrice, true))
                {
                    // The reply comes back through S022a_BuySkillPoint, and the points themselves
                    // through the skill-point change packet.
                    Singleton<PlayerInforMgr>.Instance.Send_C022a_BuySkillPoint(1);
                }
            }, UnityEngine.UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// On shortfall the confirm button closes SureBuyWindow and ShopStaticWindow rather than
    /// opening anything.
    /// </summary>
    bool CheckConsumeFame(int _fame, bool _pop = true)
    {
        if (playerInfo.fame >= _fame)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Fame"),
                    GameMessage.GetLang("Cancel"),
                    GameMessage.GetLang("GotoNow"),
                    UnityEngine.UnityEngineExtends.DoNothing,
                    delegate
                    {
                        BaseWindowWrapper<SureBuyWindow>.Close();
                        BaseWindowWrapper<ShopStaticWindow>.Close();
                    });
            }
            return false;
        }
    }

    /// <summary>
    /// Compares against playerInfo.exp. Both prompt buttons do nothing.
    /// </summary>
    bool CheckConsumeTeamExp(int _exp, bool _pop = true)
    {
        if (playerInfo.exp >= _exp)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_TeamExp"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, UnityEngine.UnityEngineExtends.DoNothing);
            }
            return false;
        }
    }

    /// <summary>
    /// Compares against friendPoint. As with team exp, the prompt only informs the player.
    /// </summary>
    bool CheckConsumeFriendship(int _friendship, bool _pop = true)
    {
        if (playerInfo.friendPoint >= _friendship)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Friendship"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"), UnityEngine.UnityEngineExtends.DoNothing, UnityEngine.UnityEngineExtends.DoNothing);
            }
            return false;
        }
    }

    /// <summary>
    /// A shortfall shows a plain message, with no prompt.
    /// </summary>
    bool CheckConsumeDreamCoins(int _dreamCoins, bool _pop = true)
    {
        if (playerInfo.dreamCoins >= _dreamCoins)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                GameMessage.ShowMessage("NoEnough_DreamCoin");
            }
            return false;
        }
    }

    /// <summary>
    /// _pop has no default. A shortfall routes to PopToBuySkillPoint, which can itself refuse with
    /// a message.
    /// </summary>
    bool CheckConsumeSkillPoint(int _skillPoint, bool _pop)
    {
        if (playerInfo.skillPoint >= _skillPoint)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                PopToBuySkillPoint();
            }
            return false;
        }
    }

    /// <summary>
    /// Reads the guild member's leftDonate from GuildMgr, not from playerInfo, so
    /// GuildMgr.memberInfo must already be set.
    /// </summary>
    bool CheckConsumeGuildDonate(int _guildDonate, bool _pop = true)
    {
        if (Singleton<GuildMgr>.Instance.memberInfo.leftDonate >= _guildDonate)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                GameMessage.ShowMessage("NoEnough_GuildDonate");
            }
            return false;
        }
    }

    /// <summary>
    /// Flame gold is checked like dream coins: a plain message and no prompt.
    /// </summary>
    bool CheckConsumeFlameGold(int _flameGold, bool _pop = true)
    {
        if (playerInfo.flameGold >= _flameGold)
        {
            return true;
        }
        else
        {
            if (_pop)
            {
                GameMessage.ShowMessage("NoEnough_FlameGold");
            }
            return false;
        }
    }

    /// <summary>
    /// Routes a prize type to its check. Dollar, CardTeamExp and any unlisted type fall through to
    /// false without any prompt, so a cost in those types never passes.
    /// </summary>
    public bool CheckCurrency(PrizeType _moneyType, int _count, bool _pop = true)
    {
        switch (_moneyType)
        {
            case PrizeType.Gold:
                return CheckConsumeGold(_count, _pop);
            case PrizeType.Friendship:
                return CheckConsumeFriendship(_count, _pop);
            case PrizeType.Crystal:
                return CheckConsumeCrystal(_count, _pop);
            case PrizeType.Activity:
                return CheckConsumeActivity(_count, _pop);
            case PrizeType.TeamExp:
                return CheckConsumeTeamExp(_count, _pop);
            case PrizeType.SoulStone:
                return CheckConsumeSoulStone(_count, _pop);
            case PrizeType.Fame:
                return CheckConsumeFame(_count, _pop);
            case PrizeType.DreamCoin:
                return CheckConsumeDreamCoins(_count, _pop);
            case PrizeType.SkillPoint:
                return CheckConsumeSkillPoint(_count, _pop);
            case PrizeType.EvolveStone:
                return CheckConsumeEvolveStone(_count, _pop);
            case PrizeType.ExpDust:
                return CheckConsumeExpDust(_count, _pop);
            case PrizeType.GuildDonate:
                return CheckConsumeGuildDonate(_count, _pop);
            case PrizeType.FlameGold:
                return CheckConsumeFlameGold(_count, _pop);
            case PrizeType.Dollar:
                break;
            case PrizeType.CardTeamExp:
                break;
            default:
                break;

        }
        return false;
    }

    /// <summary>
    /// Only a successful reply is handled. With roles present, each one is applied to the same
    /// playerInfo and the login requests are sent. With none, the character-creation stage loads. A
    /// failed reply does nothing.
    /// </summary>
    void OnGetRoleList(NetworkPacket _packet)
    {
        c2g.S_RoleList.data packetdata = _packet.GetPacketData<c2g.S_RoleList.data>();
        if (packetdata.success && packetdata.roles.Count > 0)
        {
            // The push id is registered only when opengcm is enabled.
            if (Singleton<VersionMgr>.Instance.opengcm)
            {
                Send_C0c7f_RegGCMID();
            }
            foreach (core.RoleInfo.data data in packetdata.roles)
            {
                playerInfo.SetData(data);
            }
            // Cleared before the guide request goes out, so CheckEnterCity waits for this login's
            // guide reply rather than a stale one.
            Singleton<GameGuideMgr>.Instance.isRevGuideData = false;
            Singleton<ShopBuyCrystalMgr>.Instance.Send_RequireStoreGoodsList();
            Singleton<GameGuideMgr>.Instance.Send_RequireGuideData();
            // Stores the entry time as a Windows file-time string under the enter-time setting.
            Singleton<GameSettingMgr>.Instance.SendUpdateClientData(GameSettingMgr.eGameSetting.eGS_enterTime, System.DateTime.Now.ToFileTime().ToString());
            Singleton<GameSettingMgr>.Instance.SendRequestClientData(GameSettingMgr.eGameSetting.eGS_quality);
            Singleton<GameSettingMgr>.Instance.SendRequestClientData(GameSettingMgr.eGameSetting.eGS_storyData);
            Singleton<CardListMgr>.Instance.Send_RequireCardList();
           
            Singleton<MailMgr>.Instance.Send_LoadMailList();
            Singleton<DailyRefreshValueMgr>.Instance.Send_QuerySpecialMoneyRefreshInfo(MoneyRefreshType.MoneyRefreshType_All);
            Singleton<ActivityMgr>.Instance.Send_LoadSacrificeList();
            Singleton<ActivityMgr>.Instance.Send_LoadSignInInfo();
            Singleton<ActivityMgr>.Instance.RequestLoginPrizeInfo();
            Singleton<LotteryMgr>.Instance.Send_RequireDrawCardInfo();
            Singleton<ChallengeMgr>.Instance.Query_TrialInfo();
            Singleton<EndlessLevelMgr>.Instance.Send_QueryEndlessInfo();
            Singleton<TaskMgr>.Instance.Send_C0246_LoadTaskList();
            Singleton<AchivementMgr>.Instance.Send_C0249_LoadAchieveList();
            Singleton<AchivementMgr>.Instance.Send_C024b_LoadAchievePrizeList();
            Singleton<AchivementMgr>.Instance.Send_C024e_LoadAchievePrizeLogList();
            Singleton<ActivityMgr>.Instance.Send_RequireLevelReward();
            if (Singleton<VersionMgr>.Instance.openGuild)
            {
                Singleton<GuildMgr>.Instance.Send_RequireGuildInfo();

            }
            // Runs after SetData, so unlocking starts from the team level just received.
            Singleton<UnlockFounctionMgr>.Instance.Init(playerInfo.teamLevel);
            Singleton<DailyRefreshValueMgr>.Instance.Send_C0401_AllRefreshDailyValue();
            Singleton<BossLevelMgr>.Instance.Send_RequireBossLevelList();
            Singleton<BossLevelMgr>.Instance.Send_RequireBossPrizeList();
            Singleton<LevelMgr>.Instance.Send_LevelProgressList();
            // Starts the wait-then-enter sequence. The requests above go out without waiting for
            // their replies.
            CoDelegator.Coroutine(CheckEnterCity());

        }
        else if (packetdata.success && packetdata.roles.Count == 0)
        {
            Singleton<StageMgr>.Instance.LoadStage(GameStage.CharacterCreation, "CharacterCreationScene", false);
        }
    }

    /// <summary>
    /// Yields one frame at a time until the guide data has arrived. When the download guide is done
    /// or running and downloads are still queued, ReturnCity is sent from the download window's
    /// continue callback. yield break then stops the direct send below, so ReturnCity goes out
    /// once.
    /// </summary>
    IEnumerator CheckEnterCity()
    {
        while (!Singleton<GameGuideMgr>.Instance.isRevGuideData)
        {
            yield return null;
        }
        if (Singleton<GameGuideMgr>.Instance.AlreadyGuide(Singleton<GeneralDefine>.Instance.StartDownLoadGuildId) 
            ||(Singleton<GameGuideMgr>.Instance.CurGuide!=null&&Singleton<GameGuideMgr>.Instance.CurGuide.ID==Singleton<GeneralDefine>.Instance.StartDownLoadGuildId))
        {
            if (Singleton<DownloadMgr>.Instance.delayDownLoadList.Count>0)
            {
                BaseWindowWrapper<DownLoadWindow>.instance.ContinueOpen(
                    delegate { Send.SendMsg(SendType.ReturnCity, new Action(EnterCityEquireSend)); });
                yield break;
            }
        }
        Send.SendMsg(SendType.ReturnCity, new Action(EnterCityEquireSend));
    }

    /// <summary>
    /// Runs once ReturnCity completes. The sign-in window opens only when today is unsigned, no
    /// guide group is active and the level check passes; that check passes false so it stays
    /// silent. Otherwise the main window opens.
    /// </summary>
    void EnterCityEquireSend()
    {
        if (!Singleton<ActivityMgr>.Instance.signedToday && !Singleton<GameGuideMgr>.Instance.inGuideGroup && ChcekConsumeLevel(RefGeneral.GetIntValue("ActivityOpenLevel", 0), false))
        {
            DefaultOpen.OpenSigninWindow();
        }
        else
        {
            DefaultOpen.OpenMainWindow();
        }
        // The activity notice pops up once a city entry, on the next one-second tick.
        if (Singleton<VersionMgr>.Instance.enActNotice)
        {
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, BaseWindowWrapper<MainWindow>.instance.ShowActNotice);
        }
        // The rest of the login data is requested after the first window is chosen. The order here
        // does not wait on any reply.
        Singleton<ArenaMgr>.Instance.Send_RequirePlayerArenaInfo();
        Singleton<LevelMgr>.Instance.Send_ReceiveStarRewardList();
        Singleton<ItemMgr>.Instance.Send_RequireItemList();


        Singleton<ItemMgr>.Instance.Send_RequireEquipchipList();

        Singleton<ItemMgr>.Instance.Send_RuneList();
        Singleton<ItemMgr>.Instance.Send_RequireEquipList();

        Singleton<ItemMgr>.Instance.Send_RequireCardchipList();
        Singleton<FriendMgr>.Instance.Send_FriendList();
        Singleton<FriendMgr>.Instance.Send_FriendRequestList();
        Singleton<ClientVersionMgr>.Instance.Send_C0106_SendLoginMessage();
        Singleton<FriendMercenaryMgr>.Instance.SendQueryCommissionInfo();
        Singleton<CardManualMgr>.Instance.Send_LoadCardManual();
        Singleton<GuildMgr>.Instance.Send_ReuireMemberList();
        Singleton<ServerConstMgr>.Instance.Send_QueryDBConst();
        Singleton<CardTeamMgr>.Instance.Send_GetCardTeam(TeamType.EndLess);
        Singleton<WorldBossMgr>.Instance.Send_QueryWorldBossInfo();
        Singleton<ElementLevelMgr>.Instance.Send_C0560_QueryElemLevelInfo();
        Singleton<GuildTDMgr>.Instance.Send_C1210_GuildTDInfo();
        Singleton<GuildTDMgr>.Instance.Send_C121d_GuildTD_GarrisonCards();
        // Here _pop is true, so a player below PvpOpenLevel sees LowPlayerLevel on each city
        // entry. The arena team is requested only for those at or above it.
        if (Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("PvpOpenLevel"),true))
        {
            Singleton<CardTeamMgr>.Instance.Send_GetCardTeam(TeamType.Arena);
        }

        // Builds a semicolon-joined record: the literal 8, then user id, server id, server name,
        // player id, name, team level, guild name, crystal and VIP level. severList is indexed by
        // serverID, so that id must be a valid key.
        string actionMsg = string.Format("8;{0};{1};{2};{3};{4};{5};{6};{7};{8}",
            new object[] {
                Singleton<Account_ThirdPlatform>.Instance.UserID,
                Singleton<LoginMgr>.Instance.serverID,
                Singleton<LoginMgr>.Instance.severList[Singleton<LoginMgr>.Instance.serverID].name,
                playerInfo.id,
                playerInfo.name,
                playerInfo.teamLevel,
                Singleton<GuildMgr>.Instance.guildInfo.name,
                playerInfo.crystal,
                playerInfo.vipLevel.VIPLevel
            });
        Singleton<ThirdPlatformMgr>.Instance.statisticalInterface(actionMsg);
    }

    /// <summary>
    /// On success, the teaching dungeon starts with 50000 and creatSelectId. On failure, the enum
    /// name of the result is used as the language key, and null is passed for both callbacks.
    /// </summary>
    void OnGetCreateRoleResult(NetworkPacket _packet)
    {
        c2g.S_CreateRole.data packetdata = _packet.GetPacketData<c2g.S_CreateRole.data>();
        CreateRoleResult result = packetdata.result;

        if (result == CreateRoleResult.CREATE_SUCCESS)
        {
            Send.SendMsg(SendType.CreatTeachDungeon, 50000,creatSelectId);
        }
        else
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                    GameMessage.GetLang(packetdata.result.ToString()), null, null);
        }

    }

    /// <summary>
    /// Gold, crystal and tokens all change together, but only a Gold update is broadcast.
    /// </summary>
    void OnPlayerMoneyChange(NetworkPacket _packet)
    {
        c2g.S_PlayerMoneyChange.data packetdata = _packet.GetPacketData<c2g.S_PlayerMoneyChange.data>();
        playerInfo.money = packetdata.gold;
        playerInfo.crystal = packetdata.crystal;
        playerInfo.token = packetdata.tokens;
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.Gold);       
    }

    /// <summary>
    /// Sets experience and team level from the same packet, then broadcasts TeamExp. The
    /// RefTeamexp-based getters follow the new level at once.
    /// </summary>
    void OnPlayerExpChange(NetworkPacket _packet)
    {
        c2g.S_PlayerExpChange.data packetdata = _packet.GetPacketData<c2g.S_PlayerExpChange.data>();
        playerInfo.exp = packetdata.exp;
        playerInfo.teamLevel = packetdata.teamLvl;
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem, PrizeType.TeamExp);

    }

    /// <summary>
    /// Activity is stored before the broadcast, so listeners read the new value.
    /// </summary>
    void OnPlayerActivityChange(NetworkPacket _packet)
    {
        c2g.S_PlayerActivityChange.data _data = _packet.GetPacketData<c2g.S_PlayerActivityChange.data>();
        if (playerInfo != null)
        {
            playerInfo.activity = _data.activity;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.Activity);
    }

    /// <summary>
    /// The comparison has to read the old level before the row is replaced. This handler sends no
    /// UpdateUniformItem broadcast.
    /// </summary>
    void OnPlayerVipChange(NetworkPacket _msg)
    {
        c2g.S_PlayerVipChange.data _data = _msg.GetPacketData<c2g.S_PlayerVipChange.data>();
        if (playerInfo != null)
        {
            // A rise shows the perks of the tier reached.
            bool rise = _data.vipLvl > playerInfo.vipLevel.VIPLevel;
            playerInfo.vipLevel = RefVIP.GetRefVIPInfo(_data.vipLvl);
            if (rise)
            {
                BaseWindowWrapper<VIPUpWindow>.Open();
            }
        }
    }

    /// <summary>
    /// The friendship, dream coin, soul stone, evolve stone, fame, exp dust, flame gold and skill
    /// point handlers below all follow the same pattern: store one field, then broadcast that prize
    /// type.
    /// </summary>
    void OnPlayerFriendshipChange(NetworkPacket _msg)
    {
        c2g.S_PlayerFriendshipChange.data _data = _msg.GetPacketData<c2g.S_PlayerFriendshipChange.data>();
        if (playerInfo != null)
        {
            playerInfo.friendPoint = _data.friendship;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.Friendship);
    }

    void OnPlayerDreamCoinChange(NetworkPacket _msg)
    {
        c2g.S_PlayerDreamCoinChange.data _data = _msg.GetPacketData<c2g.S_PlayerDreamCoinChange.data>();
        if (playerInfo != null)
        {
            playerInfo.dreamCoins = _data.dreamCoin;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.DreamCoin);
    }

    void OnPlayerSoulStoneChange(NetworkPacket _msg)
    {
        c2g.S_PlayerSoulStoneChange.data _data = _msg.GetPacketData<c2g.S_PlayerSoulStoneChange.data>();
        if (playerInfo != null)
        {
            playerInfo.soulStone = _data.soulStone;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.SoulStone);
    }

    void OnPlayerEvolveStoneChange(NetworkPacket _msg)
    {
        c2g.S_PlayerEvolveStoneChange.data _data = _msg.GetPacketData<c2g.S_PlayerEvolveStoneChange.data>();
        if (playerInfo != null)
        {
            playerInfo.evolveStone = _data.evolveStone;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.EvolveStone);
    }

    void OnPlayerFameChange(NetworkPacket _msg)
    {
        c2g.S_PlayerFameChange.data _data = _msg.GetPacketData<c2g.S_PlayerFameChange.data>();
        if (playerInfo != null)
        {
            playerInfo.fame = _data.fame;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.Fame);
    }

    void OnPlayerExpDustChange(NetworkPacket _msg)
    {
        c2g.S_PlayerExpDustChange.data _data = _msg.GetPacketData<c2g.S_PlayerExpDustChange.data>();
        if (playerInfo != null)
        {
            playerInfo.expDust = _data.expDust;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.ExpDust);
    }

    void OnPlayerFlameGoldChange(NetworkPacket _msg)
    {
        c2g.S_PlayerFlameGoldChange.data _data = _msg.GetPacketData<c2g.S_PlayerFlameGoldChange.data>();
        if (playerInfo != null)
        {
            playerInfo.flameGold = _data.flameGold;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.FlameGold);
    }

    void OnPlayerSkillPointChange(NetworkPacket _msg)
    {
        c2g.S_PlayerSPChange.data _data = _msg.GetPacketData<c2g.S_PlayerSPChange.data>();
        if (playerInfo != null)
        {
            playerInfo.skillPoint = _data.sp;
        }
        WinMsg.SendMsg(WinMsgType.UpdateUniformItem,PrizeType.SkillPoint);
    }

	/// <summary>
	/// Returns early when playerInfo is null, so the event then does not fire.
	/// </summary>
	void OnPlayerIconChange(NetworkPacket _msg)
	{
		c2g.S_PlayerIconChange.data _data = _msg.GetPacketData<c2g.S_PlayerIconChange.data>();
        if (playerInfo == null) return;
		playerInfo.iconId = _data.icon;

		if (changePlayerIconEvent != null) {
			changePlayerIconEvent (playerInfo.iconId);
		}
	}

	/// <summary>
	/// Stores the name before raising changePlayerNameEvent, so subscribers read the same value
	/// from playerInfo.
	/// </summary>
	void OnPlayerNameChange(NetworkPacket _msg){
		c2g.S_PlayerNameChange.data  _data = _msg.GetPacketData<c2g.S_PlayerNameChange.data>();
        if (playerInfo == null) return;
        playerInfo.name = _data.name;

		if (changePlayerNameEvent != null) {
			changePlayerNameEvent(playerInfo.name);
		}
	}



    void OnBuyActivity(NetworkPacket _msg)
    {

    }
    void OnBuyTokens(NetworkPacket _msg)
    {

    }
    void OnBuyGold(NetworkPacket _msg)
    {

    }

    /// <summary>
    /// The packet is stored and levelChange set even when the level did not move. ReachLevel fires
    /// only on an actual change and passes the old and new levels, for example 9 and 10.
    /// </summary>
    void OnTeamLevelChange(NetworkPacket _msg)
    {
        c2g.S_TeamLevelChange.data _data = _msg.GetPacketData<c2g.S_TeamLevelChange.data>();
        levelChange = true;
        upgradeData = _data;
        if (upgradeData.oldLvl != upgradeData.lvl)
        {
            WinMsg.SendMsg(WinMsgType.ReachLevel, upgradeData.oldLvl, upgradeData.lvl);
        }

    }

    /// <summary>
    /// Replaces the VIP row without opening VIPUpWindow, unlike OnPlayerVipChange. vipExp and
    /// vipGiftState update even when playerInfo is null.
    /// </summary>
    void OnUpdateVipInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateVipInfo.data _data = _msg.GetPacketData<c2g.S_UpdateVipInfo.data>();
        if (playerInfo != null)
        {
            playerInfo.vipLevel = RefVIP.GetRefVIPInfo(_data.vipLevel);
        }
        vipExp = _data.totalRecharge;
        vipGiftState = _data.buyGiftStatus;
    }

    /// <summary>
    /// Only failure is handled, with a fading tip.
    /// </summary>
    void S022a_BuySkillPoint(NetworkPacket _msg)
    {
        c2g.S_BuySkillPoint.data _data = _msg.GetPacketData<c2g.S_BuySkillPoint.data>();
        if (!_data.success)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("BuySkillPointFaild"));
            return;
        }
    }

    /// <summary>
    /// Overwrites the sweep purchase count with no broadcast.
    /// </summary>
    void S0516_UpdateBuySweepTimes(NetworkPacket _msg)
    {
        c2g.S_UpdateBuySweepTimes.data _data = _msg.GetPacketData<c2g.S_UpdateBuySweepTimes.data>();
        playerInfo.buySweepAttempts = _data.buyTimes;
    }

    /// <summary>
    /// Overwrites tdActivity with no broadcast. The TD checks and purchase offer read it directly.
    /// </summary>
    void S1211_GuildTD_UpdateFightTimes(NetworkPacket _msg)
    {
        c2g.S_GuildTD_UpdateFightTimes.data _data = _msg.GetPacketData<c2g.S_GuildTD_UpdateFightTimes.data>();
        playerInfo.tdActivity = _data.times;
    }

    /// <summary>
    /// Builds a new bind-info object on every packet, which drops any lists the previous object had
    /// collected.
    /// </summary>
    void S1310_FacebookPlayerInfo(NetworkPacket _msg)
    {
        Debug.Log("--------------S1310_FacebookPlayerInfo");
        c2g.S_FacebookPlayerInfo.data _data = _msg.GetPacketData<c2g.S_FacebookPlayerInfo.data>();
        facebookBindInfo = new FaceBookBindInfo();
        facebookBindInfo.SetData(_data);
    }

    /// <summary>
    /// On success, the invited friends are removed from the not-yet-playing list. While
    /// sessionCount is above 1, it is decremented and the next session is sent. From 3, the replies
    /// send 2 and then 1, and the reply after that stops the chain.
    /// </summary>
    void S1305_FacebookInviteFriend(NetworkPacket _msg)
    {
        Debug.Log("S1305_FacebookInviteFriend");
        c2g.S_FacebookInviteFriend.data _data = _msg.GetPacketData<c2g.S_FacebookInviteFriend.data>();
        if (_data.result == GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("FacebookInviteFriendSuccess" + _data.amount);
            facebookBindInfo.RemoveHadAskFriends(facebookBindInfo.faceBookUnPlayerFriendInfoList, _data.inviteFriends);
            Debug.Log("S1305_FacebookInviteFriend:" + _data.inviteFriends.Count);
            if (facebookBindInfo.sessionCount > 1)
            {
                facebookBindInfo.sessionCount--;
                facebookBindInfo.SendSession(facebookBindInfo.sessionType, facebookBindInfo.sessionCount);
            }
        }
    }

    /// <summary>
    /// Removes the friends energy was sent to from the send list, then continues the same session
    /// countdown.
    /// </summary>
    void S1306_FacebookTaskSendEnergy(NetworkPacket _msg)
    {
        Debug.Log("S1306_FacebookTaskSendEnergy");
        c2g.S_FacebookTaskSendEnergy.data _data = _msg.GetPacketData<c2g.S_FacebookTaskSendEnergy.data>();
        if (_data.result == GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("FacebookTaskSendEnergySuccess");
            facebookBindInfo.RemoveHadAskFriends(facebookBindInfo.showWhenSendEnergyList, _data.friends);
            if (facebookBindInfo.sessionCount > 1)
            {
                facebookBindInfo.sessionCount--;
                facebookBindInfo.SendSession(facebookBindInfo.sessionType, facebookBindInfo.sessionCount);
            }
        }
    }

    /// <summary>
    /// Removes the friends asked for energy from the ask list, then continues the same session
    /// countdown.
    /// </summary>
    void S1307_FacebookAskEnergy(NetworkPacket _msg)
    {
        Debug.Log("S1307_FacebookAskEnergy");
        c2g.S_FacebookAskEnergy.data _data = _msg.GetPacketData<c2g.S_FacebookAskEnergy.data>();
        if (_data.result == GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage("FacebookAskEnergySuccess");
            facebookBindInfo.RemoveHadAskFriends(facebookBindInfo.showWhenAskEnergyList, _data.askFriends);
            if (facebookBindInfo.sessionCount > 1)
            {
                facebookBindInfo.sessionCount--;
                facebookBindInfo.SendSession(facebookBindInfo.sessionType, facebookBindInfo.sessionCount);
            }
        }
    }

    /// <summary>
    /// Appends each non-empty list to what is already held, without removing duplicates. The same
    /// sessionCount countdown then decides whether to request the next session.
    /// </summary>
    void S131a_FacebookPlayerListInfo(NetworkPacket _msg)
    {
        Debug.Log("S131a_FacebookPlayerListInfo");
        c2g.S_FacebookPlayerListInfo.data _data = _msg.GetPacketData<c2g.S_FacebookPlayerListInfo.data>();
        if (_data.askFriends.Count != 0)
        {
            facebookBindInfo.askFriendsList.AddRange(_data.askFriends);
        }
        if (_data.sentFriends.Count != 0)
        {
            facebookBindInfo.sentFriendsList.AddRange(_data.sentFriends);
        }
        if (_data.inviteFriends.Count != 0)
        {
            facebookBindInfo.inviteFriendsList.AddRange(_data.inviteFriends);
        }

        if (facebookBindInfo.sessionCount > 1)
        {
            facebookBindInfo.sessionCount--;
            facebookBindInfo.SendSession(facebookBindInfo.sessionType, facebookBindInfo.sessionCount);
        }
    }



    /// <summary>
    /// Asks for the role list with an empty string argument; OnGetRoleList handles the reply.
    /// </summary>
    public void Send_RequireRoleList()
    {
        Launch.session.Send(make_C0201_RoleList.Make(string.Empty));


    }

    /// <summary>
    /// A name with that prefix keeps at most its first 20 characters and always loses at least its
    /// last one. A 10-character name keeps 9, and a 30-character name keeps 20.
    /// </summary>
    public void Send_CreateNickName(string _name, int _selectCard)
    {
        if (_name.StartsWith("!G$_"))
        {
            int length = Mathf.Min(20, _name.Length - 1);
            _name = _name.Remove(length);
        }
        creatName = _name;
        Launch.session.Send(make_C0202_CreateRole.Make(_name, _selectCard));
    }

    public void Send_BuyActivity(int _action)
    {
        Launch.session.Send(make_C0220_BuyActivity.Make(_action));
    }

    public void Send_BuyTokens(int _action)
    {
        Launch.session.Send(make_C0221_BuyTokens.Make(_action));
    }

    public void Send_BuyGold(int _action)
    {
        Launch.session.Send(make_C0222_BuyGold.Make(_action));
    }

    public void Send_C022a_BuySkillPoint(int _action)
    {
        Launch.session.Send(make_C022a_BuySkillPoint.Make(_action));
    }

    /// <summary>
    /// Sends the push registration only when the SDK returns a non-null value for key "5";
    /// otherwise nothing is sent.
    /// </summary>
    public void Send_C0c7f_RegGCMID()
    {
        string id = Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("5");
        if (id != null)
        {
            Launch.session.Send(make_C0c7f_regPlayerPushInfo.Make(null, id));
        }
    }
}
