using System;
using UnityEngine;

/// <summary>
/// Tells the player that a fight turned up new boss levels (BossLevelMgr.newBossCount): "go"
/// leads to the boss levels (over the city's main screen when in a fight), closing only notes them
/// as seen. Opened from a boss-level result, "go" only closes, as the boss list is next anyway.
/// </summary>
public class BossAppearWindow : BaseWindowWrapper<BossAppearWindow>
{
    private UILabelEx lblCount;
    private UILabelEx lblBossName;
    private bool fromBossLevel;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_Count");
        lblBossName = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossName");
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Go").onClick, OnGo);
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Close").onClick, OnCloseClick);
    }

    public void OpenBossAppear(bool _fromBossLevel)
    {
        fromBossLevel = _fromBossLevel;
        BossLevelMgr mgr = Singleton<BossLevelMgr>.Instance;
        lblCount.text = mgr.newBossCount.ToString();
        lblBossName.text = string.Empty;
        foreach (BossLevelInfo info in mgr.bossInfoList.Values)
        {
            if (info.ownerId == Singleton<PlayerInforMgr>.Instance.playerInfo.id && info.refData != null)
            {
                lblBossName.text = info.refData.BossLevelName();
            }
        }
        DoOpen();
        WinMsg.SendMsg(WinMsgType.EnterBossAppear, new object[] { 0 });
    }

    private void OnGo()
    {
        OnCloseClick();
        if (fromBossLevel)
        {
            return;
        }
        if (Singleton<StageMgr>.Instance.GameScene == GameStage.City)
        {
            DefaultOpen.OpenBossLevelWindow();
        }
        else
        {
            Send.SendMsg(SendType.ReturnCity, new Action(() => { DefaultOpen.OpenMainWindow(); DefaultOpen.OpenBossLevelWindow(); }));
        }
    }

    private void OnCloseClick()
    {
        Singleton<BossLevelMgr>.Instance.newBossCount = 0;
        DoClose();
    }
}
