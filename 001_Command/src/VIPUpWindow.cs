/*
 * Shows the privileges gained at the player's current VIP level, listing only those that differ
 * from the level just below. The level is read when the window is about to open, and the list is
 * rebuilt on each open. The lines go into a pool of labels cloned from a hidden template and keyed
 * by display position. Buttons lead to the VIP window or the recharge window, and closing
 * broadcasts a top menu change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VIPUpWindow : BaseWindowWrapper<VIPUpWindow>
{
    private UIButton btnToGift;
    private UIButton btnBuyGift;
    private UILabel vipPrivillgeTitleLabel;
    private UIScrollView infoScroll;
    private UIPanel infoPanel;
    private UITable vipInfoTable;
    private GameObject vipInfoGO;
    private RefVIP viewVip;
    private int showVipLevel;
    /// <summary>
    /// Maps a zero-based display position to a label. The keys stay contiguous from 0 because
    /// labels are only ever added at the current count.
    /// </summary>
    private Dictionary<int, UILabel> vipInfoLabelDict = new Dictionary<int, UILabel>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnToGift = uiPrefab.GetChildControl<UIButton>("Btn_ToGitf");
        btnBuyGift = uiPrefab.GetChildControl<UIButton>("Btn_BuyGitf");
        // Opens the VIP window and then closes this one. Add is used rather than Set, so this
        // handler is appended to any already on the button.
        EventDelegate.Add(btnToGift.onClick, () => { BaseWindowWrapper<VipWindow>.Open(); DoClose(); });
        EventDelegate.Add(btnBuyGift.onClick, GoShop);

        vipPrivillgeTitleLabel = uiPrefab.GetChildControl<UILabel>("UISv_VipInfo/Lbl_Title");
        infoScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_VipInfo/Panel");
        infoPanel = uiPrefab.GetChildControl<UIPanel>("UISv_VipInfo/Panel");
        vipInfoTable = uiPrefab.GetChildControl<UITable>("UISv_VipInfo/Panel/UIGrid");
        vipInfoGO = uiPrefab.GetChildControl<Transform>("UISv_VipInfo/Panel/Lbl_Introduce1").gameObject;
        vipInfoGO.SetActive(false);

        subUIPanels.Add(infoPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The level is captured before opening, so the list shows the level as it stood at that
        // moment.
        showVipLevel = PlayerInforMgr.Instance.GetVipInfo().VIPLevel;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshVipDescInfo();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        WinMsg.SendMsg(WinMsgType.WMT_TopUi_MenuChanged, 0);
    }

    private void GoShop()
    {
        // When the shop market window is open, this window also closes after opening recharge;
        // otherwise it stays open.
        if (BaseWindowWrapper<ShopMarketWindow>.instance.hasOpen)
        {
            DefaultOpen.OpenRechargeWindow();
            DoClose();
        }
        else
        {
            DefaultOpen.OpenRechargeWindow();
        }
    }
    private void RefreshVipDescInfo()
    {
        viewVip = RefVIP.GetRefVIPInfo(showVipLevel);
        // If there is no config row for the level, the method returns before hiding anything, so
        // the labels from the last showing stay as they were.
        if (viewVip == null) return;
        vipPrivillgeTitleLabel.text = string.Format(GameMessage.GetLang("VipPrivilege"), showVipLevel);
        // At level 0 there is no lower level, so preVip is null and every comparison below passes.
        // Every numeric privilege is then listed.
        RefVIP preVip = viewVip.VIPLevel > 0 ? RefVIP.GetRefVIPInfo(viewVip.VIPLevel - 1) : null;
        // All pooled labels are hidden first. AddVipDescInfo shows again only the labels it fills,
        // so extra lines from an earlier open stay hidden.
        foreach (var v in vipInfoLabelDict)
        {
            NGUITools.SetActive(v.Value.gameObject, false);
        }
        // num is the next display slot. Each added line takes num and increments it, so lines
        // appear in the order written below. Example: when viewing level 2, if
        // DailyFrequencyBuyEnergy equals level 1's value, that line is skipped and the money line,
        // if it changed, takes slot 0.
        int num = 0;
        if (preVip == null || preVip.DailyFrequencyBuyEnergy != viewVip.DailyFrequencyBuyEnergy)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFrequencyBuyEnergy"), viewVip.DailyFrequencyBuyEnergy));
        }
        if (preVip == null || preVip.DailyFrequencyBuyMoney != viewVip.DailyFrequencyBuyMoney)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFrequencyBuyMoney"), viewVip.DailyFrequencyBuyMoney));
        }
        if (preVip == null || preVip.DailyReceiveActivityLimit != viewVip.DailyReceiveActivityLimit)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyReceiveActivityLimit"), viewVip.DailyReceiveActivityLimit));
        }
        if (preVip == null || preVip.EndlessRefreshCount != viewVip.EndlessRefreshCount)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("EndlessRefreshCount"), viewVip.EndlessRefreshCount));
        }
        // A flag privilege is listed only when it changed and is on at this level. A flag that
        // turned off adds nothing.
        if (preVip == null || preVip.ImmediateEndlessCleanSweep != viewVip.ImmediateEndlessCleanSweep)
        {
            if (viewVip.ImmediateEndlessCleanSweep)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("ImmediateEndlessCleanSweep")));
            }
        }
        if (preVip == null || preVip.DailyTrialLevelRepeatLimit != viewVip.DailyTrialLevelRepeatLimit)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyTrialLevelRepeatLimit"), viewVip.DailyTrialLevelRepeatLimit));
        }
        if (preVip == null || preVip.DailySecretStoreMaxRefresh != viewVip.DailySecretStoreMaxRefresh)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailySecretStoreMaxRefresh"), viewVip.DailySecretStoreMaxRefresh));
        }
        if (preVip == null || preVip.DailyGoldStoreMaxRefresh != viewVip.DailyGoldStoreMaxRefresh)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyGoldStoreMaxRefresh"), viewVip.DailyGoldStoreMaxRefresh));
        }
        if (preVip == null || preVip.DailyEliteLevelResetRepeatLimit != viewVip.DailyEliteLevelResetRepeatLimit)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyEliteLevelResetRepeatLimit"), viewVip.DailyEliteLevelResetRepeatLimit));
        }
        if (preVip == null || preVip.FateDrawCardNumAdd != viewVip.FateDrawCardNumAdd)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFateDrawMaxTime"), viewVip.FateDrawCardNumAdd));
        }
        // The gift line is added at every level, with a different text key at level 0.
        if (viewVip.VIPLevel > 0)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("PrivateGiftID"), viewVip.VIPLevel));
        }
        else AddVipDescInfo(num++, string.Format(GameMessage.GetLang("PrivateGiftVip1"), viewVip.VIPLevel));
        if (preVip == null || preVip.PrivilegePhysicalDan != viewVip.PrivilegePhysicalDan)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("PrivilegePhysicalDan"), viewVip.PrivilegePhysicalDan));
        }
        if (preVip == null || preVip.PrivilegeSliverChests != viewVip.PrivilegeSliverChests)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("PrivilegeSliverChests"), viewVip.PrivilegeSliverChests));
        }
        if (preVip == null || preVip.PrivilegeGoldChests != viewVip.PrivilegeGoldChests)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("PrivilegeGoldChests"), viewVip.PrivilegeGoldChests));
        }
        if (preVip == null || preVip.DailyFreeWorldChatCount != viewVip.DailyFreeWorldChatCount)
        {
            // A value of -1 selects the alternate text key, which shows no number.
            if (viewVip.DailyFreeWorldChatCount != -1)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFreeWorldChatCount"), viewVip.DailyFreeWorldChatCount));
            }
            else
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFreeWorldChatCount2")));
            }
        }
        if (preVip == null || preVip.WorldBossEnableAutoRevive != viewVip.WorldBossEnableAutoRevive)
        {
            if (viewVip.WorldBossEnableAutoRevive)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("WorldBossEnableAutoRevive")));
            }
        }
        if (preVip == null || preVip.WorldBossEnableAutoFight != viewVip.WorldBossEnableAutoFight)
        {
            if (viewVip.WorldBossEnableAutoFight)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("WorldBossEnableAutoFight")));
            }
        }
        if (preVip == null || preVip.DailyFreeLevelSweep != viewVip.DailyFreeLevelSweep)
        {
            // The same -1 rule as for the chat count applies here.
            if (viewVip.DailyFreeLevelSweep != -1)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFreeLevelSweep"), viewVip.DailyFreeLevelSweep));
            }
            else
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFreeLevelSweep2")));
            }
        }
        if (preVip == null || preVip.ElementLevelCount != viewVip.ElementLevelCount)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("ElementLevelCount"), viewVip.ElementLevelCount));
        }
        if (preVip == null || preVip.DailyFrequencyBuySkillPoint != viewVip.DailyFrequencyBuySkillPoint)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyFrequencyBuySkillPoint"), viewVip.DailyFrequencyBuySkillPoint));
        }
        if (preVip == null || preVip.DailyTJArenaChallengeCount != viewVip.DailyTJArenaChallengeCount)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("DailyTJArenaChallengeCount"), viewVip.DailyTJArenaChallengeCount));
        }
        if (preVip == null || preVip.TJArenaGoldRewardRate != viewVip.TJArenaGoldRewardRate)
        {
            // The arena gold rate line appears only when the rate changed and is at least 200. Its
            // text carries no number.
            if (viewVip.TJArenaGoldRewardRate >= 200)
            {
                AddVipDescInfo(num++, GameMessage.GetLang("TJArenaGoldRewardRate"));
            }
        }
        // The crit list is compared only with a lower level, so it never appears at level 0. A
        // difference in length, or the first differing element, adds one line, and the loop stops
        // there.
        if (preVip != null)
        {
            if (viewVip.CritUpLevelList.Count != preVip.CritUpLevelList.Count)
            {
                AddVipDescInfo(num++, GameMessage.GetLang("CritUpLevelList"));
            }
            else
            {
                for (int i = 0; i < viewVip.CritUpLevelList.Count; i++)
                {
                    if (viewVip.CritUpLevelList[i] != preVip.CritUpLevelList[i])
                    {
                        AddVipDescInfo(num++, GameMessage.GetLang("CritUpLevelList"));
                        break;
                    }
                }
            }
        }
        if (preVip == null || preVip.CanCleanSweep != viewVip.CanCleanSweep)
        {
            if (viewVip.CanCleanSweep)
            {
                AddVipDescInfo(num++, string.Format(GameMessage.GetLang("CanCleanSweep")));
            }
        }
        // The extreme wash line appears only at exactly the VIP level its config names. It does
        // not appear if that config is missing.
        RefEquipWashConditions washConditions = RefEquipWashConditions.GetEquipWashConditions(EquipWashType.WashTypeExtreme);
        if (washConditions != null)
            if (viewVip.VIPLevel == washConditions.VipLevel)
            {
                AddVipDescInfo(num++, GameMessage.GetLang("VipOpenExtremeWash"));
            }

        // Above level 0, a final line names the level below.
        if (viewVip.VIPLevel > 0)
        {
            AddVipDescInfo(num++, string.Format(GameMessage.GetLang("VIPPrivilegeContains"), viewVip.VIPLevel - 1));
        }
        // Lays out the shown labels and scrolls back to the start, so the list opens at its first
        // line.
        vipInfoTable.Reposition();
        infoScroll.ResetPosition();
    }
    private void AddVipDescInfo(int _index, string _str)
    {
        UILabel getDescInfo = null;
        // num counts up from 0 with no gaps, so a missing index always equals the pool size, and
        // the new label is stored under that same key.
        if (!vipInfoLabelDict.TryGetValue(_index, out getDescInfo))
        {
            getDescInfo = AddVipDescInfoObject();
        }
        NGUITools.SetActive(getDescInfo.gameObject, true);
        getDescInfo.text = _str;
    }
    private UILabel AddVipDescInfoObject()
    {
        GameObject ngui = NGUITools.AddChild(vipInfoTable.gameObject, vipInfoGO);
        UILabel text = ngui.GetComponent<UILabel>();
        // Object names start at 1 (the first label is named "1"), while dictionary keys start at
        // 0.
        ngui.name = string.Empty + (vipInfoLabelDict.Count + 1);
        vipInfoLabelDict.Add(vipInfoLabelDict.Count, text);

        return text;
    }
}
