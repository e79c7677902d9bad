/*
 * Shows the world boss screen from data held by the WorldBossMgr singleton. OnPreOpen subscribes
 * Refresh to the manager's change events and RefreshTime to the WindowManager's onUpdate list,
 * asks the server for fresh boss info and the damage list, then draws what is already cached.
 * OnPreClose removes every one of those handlers. Refresh redraws the boss and player figures and
 * ends by calling RefreshTime, which redraws the countdown, the fight button's enabled state and
 * the revive cooldown. A fight click tries a plain fight first and offers a crystal revive only if
 * that is refused.
 */
using UnityEngine;

/// <summary>
/// The world boss screen: the boss, its health and the time left, the player's damage, rank,
/// challenges and inspire bonus; fight (with a crystal revive while the cooldown runs), inspire,
/// auto-fight, the damage ranking and the reward table.
/// </summary>
public class WorldBossWindow : BaseWindowWrapper<WorldBossWindow>
{
    private UILabelEx lblBossName;
    private UIProgressBar prgBossHp;
    private UILabelEx lblState;
    private UILabelEx lblDamage;
    private UILabelEx lblRank;
    private UILabelEx lblChallengeTimes;
    private UILabelEx lblInspire;
    private UILabelEx lblReviveCD;
    private UIButton btnFight;
    private UIButton btnInspire;
    private UIButton btnRank;
    private UIButton btnReward;
    private UIToggle tgeAuto;

    /// <summary>
    /// GetChildControl returns null and logs an error when a path is missing, so a renamed prefab
    /// child shows up here as a null reference on first use; the revive label is looked up under
    /// the fight button.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblBossName = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossName");
        prgBossHp = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_BossHp");
        lblState = uiPrefab.GetChildControl<UILabelEx>("Lbl_State");
        lblDamage = uiPrefab.GetChildControl<UILabelEx>("Lbl_Damage");
        lblRank = uiPrefab.GetChildControl<UILabelEx>("Lbl_Rank");
        lblChallengeTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_ChallengeTimes");
        lblInspire = uiPrefab.GetChildControl<UILabelEx>("Lbl_Inspire");
        lblReviveCD = uiPrefab.GetChildControl<UILabelEx>("Btn_Fight/Lbl_ReviveCD");
        btnFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        btnInspire = uiPrefab.GetChildControl<UIButton>("Btn_Inspire");
        btnRank = uiPrefab.GetChildControl<UIButton>("Btn_Rank");
        btnReward = uiPrefab.GetChildControl<UIButton>("Btn_Reward");
        tgeAuto = uiPrefab.GetChildControl<UIToggle>("Tge_Auto");
        EventDelegate.Set(btnFight.onClick, OnFight);
        EventDelegate.Set(btnInspire.onClick, Singleton<WorldBossMgr>.Instance.Send_WorldBossInspiring);
        EventDelegate.Set(btnRank.onClick, Singleton<WorldBossMgr>.Instance.Send_WorldBossDamageList);
        // worldBossData is read when the button is clicked, so the reward window gets whatever the
        // manager holds at that moment.
        EventDelegate.Set(btnReward.onClick, () => { BaseWindowWrapper<WorldBossRewardWindow>.instance.OpenWnd(Singleton<WorldBossMgr>.Instance.worldBossInfo.worldBossData); });
        EventDelegate.Set(tgeAuto.onChange, OnAutoChanged);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.WorldBoss);
        WorldBossMgr mgr = Singleton<WorldBossMgr>.Instance;
        // Each += here has a matching -= in OnPreClose; the manager is a singleton, so a handler
        // left behind would keep calling Refresh after the window closed, and opening twice
        // without closing would add it twice.
        mgr.OnWorldBossInfoChange += Refresh;
        mgr.OnUpdateWorldBossStatus += Refresh;
        mgr.OnUpdatePlayerWorldBossStatus += Refresh;
        mgr.OnGetWorldBossDamageList += Refresh;
        mgr.OnWorldBossRefresh += Refresh;
        mgr.OnWorldBossInspiring += Refresh;
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        // Set from the stored player setting first, so OnAutoChanged finds the toggle equal to
        // that setting and sends nothing for this assignment.
        tgeAuto.value = Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight;
        // The replies come back through the events subscribed above; the Refresh call below draws
        // the cached values until then.
        mgr.Send_QueryWorldBossInfo();
        mgr.Send_WorldBossDamageList();
        Refresh();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        WorldBossMgr mgr = Singleton<WorldBossMgr>.Instance;
        mgr.OnWorldBossInfoChange -= Refresh;
        mgr.OnUpdateWorldBossStatus -= Refresh;
        mgr.OnUpdatePlayerWorldBossStatus -= Refresh;
        mgr.OnGetWorldBossDamageList -= Refresh;
        mgr.OnWorldBossRefresh -= Refresh;
        mgr.OnWorldBossInspiring -= Refresh;
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    private void Refresh()
    {
        WorldBossMgr mgr = Singleton<WorldBossMgr>.Instance;
        WorldBossInfo info = mgr.worldBossInfo;
        // Until the boss card data is known, the name and health bar keep their previous contents.
        if (info.cardData != null)
        {
            lblBossName.text = "Lv." + info.bossGrade + " " + info.cardData.GetName();
            // The bar value is the ratio of bossHp to the card's grown health at bossGrade.
            prgBossHp.value = info.bossHp / info.cardData.GetGrowHp(info.bossGrade);
        }
        lblDamage.text = mgr.totalDamage.ToString();
        lblRank.text = mgr.rank;
        lblChallengeTimes.text = mgr.challengeTimes.ToString();
        // P0 multiplies by 100 and rounds to a whole percent, so 0.25 shows as 25%.
        lblInspire.text = string.Format("{0:P0}", mgr.damagePercent);
        RefreshTime();
    }

    private void RefreshTime()
    {
        WorldBossMgr mgr = Singleton<WorldBossMgr>.Instance;
        WorldBossState state = mgr.GetWorldBossState();
        switch (state)
        {
            case WorldBossState.Close:
                // Before the event, the label shows the time from the server clock to beginTime;
                // while open, the time left to closeTime.
                lblState.text = GameMessage.GetLang("WorldBossNotStart") + " " + TimeUtil.SecondsToTime_Twe(mgr.worldBossInfo.beginTime.Subtract(mgr.worldBossInfo.ServerTime).TotalSeconds);
                break;
            case WorldBossState.Open:
                lblState.text = TimeUtil.SecondsToTime_Twe(mgr.worldBossInfo.closeTime.Subtract(mgr.worldBossInfo.ServerTime).TotalSeconds);
                break;
            default:
                lblState.text = GameMessage.GetLang("WorldBossOver");
                break;
        }
        // Fighting is possible only while the boss is Open; the revive label goes empty once no
        // cooldown remains.
        btnFight.isEnabled = state == WorldBossState.Open;
        lblReviveCD.text = mgr.ReviveRemainSec > 0 ? TimeUtil.SecondsToTime_Twe(mgr.ReviveRemainSec) : string.Empty;
    }

    /// <summary>
    /// While the revive cooldown runs, the fight is offered for crystals.
    /// </summary>
    private void OnFight()
    {
        // A true result ends here; any false result is taken as the cooldown case and leads to the
        // crystal offer.
        if (Singleton<WorldBossMgr>.Instance.Fight(false, false, false))
        {
            return;
        }
        // The price row is chosen by how many instant revives have already been used.
        int price = RefCrystalPrice.GetRefCrystalPrice(Singleton<WorldBossMgr>.Instance.instantlyReviveTimes).WorldBossInstantlyRevivePrice;
        // Cancel only closes the prompt; OK retries with the second flag set, and if that attempt
        // is also refused the recharge window opens.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WorldBossRevive", price), GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), UnityEngineExtends.DoNothing, () =>
        {
            if (!Singleton<WorldBossMgr>.Instance.Fight(false, true, false))
            {
                DefaultOpen.OpenRechargeWindow();
            }
        });
    }

    private void OnAutoChanged()
    {
        // Sends only when the toggle differs from the stored setting, so the assignment made on
        // opening sends no request.
        if (tgeAuto.value != Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight)
        {
            Singleton<WorldBossMgr>.Instance.Send_C0716_WorldBossAutoFight(tgeAuto.value);
        }
    }
}
