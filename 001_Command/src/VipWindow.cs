/*
 * Displays the VIP screen: the player's own tier and progress toward the next, and, for a viewed
 * tier, its gift items, a buy button and the privileges that changed from the tier below.
 * showVipLevel selects the viewed tier. The arrows step it, and OnOpen, server messages and
 * toggles re-render it through RefreshVipIntroduce, which sets viewVip and then calls
 * RefreshVipInfo and RefreshVipDescInfo. Message handlers and the return-key hook are active only
 * between OnPreOpen and OnPreClose. Gift rows and description labels are pooled and hidden rather
 * than destroyed here.
 */
using System.Collections.Generic;
using UnityEngine;

public class VipWindow : BaseWindowWrapper<VipWindow>
{
    private UIButton buttonClose;
    private UIButton goShop;
    private UIButton buttonRecharge;

    private UILabelEx vipLevel;
    private UIProgressBarEx vipProgress;
    private UILabel progressBarLabel;
    private UILabelEx needCrystal;
    private UILabelEx nextVipLevel;
    private GameObject notMaxLevel;
    private UILabel vipPrivillgeTitleLabel;

    private UIScrollView infoScroll;
    private UIPanel infoPanel;
    private UITable vipInfoTable;
    private GameObject vipInfoGO;
    /// <summary>
    /// Pool of privilege description labels keyed 0, 1, 2… in creation order; it only grows, and
    /// unused labels are hidden.
    /// </summary>
    private Dictionary<int, UILabel> vipInfoLabelDict = new Dictionary<int, UILabel>();

    private UIButton buttonReceive;
    private UILabel vipGiftDescLabel;
    private UILabel receiveLabel;

    private UITable giftTable;
    private UIScrollView giftScroll;
    private UIPanel giftPanel;
    /// <summary>
    /// Pooled gift item rows reused by list position; extra rows are hidden, not removed.
    /// </summary>
    private List<ItemGroup> giftList = new List<ItemGroup>();

    /// <summary>
    /// Table record of the tier on screen, set only by RefreshVipIntroduce. The message handlers
    /// and BuyVipGiftBag read it, so they need one refresh to have run first, which OnOpen
    /// provides.
    /// </summary>
    private RefVIP viewVip;
    /// <summary>
    /// Tier the arrows step from; OnPlayerVipChange resets it to the player's current tier.
    /// </summary>
    private int showVipLevel;
    private UIButton buttonLeft;
    private UIButton buttonRight;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();

    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        buttonRecharge = uiPrefab.GetChildControl<UIButton>("Btn_Recharge");
        EventDelegate.Add(buttonClose.onClick, DoClose);
        EventDelegate.Add(buttonRecharge.onClick, GotoRecharge);
        goShop = uiPrefab.GetChildControl<UIButton>("Btn_Buy");
        EventDelegate.Add(goShop.onClick, GoShop);

        buttonReceive = uiPrefab.GetChildControl<UIButton>("Btn_Receive");
        receiveLabel = uiPrefab.GetChildControl<UILabelEx>("Btn_Receive/Lbl_Content");
        vipLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_VipLevel");
        vipProgress = uiPrefab.GetChildControl<UIProgressBarEx>("UIPrg_Vip");
        progressBarLabel = uiPrefab.GetChildControl<UILabel>("UIPrg_Vip/Lbl_Content");
        needCrystal = uiPrefab.GetChildControl<UILabelEx>("Container_Info/Lbl_RechargeMoreValue");
        nextVipLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Info/Lbl_NextLevel");
        notMaxLevel = uiPrefab.GetChildControl<Transform>("Container_Info").gameObject;

        EventDelegate.Add(buttonReceive.onClick, BuyVipGiftBag);

        infoScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_VipInfo/Panel");
        infoPanel = uiPrefab.GetChildControl<UIPanel>("UISv_VipInfo/Panel");
        vipInfoTable = uiPrefab.GetChildControl<UITable>("UISv_VipInfo/Panel/UIGrid");
        vipInfoGO = uiPrefab.GetChildControl<Transform>("UISv_VipInfo/Panel/Lbl_Introduce1").gameObject;
        // The template row stays hidden; only its clones under the info table are shown.
        vipInfoGO.SetActive(false);

        giftTable = uiPrefab.GetChildControl<UITable>("Container_Reward/UISv_Reward/Panel/UIGrid");
        giftScroll = uiPrefab.GetChildControl<UIScrollView>("Container_Reward/UISv_Reward/Panel");
        giftPanel = uiPrefab.GetChildControl<UIPanel>("Container_Reward/UISv_Reward/Panel");
        giftList.Clear();

        buttonLeft = uiPrefab.GetChildControl<UIButton>("Btn_Left");
        buttonRight = uiPrefab.GetChildControl<UIButton>("Btn_Right");
        vipGiftDescLabel = uiPrefab.GetChildControl<UILabel>("Container_Reward/Lbl_Explain");
        vipPrivillgeTitleLabel = uiPrefab.GetChildControl<UILabel>("UISv_VipInfo/Lbl_Title");

        EventDelegate.Add(buttonLeft.onClick, OnLeftButtonClick);
        EventDelegate.Add(buttonRight.onClick, OnRightButtonClick);

        subUIPanels.Add(infoPanel);
        subUIPanels.Add(giftPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Each registration has a matching UnregisterHandler with the same ids in OnPreClose, so
        // the window reacts to these messages only while it is open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 38, OnUpdateVipInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 39, OnBuyVipGift, false);
        // The return hook closes this window and is removed again in OnPreClose.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        // Opening starts at the player's own tier. OpenWithVipLv sets its tier after DoOpen, so
        // OnOpen, which runs at the frame's end, shows that tier instead.
        showVipLevel = Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshVipIntroduce(showVipLevel);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 38, OnUpdateVipInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 39, OnBuyVipGift);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// If the shop is already open, switches its tab to MagicBox and closes this window instead of
    /// opening the shop again; otherwise opens the market on that tab.
    /// </summary>
    private void GoShop()
    {
        if (ShopMarketWindow.instance.hasOpen)
        {
            ShopMarketWindow.instance.TogViewType = MarketTab.MagicBox;
            ShopMarketWindow.instance.SetSelectedTogView(MarketTab.MagicBox);
            DoClose();
            return;
        }
        DefaultOpen.OpenMarketShopWindow(MarketTab.MagicBox);
    }

    /// <summary>
    /// A tier with no table record returns before DoOpen, so the window stays closed and the viewed
    /// tier is unchanged.
    /// </summary>
    public void OpenWithVipLv(int _vipLv)
    {
        if (RefVIP.GetRefVIPInfo(_vipLv) == null) return;
        DoOpen();
        showVipLevel = _vipLv;
    }

    /// <summary>
    /// Always shows the player's own tier, whatever tier is being viewed. Example: current tier
    /// Amount 100, next 300, vipExp 250 gives needCrystal 50, a progress value of
    /// (250-100)/(300-100) = 0.75, and the label "250/300".
    /// </summary>
    private void RefreshVipInfo()
    {
        RefVIP vip = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
        vipLevel.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(vip.VIPLevel);
        if (!vip.IsMaxLv)
        {
            RefVIP nextLvInfo = RefVIP.GetRefVIPInfo(vip.VIPLevel + 1);
            needCrystal.text = string.Format("{0}", nextLvInfo.Amount - Singleton<PlayerInforMgr>.Instance.vipExp);
            nextVipLevel.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(nextLvInfo.VIPLevel);
            notMaxLevel.SetActive(true);
            NGUITools.SetActive(vipProgress.content.gameObject, true);
            RefVIP curVip = RefVIP.GetRefVIPInfo(vip.VIPLevel);
            RefVIP nextVip = RefVIP.GetRefVIPInfo(vip.VIPLevel + 1);
            // Exp at or below the current tier's Amount shows an empty bar instead of a zero or
            // negative fraction. The float cast stops the division from truncating when the
            // operands are integers.
            if (Singleton<PlayerInforMgr>.Instance.vipExp > curVip.Amount)
            {
                vipProgress.value = (float)(Singleton<PlayerInforMgr>.Instance.vipExp - curVip.Amount) / (nextVip.Amount - curVip.Amount);
            }
            else
            {
                vipProgress.value = 0.0f;
            }
            progressBarLabel.text = string.Format("{0}/{1}", Singleton<PlayerInforMgr>.Instance.vipExp, nextVip.Amount);
        }
        else
        {
            // At the top tier, the bar fill and the next-level container are hidden.
            vipProgress.content.gameObject.SetActive(false);
            notMaxLevel.SetActive(false);
        }
    }

    /// <summary>
    /// Central redraw for a tier. It sets viewVip, fills the gift rows, sets the buy button and
    /// titles, then refreshes the player's progress and the privilege list.
    /// </summary>
    private void RefreshVipIntroduce(int _vipLevel)
    {
        viewVip = RefVIP.GetRefVIPInfo(_vipLevel);

        buttonRight.gameObject.SetActive(!viewVip.IsMaxLv);
        // The left arrow follows showVipLevel, not _vipLevel, so a caller that passes another tier
        // leaves the arrow set by showVipLevel.
        buttonLeft.gameObject.SetActive(showVipLevel > 0);
        var list = RefReward.GetRewardList(viewVip.PrivateGiftID);
        // Reuses pooled rows by index and creates one only when the list is longer than the pool.
        // Example: with 3 pooled rows and 5 gifts, 2 rows are created; a later 2-gift list hides
        // rows 2 to 4 in the next loop.
        for (int i = 0; i < list.Count; i++)
        {
            ItemGroup group = null;
            if (i >= giftList.Count)
            {
                group = new ItemGroup();
                group.InitGroup(NGUITools.AddChild(giftTable.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem));
                giftList.Add(group);
            }
            group = giftList[i];
            group.parent.SetActive(true);
            group.SetGroupValue(list[i]);
            group.UseItemTips(UIWidget.Pivot.Left);
        }

        for (int i = list.Count; i < giftList.Count; i++)
        {
            giftList[i].parent.SetActive(false);
        }

        // The table is laid out first, then the scroll view is reset to its start for the new
        // layout.
        giftTable.Reposition();
        giftScroll.ResetPosition();
        // The gift can be bought only at or below the player's tier, and only if vipGiftState
        // marks it unbought for that tier. Higher tiers get a disabled button whose text names the
        // tier.
        if (Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel >= _vipLevel)
        {
            if (Singleton<PlayerInforMgr>.Instance.vipGiftState[_vipLevel])
            {
                buttonReceive.isEnabled = false;
                receiveLabel.text = GameMessage.GetLang("VipPrivilegePurchased");
            }
            else
            {
                buttonReceive.isEnabled = true;
                receiveLabel.text = GameMessage.GetLang("VipPrivilegeBuy");
            }

        }
        else
        {
            buttonReceive.isEnabled = false;
            receiveLabel.text = string.Format(GameMessage.GetLang("VipPrivilegeNotBuy"), _vipLevel);
        }
        vipGiftDescLabel.text = string.Format(GameMessage.GetLang("VipPrivilegeGift"), _vipLevel);
        vipPrivillgeTitleLabel.text = string.Format(GameMessage.GetLang("VipPrivilege"), _vipLevel);
        // Running these last means every tier change also refreshes the player's progress. The
        // privilege list is built from the viewVip set above.
        RefreshVipInfo();
        RefreshVipDescInfo();
    }

    /// <summary>
    /// Lists privileges that differ from the tier below. At tier 0, preVip is null, so every
    /// comparison passes. All pooled labels are hidden first, and index++ then fills labels 0, 1,
    /// 2… in order. Example: if tier 3 differs from tier 2 only in Amount and
    /// DailyFrequencyBuyEnergy and no other conditional line applies, rows 0 and 1 hold those two,
    /// row 2 the gift line, and row 3 the line naming tier 2.
    /// </summary>
    private void RefreshVipDescInfo()
    {
        if (viewVip == null) return;
        RefVIP preVip = viewVip.VIPLevel > 0 ? RefVIP.GetRefVIPInfo(viewVip.VIPLevel - 1) : null;
        foreach (var kv in vipInfoLabelDict)
        {
            NGUITools.SetActive(kv.Value.gameObject, false);
        }
        int index = 0;
        if (preVip == null || preVip.Amount != viewVip.Amount)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("VipRechargeAmount"), viewVip.Amount));
        }
        if (preVip == null || preVip.DailyFrequencyBuyEnergy != viewVip.DailyFrequencyBuyEnergy)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFrequencyBuyEnergy"), viewVip.DailyFrequencyBuyEnergy));
        }
        if (preVip == null || preVip.DailyFrequencyBuyMoney != viewVip.DailyFrequencyBuyMoney)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFrequencyBuyMoney"), viewVip.DailyFrequencyBuyMoney));
        }
        if (preVip == null || preVip.DailyReceiveActivityLimit != viewVip.DailyReceiveActivityLimit)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyReceiveActivityLimit"), viewVip.DailyReceiveActivityLimit));
        }
        if (preVip == null || preVip.EndlessRefreshCount != viewVip.EndlessRefreshCount)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("EndlessRefreshCount"), viewVip.EndlessRefreshCount));
        }
        // A flag privilege adds a line only when it turns on at this tier; turning it off adds
        // nothing.
        if (preVip == null || preVip.ImmediateEndlessCleanSweep != viewVip.ImmediateEndlessCleanSweep)
        {
            if (viewVip.ImmediateEndlessCleanSweep)
            {
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("ImmediateEndlessCleanSweep")));
            }
        }
        if (preVip == null || preVip.DailyTrialLevelRepeatLimit != viewVip.DailyTrialLevelRepeatLimit)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyTrialLevelRepeatLimit"), viewVip.DailyTrialLevelRepeatLimit));
        }
        if (preVip == null || preVip.DailySecretStoreMaxRefresh != viewVip.DailySecretStoreMaxRefresh)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailySecretStoreMaxRefresh"), viewVip.DailySecretStoreMaxRefresh));
        }
        if (preVip == null || preVip.DailyGoldStoreMaxRefresh != viewVip.DailyGoldStoreMaxRefresh)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyGoldStoreMaxRefresh"), viewVip.DailyGoldStoreMaxRefresh));
        }
        if (preVip == null || preVip.DailyEliteLevelResetRepeatLimit != viewVip.DailyEliteLevelResetRepeatLimit)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyEliteLevelResetRepeatLimit"), viewVip.DailyEliteLevelResetRepeatLimit));
        }
        // The gift line is always added, using a different text key at tier 0.
        if(viewVip.VIPLevel > 0)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivateGiftID"), viewVip.VIPLevel));
        }
        else
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivateGiftVip1"), viewVip.VIPLevel));
        }
        // The auto-battle line needs the VersionMgr flag and appears only at tier 0 or at exactly
        // the configured level.
        if(Singleton<VersionMgr>.Instance.vipopenautobattle) { 
            if (preVip == null || viewVip.VIPLevel == Singleton<GeneralDefine>.Instance.VipOpenAutoBattleLevel)
            {
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivilegeCanUseAotoFire")));
            }
        }
        if (preVip == null || preVip.PrivilegePhysicalDan != viewVip.PrivilegePhysicalDan)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivilegePhysicalDan"), viewVip.PrivilegePhysicalDan));
        }
        if (preVip == null || preVip.PrivilegeSliverChests != viewVip.PrivilegeSliverChests)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivilegeSliverChests"), viewVip.PrivilegeSliverChests));
        }
        if (preVip == null || preVip.PrivilegeGoldChests != viewVip.PrivilegeGoldChests)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("PrivilegeGoldChests"), viewVip.PrivilegeGoldChests));
        }
        // A value of -1 switches to the second text key, which takes no count.
        if (preVip == null || preVip.DailyFreeWorldChatCount != viewVip.DailyFreeWorldChatCount)
        {
            if (viewVip.DailyFreeWorldChatCount != -1)
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFreeWorldChatCount"), viewVip.DailyFreeWorldChatCount));
            else
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFreeWorldChatCount2")));
        }
        if (preVip == null || preVip.WorldBossEnableAutoRevive != viewVip.WorldBossEnableAutoRevive)
        {
            if (viewVip.WorldBossEnableAutoRevive)
            {
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("WorldBossEnableAutoRevive")));
            }
        }
        if (preVip == null || preVip.WorldBossEnableAutoFight != viewVip.WorldBossEnableAutoFight)
        {
            if (viewVip.WorldBossEnableAutoFight)
            {
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("WorldBossEnableAutoFight")));
            }
        }
        if (preVip == null || preVip.DailyFreeLevelSweep != viewVip.DailyFreeLevelSweep)
        {
            if (viewVip.DailyFreeLevelSweep != -1)
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFreeLevelSweep"), viewVip.DailyFreeLevelSweep));
            else
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFreeLevelSweep2")));
        }
        if (preVip == null || preVip.ElementLevelCount != viewVip.ElementLevelCount)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("ElementLevelCount"), viewVip.ElementLevelCount));
        }
        if (preVip == null || preVip.DailyFrequencyBuySkillPoint != viewVip.DailyFrequencyBuySkillPoint)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyFrequencyBuySkillPoint"), viewVip.DailyFrequencyBuySkillPoint));
        }
        if (preVip == null || preVip.DailyTJArenaChallengeCount != viewVip.DailyTJArenaChallengeCount)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("DailyTJArenaChallengeCount"), viewVip.DailyTJArenaChallengeCount));
        }
        // This line appears only when the rate changed and is at least 200, and the text carries
        // no value.
        if (preVip == null || preVip.TJArenaGoldRewardRate != viewVip.TJArenaGoldRewardRate)
        {
            if (viewVip.TJArenaGoldRewardRate >= 200)
                AddVipDescInfo(index++, GameMessage.GetLang("TJArenaGoldRewardRate"));
        }
        // The crit lists are compared by length and then element by element, adding at most one
        // line. Tier 0 skips this because there is no tier below.
        if (preVip != null)
        {


            if (viewVip.CritUpLevelList.Count != preVip.CritUpLevelList.Count)
            {
                AddVipDescInfo(index++, GameMessage.GetLang("CritUpLevelList"));
            }
            else
            {
                for (int i = 0; i < viewVip.CritUpLevelList.Count; ++i)
                {
                    if (viewVip.CritUpLevelList[i] != preVip.CritUpLevelList[i])
                    {
                        AddVipDescInfo(index++, GameMessage.GetLang("CritUpLevelList"));
                        break;
                    }
                }
            }
        }
        if (preVip == null || preVip.CanCleanSweep != viewVip.CanCleanSweep)
        {
            if (viewVip.CanCleanSweep)
            {
                AddVipDescInfo(index++, string.Format(GameMessage.GetLang("CanCleanSweep")));
            }
        }
        // The extreme wash line appears only at the exact tier named in the extreme wash
        // conditions, if those exist.
        RefEquipWashConditions extremeConditions = RefEquipWashConditions.GetEquipWashConditions(EquipWashType.WashTypeExtreme);
        if (extremeConditions != null && viewVip.VIPLevel == extremeConditions.VipLevel)
        {
            AddVipDescInfo(index++, GameMessage.GetLang("VipOpenExtremeWash"));
        }

        // The closing line names the tier below, e.g. viewing tier 4 formats it with 3.
        if (viewVip.VIPLevel > 0)
        {
            AddVipDescInfo(index++, string.Format(GameMessage.GetLang("VIPPrivilegeContains"), viewVip.VIPLevel - 1));
        }

        vipInfoTable.Reposition();
        infoScroll.ResetPosition();
    }

    /// <summary>
    /// If the crystal purchase window is already open, this window simply closes; otherwise the
    /// recharge window opens.
    /// </summary>
    private void GotoRecharge()
    {
        if (ShopBuyCrystalWindow.instance.hasOpen)
        {
            DoClose();
            return;
        }
        DefaultOpen.OpenRechargeWindow();
    }

    /// <summary>
    /// Moves the view to the player's new tier.
    /// </summary>
    private void OnPlayerVipChange(RenreVio.NetworkPacket msg)
    {
        showVipLevel = Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel;
        RefreshVipIntroduce(showVipLevel);
    }

    /// <summary>
    /// Re-renders viewVip's tier, which can differ from showVipLevel after a toggle changed the
    /// view.
    /// </summary>
    private void OnUpdateVipInfo(RenreVio.NetworkPacket msg)
    {
        RefreshVipIntroduce(viewVip.VIPLevel);
    }

    /// <summary>
    /// Acts only on a successful purchase of the tier on screen. The redraw shows the purchased
    /// state, then the reward window opens with that tier's gift id. If another tier is on screen,
    /// nothing is redrawn.
    /// </summary>
    private void OnBuyVipGift(RenreVio.NetworkPacket msg)
    {
        var data = msg.GetPacketData<c2g.S_BuyVipPrivateGift.data>();
        if (data.success && viewVip.VIPLevel == data.vipLevel)
        {
            RefreshVipIntroduce(data.vipLevel);
            GetRewardWindow.Open();
            GetRewardWindow.instance.SetData(viewVip.PrivateGiftID);
        }
    }

    /// <summary>
    /// Sends the purchase for the viewed tier only when CheckItemCount passes for the crystal
    /// price; the result arrives through the message handled by OnBuyVipGift.
    /// </summary>
    private void BuyVipGiftBag()
    {
        if(ItemMgr.CheckItemCount(PrizeType.Crystal, viewVip.PrivateGiftPrice))
        {
            Launch.session.Send(make_C0227_BuyVipPrivateGift.Make(viewVip.VIPLevel));
        }
    }

    /// <summary>
    /// Steps down only if the lower tier exists in the table; otherwise the click does nothing.
    /// </summary>
    private void OnLeftButtonClick()
    {
        if (RefVIP.GetRefVIPInfo(showVipLevel - 1) != null)
        {
            --showVipLevel;
            RefreshVipIntroduce(showVipLevel);
        }
    }

    /// <summary>
    /// Steps up only if the higher tier exists in the table; otherwise the click does nothing.
    /// </summary>
    private void OnRightButtonClick()
    {
        if (RefVIP.GetRefVIPInfo(showVipLevel + 1) != null)
        {
            ++showVipLevel;
            RefreshVipIntroduce(showVipLevel);
        }
    }

    /// <summary>
    /// Reuses the label at this index or creates one. The new label's key is the pool size, so it
    /// matches _index only when callers use consecutive indices from 0, as RefreshVipDescInfo does.
    /// </summary>
    private void AddVipDescInfo(int _index, string _str)
    {
        UILabel label = null;
        if (!vipInfoLabelDict.TryGetValue(_index, out label))
        {
            label = AddVipDescInfoObject();
        }
        NGUITools.SetActive(label.gameObject, true);
        label.text = _str;
    }

    private UILabel AddVipDescInfoObject()
    {
        var go = NGUITools.AddChild(vipInfoTable.gameObject, vipInfoGO);
        var label = go.GetComponent<UILabel>();
        // The object is named key+1, so the label keyed 0 is named "1".
        go.name = string.Empty + (vipInfoLabelDict.Count + 1);
        vipInfoLabelDict.Add(vipInfoLabelDict.Count, label);
        return label;
    }

    /// <summary>
    /// Toggle row bound to one tier: sid holds that tier's level, or 0 for a null record, and
    /// switching the toggle on redraws the window at that tier.
    /// </summary>
    public class UIVipToggle : UIGroup
    {
        public UIToggle vipToggle;

        public UILabelEx vipLevel;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            vipToggle = _parent.GetComponent<UIToggle>();
            vipLevel = _parent.GetChildControl<UILabelEx>("Lbl_Content");
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            // Clearing onChange stops a reused group from still calling ChangeVipView.
            vipToggle.onChange.Clear();
        }

        public void SetGroupValue(RefVIP _vip)
        {
            sid = _vip != null ? _vip.VIPLevel : 0;
            if (_vip == null) return;
            // EventDelegate.Set replaces the list rather than adding to it, so repeated calls do
            // not stack handlers.
            EventDelegate.Set(vipToggle.onChange, ChangeVipView);
            vipLevel.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(_vip.VIPLevel);
        }

        /// <summary>
        /// onChange fires on both on and off, so only the toggle turning on triggers a redraw. The
        /// redraw goes through the window instance and leaves showVipLevel unchanged.
        /// </summary>
        public void ChangeVipView()
        {
            if (vipToggle.value)
                instance.RefreshVipIntroduce(sid);
        }
    }
}
