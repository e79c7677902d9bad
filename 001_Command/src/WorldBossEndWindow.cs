/*
 * Shows the world boss battle result screen and drives the player's next step: paid instant
 * revive, inspiring, or going back. OnInitUIControlLogic binds the prefab controls and click
 * handlers once. OnPreOpen/OnPreClose and OnOpen/OnClose each add and remove a matched pair of
 * WorldBossMgr and Launch subscriptions, so reopening does not stack handlers. OnOpen fills the
 * damage, cost and gold labels from the WorldBossMgr singleton. After that, the per-second timer
 * and the manager events keep the revive countdown and inspire data current, and close the screen
 * when the boss dies.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 世界BOSS战斗结算界面
/// </summary>
public class WorldBossEndWindow : BaseWindowWrapper<WorldBossEndWindow>
{
    //布局
    private UILabelEx   lbl_Time;
    private UILabelEx   lbl_Tip;
    private UIButtonEx  btn_Revive;
    private UIButtonEx  btn_Inspiring;
    private UIButtonEx  btn_BackBoss;
    private UILabelEx   lbl_Dps;
    private UILabelEx   lbl_DpsP;
    private UILabelEx   lbl_Gold;
    private UILabelEx   lbl_Cost;
    private UILabelEx   lbl_HiCost;
    private UISprite    spt_Crystal2;
    private GameObject  roleOne;
    private GameObject  roleTwo;
    private GameObject  roleThree;
    private GameObject  roleFour;
    private UILabelEx   lbl_HiBuff;

    private UIButton    damageButton;

    //数据
    private List<ResultRoleProxy> resultRoleProxyList = new List<ResultRoleProxy>();

    /// <summary>
    /// Builds four ResultRoleProxy wrappers, one per RoleList/UISpr_Role_0..3 slot, in slot order.
    /// The list is cleared first so a repeated init does not leave extra proxies.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        lbl_Time               = uiPrefab.GetChildControl<UILabelEx>     ("Lbl_Time");
        lbl_Tip                = uiPrefab.GetChildControl<UILabelEx>     ("Lbl_Tip");
        lbl_Dps                = uiPrefab.GetChildControl<UILabelEx>     ("Container_DPS/Lbl_Dps");
        lbl_DpsP               = uiPrefab.GetChildControl<UILabelEx>     ("Container_DPS/Lbl_DpsP");
        btn_Revive             = uiPrefab.GetChildControl<UIButtonEx>    ("Container_Button/Btn_Revive");
        EventDelegate.Set      (btn_Revive.onClick, Revive);
        btn_Inspiring          = uiPrefab.GetChildControl<UIButtonEx>    ("Container_Button/Btn_HighRevive");
        EventDelegate.Set      (btn_Inspiring.onClick, DoInspiring);
        btn_BackBoss           = uiPrefab.GetChildControl<UIButtonEx>    ("Container_Button/Btn_BackBoss");
        EventDelegate.Set      (btn_BackBoss.onClick, BackBoss);
        lbl_HiBuff             = uiPrefab.GetChildControl<UILabelEx>     ("Container_Button/Lbl_HiBuff");
        lbl_Cost               = uiPrefab.GetChildControl<UILabelEx>     ("Container_Button/Lbl_Cost");
        lbl_HiCost             = uiPrefab.GetChildControl<UILabelEx>     ("Container_Button/Lbl_HiCost");
        spt_Crystal2           = uiPrefab.GetChildControl<UISprite>      ("Container_Button/Spt_Crystal2");
        lbl_Gold               = uiPrefab.GetChildControl<UILabelEx>     ("Lbl_Gold");
        resultRoleProxyList.Clear();
        roleOne                     = uiPrefab.GetChildControl<Transform>("RoleList/UISpr_Role_0").gameObject;
        roleTwo                     = uiPrefab.GetChildControl<Transform>("RoleList/UISpr_Role_1").gameObject;
        roleThree                   = uiPrefab.GetChildControl<Transform>("RoleList/UISpr_Role_2").gameObject;
        roleFour                    = uiPrefab.GetChildControl<Transform>("RoleList/UISpr_Role_3").gameObject;

        var roleOnePorxy            = new ResultRoleProxy(roleOne);
        var roleTwoPorxy            = new ResultRoleProxy(roleTwo);
        var roleThreePorxy          = new ResultRoleProxy(roleThree);
        var roleFourPorxy            = new ResultRoleProxy(roleFour);
        resultRoleProxyList.Add(roleOnePorxy);
        resultRoleProxyList.Add(roleTwoPorxy);
        resultRoleProxyList.Add(roleThreePorxy);
        resultRoleProxyList.Add(roleFourPorxy);

        damageButton                = uiPrefab.GetChildControl<UIButton>    ("Container_Button/Btn_Damage");
        // The damage button opens ElementDamageWindow directly, without going through this
        // window's own handlers.
        EventDelegate.Set(damageButton.onClick, BaseWindowWrapper<ElementDamageWindow>.Open);

    }

    protected override void OnPreOpen()
    {
        // The inspire event and the return-key hook are paired with removals in OnPreClose;
        // without those, each reopen would add another handler.
        Singleton<WorldBossMgr>.Instance.OnWorldBossInspiring       += RefreshInspiringData;
        EventDelegate.Add(Launch.OnClickReturn, BackBoss);
    }


    protected override void OnPreClose()
    {
        Singleton<WorldBossMgr>.Instance.OnWorldBossInspiring        -= RefreshInspiringData;
        EventDelegate.Remove(Launch.OnClickReturn, BackBoss);
    }


    protected override void OnOpen()
    {
        base.OnOpen();
        // Subscribed in OnOpen and removed in OnClose, so WorldBossOver and RefreshTimer run only
        // while the screen is open.
        Singleton<WorldBossMgr>.Instance.OnUpdateWorldBossStatus    += WorldBossOver;
        Launch.TimerInSecond                                        += RefreshTimer;

        lbl_Dps.text                = Singleton<WorldBossMgr>.Instance.currentDamage.ToString();
        // Damage share is currentDamage divided by the boss's HP grown to its current bossGrade;
        // the P format prints that ratio as a percentage.
        lbl_DpsP.text               = string.Format("({0:P})",Singleton<WorldBossMgr>.Instance.currentDamage/Singleton<WorldBossMgr>.Instance.worldBossInfo.cardData.GetGrowHp(Singleton<WorldBossMgr>.Instance.worldBossInfo.bossGrade));
        // The price row is looked up by how many instant revives have already been used, so revive
        // costs depend on that count.
        RefCrystalPrice refCrystalPrice = RefCrystalPrice.GetRefCrystalPrice(Singleton<WorldBossMgr>.Instance.instantlyReviveTimes);
        lbl_Cost.text               = refCrystalPrice.WorldBossInstantlyRevivePrice.ToString();
        lbl_HiCost.text             = refCrystalPrice.WorldBossInstantlyMassRevivePrice.ToString();
        //战斗结束显示的可领取奖励结果
        for (int i = 0; i < Singleton<WorldBossMgr>.Instance.fightPrizeList.Count; i++)
        {
            //金币掉落,显示
            if (Singleton<WorldBossMgr>.Instance.fightPrizeList[i].prizeType == (int)PrizeType.Gold)
            {
                // Only gold prizes are shown; if several gold entries exist the last one wins, and
                // with none the label keeps its previous text.
                lbl_Gold.text       = Singleton<WorldBossMgr>.Instance.fightPrizeList[i].amount.ToString();
            }
        }
        // Called here so the inspire button, buff text and lbl_HiCost are correct on first show;
        // this call runs last, so it replaces the mass-revive price written into lbl_HiCost above.
        RefreshInspiringData();
    }


    protected override void OnClose()
    {
        base.OnClose();
        Singleton<WorldBossMgr>.Instance.OnUpdateWorldBossStatus    -= WorldBossOver;
        Launch.TimerInSecond                                        -= RefreshTimer;
    }

    /// <summary>
    /// Runs once per second. While ReviveRemainSec is positive it shows the countdown, revive cost
    /// and crystal icon; at zero or below it hides them and shows the tip instead.
    /// </summary>
    private void RefreshTimer()
    {
        if (Singleton<WorldBossMgr>.Instance.ReviveRemainSec > 0)
        {
            // Text is only written while the countdown is positive, so the hidden label keeps the
            // last number shown.
            lbl_Time.text           = Singleton<WorldBossMgr>.Instance.ReviveRemainSec.ToString();
        }
        lbl_Time.gameObject.SetActive(Singleton<WorldBossMgr>.Instance.ReviveRemainSec>0);
        lbl_Tip.gameObject.SetActive(Singleton<WorldBossMgr>.Instance.ReviveRemainSec <= 0);
        lbl_Cost.gameObject.SetActive(Singleton<WorldBossMgr>.Instance.ReviveRemainSec > 0);
        spt_Crystal2.gameObject.SetActive(Singleton<WorldBossMgr>.Instance.ReviveRemainSec > 0);
    }

    /// <summary>
    /// 战斗，如果复活次数则复活复活之后进行战斗
    /// </summary>
    /// <param name="_mass">是否群体复活</param>
    protected void Fight(bool _mass)
    {
        // A dead boss ends the fight flow at once by returning.
        if (Singleton<WorldBossMgr>.Instance.worldBossInfo.isBossDead)
        {
            BackBoss();
            return;
        }
        // Crystals are only required while the revive countdown is still running; after it expires
        // the fight proceeds without a crystal check.
        if (Singleton<WorldBossMgr>.Instance.ReviveRemainSec > 0 && !Singleton<WorldBossMgr>.Instance.IsEnoughCrystal(_mass))
        {
            GameMessage.ShowMessage("CrystalNoEnough");
            return;
        }

        // The second argument is true only during the countdown, marking the fight as a paid
        // instant revive; _mass selects mass revive.
        Singleton<WorldBossMgr>.Instance.Fight(false, Singleton<WorldBossMgr>.Instance.ReviveRemainSec>0, _mass);
    }

    /// <summary>
    /// 执行复活
    /// </summary>
    protected void Revive()
    {
        // Checks the single-revive price before delegating; Fight(false) then repeats the same
        // check with _mass false.
        if (Singleton<WorldBossMgr>.Instance.ReviveRemainSec > 0 && !Singleton<WorldBossMgr>.Instance.IsEnoughCrystal(false))
        {
            GameMessage.ShowMessage("CrystalNoEnough");
            return;
        }
        Fight(false);
    }


    /// <summary>
    /// 执行鼓舞
    /// </summary>
    protected void DoInspiring()
    {
        // The request goes out only when the crystal check passes; otherwise this method does
        // nothing.
        int _costCrystal    = Singleton<WorldBossMgr>.Instance.nextInspiringCost;
        if (ItemMgr.CheckItemCount(PrizeType.Crystal, _costCrystal))
        {
            Singleton<WorldBossMgr>.Instance.Send_WorldBossInspiring();
        }
    }


    /// <summary>
    /// 返回BOSS界面
    /// </summary>
    protected void BackBoss()
    {
        // Asks for a return to the city, passing the window manager's OpenRecordAndCloseAll for
        // CombatWindow as the callback to run afterwards.
        Send.SendMsg(SendType.ReturnCity,new object[]{new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>)});
    }

    /// <summary>
    /// Boss死亡时结束
    /// </summary>
    protected void WorldBossOver()
    {
        // Status updates arrive for any boss state change; the screen leaves only when the boss is
        // marked dead.
        if (Singleton<WorldBossMgr>.Instance.worldBossInfo.isBossDead)
        {
            BackBoss();
        }
    }

    public void RefreshInspiringData()
    {
        // Inspiring stays enabled until the damage bonus reaches 100% (damagePercent 1).
        btn_Inspiring.isEnabled     = Singleton<WorldBossMgr>.Instance.damagePercent < 1;
        // The bonus is truncated to a whole percent, e.g. damagePercent 0.357 gives 35.
        lbl_HiBuff.text             = string.Format(GameMessage.GetLang("DamageBuff"),(int)(Singleton<WorldBossMgr>.Instance.damagePercent * 100));
        lbl_HiCost.text             = Singleton<WorldBossMgr>.Instance.nextInspiringCost.ToString();
    }
}
