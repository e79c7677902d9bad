/*
 * Runs the tower-defense battle HUD: wave counter and banner, next-wave countdown button, gate
 * health bar, and three tower buttons with dead markers. OnInitUIControlLogic binds the controls
 * and click handlers. InitCombatWindow is then called with the three teams; it records which are
 * empty, resets the display, and subscribes to the battle messages that OnPreClose unsubscribes.
 * Clicks only forward requests or pause the game, the handlers redraw from message payloads, and
 * an EndFight message closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class TDCombatWindow : BaseWindowWrapper<TDCombatWindow> 
{
    private UILabel lblWave;
    private UILabel lblWaveTime;
    private UIButton btnQuickWave;
    private UIButton btnShowAll;
    private UIButton btnPause;
    private UIButton btnTowerOne;
    private UIButton btnTowerTwo;
    private UIButton btnTowerThree;
    private UIProgressBar pgsGateHP;
    private UILabelEx lblGateHP;
    private UISprite sptHeadIcon;
    private GameObject actionWave;
    private UILabelEx lblCurWave;

    private UISprite[] sptTowerDead = new UISprite[3];
    /// <summary>
    /// True for a team with no cards; index 0 to 2 matches the tower buttons and sptTowerDead.
    /// </summary>
    private bool[] sptTeamState = new bool[3];

    public void InitCombatWindow(List<CardInfo> _teamOne, List<CardInfo> _teamTwo, List<CardInfo> _teamThree)
    {
        sptTeamState[0] = _teamOne.Count == 0;
        sptTeamState[1] = _teamTwo.Count == 0;
        sptTeamState[2] = _teamThree.Count == 0;
        // Must follow the assignments above, because the reset shows each empty team's dead marker
        // from the start.
        ResetWindowState();
        // Each call registers the handlers again, and OnPreClose is where these five handlers are
        // removed.
        Send.RegisterMsg(SendType.ChangeBattleWave, OnChangeBattleWave);
        Send.RegisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
        Send.RegisterMsg(SendType.UpdateGateHp, OnUpdateGateHp);
        Send.RegisterMsg(SendType.TeamAllDead, OnTeamAllDead);
        Send.RegisterMsg(SendType.EndFight, OnEndFight);
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblWave = uiPrefab.GetChildControl<UILabel>("Lbl_Wave");
        lblWaveTime = uiPrefab.GetChildControl<UILabel>("Btn_NextWaveCD/Lbl_Content");
        btnQuickWave = uiPrefab.GetChildControl<UIButton>("Btn_NextWaveCD");
        btnShowAll = uiPrefab.GetChildControl<UIButton>("Btn_All");
        btnPause = uiPrefab.GetChildControl<UIButton>("Btn_Pause");
        btnTowerOne = uiPrefab.GetChildControl<UIButton>("Container_Point/Point1");
        btnTowerTwo = uiPrefab.GetChildControl<UIButton>("Container_Point/Point2");
        btnTowerThree = uiPrefab.GetChildControl<UIButton>("Container_Point/Point3");
        pgsGateHP = uiPrefab.GetChildControl<UIProgressBar>("Prefab_GuardLifeBar");
        sptHeadIcon = uiPrefab.GetChildControl<UISprite>("Prefab_GuardLifeBar/Spt_HeadPicture");
        sptTowerDead[0] = uiPrefab.GetChildControl<UISprite>("Container_Point/Point1/Spt_Dead");
        sptTowerDead[1] = uiPrefab.GetChildControl<UISprite>("Container_Point/Point2/Spt_Dead");
        sptTowerDead[2] = uiPrefab.GetChildControl<UISprite>("Container_Point/Point3/Spt_Dead");
        actionWave = uiPrefab.GetChildControl<Transform>("Action").gameObject;
        lblCurWave = uiPrefab.GetChildControl<UILabelEx>("Action/CurWave/Lbl_CurWave");
        lblGateHP = uiPrefab.GetChildControl<UILabelEx>("Prefab_GuardLifeBar/Lbl_Level1");
        EventDelegate.Add(btnQuickWave.onClick, OnQuickWave);
        EventDelegate.Add(btnShowAll.onClick, OnShowAll);
        EventDelegate.Add(btnPause.onClick, OnClickPause);
        EventDelegate.Add(btnTowerOne.onClick, OnTowerOneClick);
        EventDelegate.Add(btnTowerTwo.onClick, OnTowerTwoClick);
        EventDelegate.Add(btnTowerThree.onClick, OnTowerThreeClick);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Send.UnregisterMsg(SendType.ChangeBattleWave, OnChangeBattleWave);
        Send.UnregisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
        Send.UnregisterMsg(SendType.UpdateGateHp, OnUpdateGateHp);
        Send.UnregisterMsg(SendType.TeamAllDead, OnTeamAllDead);
        Send.UnregisterMsg(SendType.EndFight, OnEndFight);
    }

    //点击快速下一波
    private void OnQuickWave()
    {
        Req.SendMsg(ReqType.ReqQuickWave);
    }
    //点击显示所有
    private void OnShowAll()
    {
        Req.SendMsg(ReqType.ReqShowAll);
    }
    //点击暂停
    private void OnClickPause()
    {
        PauseControl.PauseGame();
    }


    //点击上左
    private void OnTowerOneClick()
    {
        // Tower index 0, 1 or 2 matches Point1 to Point3 and the team index in TeamAllDead.
        Req.SendMsg(ReqType.ReqFocusTower, 0);
    }

    //点击上右
    private void OnTowerTwoClick()
    {
        Req.SendMsg(ReqType.ReqFocusTower, 1);
    }

    //点击下
    private void OnTowerThreeClick()
    {
        Req.SendMsg(ReqType.ReqFocusTower, 2);
    }

    //波数更新
    private void OnChangeBattleWave(object[] _objs)
    {
        int tempWave = (int)_objs[0];
        int tempTotalWave = (int)_objs[1];
        lblWave.text = tempWave + "/" + tempTotalWave;
        // TrailWaveNum is indexed by the wave number itself, so wave 1 reads entry 1.
        lblCurWave.text = Singleton<GeneralDefine>.Instance.TrailWaveNum[tempWave];

        // Rewinding before playing replays the wave banner on every wave change.
        actionWave.ResetTween(true);
        actionWave.BeginTween(true, true);
    }

    //CD时间更新
    private void OnChangeBattleTime(object[] _objs)
    {
        int tempSeconds = (int)_objs[0];
        lblWaveTime.text = tempSeconds.ToString();
        // A negative value hides the quick-wave button: -1 hides it, while 0 still shows it.
        btnQuickWave.gameObject.SetActive(tempSeconds >= 0);
    }

    //城门血量更新
    private void OnUpdateGateHp(object[] _objs)
    {
        // The payload must hold boxed floats, because unboxing a boxed int as float throws
        // InvalidCastException.
        float curHp = (float)_objs[0];
        float maxHp = (float)_objs[1];

        pgsGateHP.value = curHp / maxHp;
        // Rounded up, so 0.4 percent of gate health shows as 1% until it reaches 0.
        lblGateHP.text = Mathf.CeilToInt(curHp / maxHp * 100f) + "%";
    }

    //队伍所有队员都死亡
    private void OnTeamAllDead(object[] _objs)
    {
        int teamIndex = (int)_objs[0];
        // Marks the tower whose team was wiped out; empty teams were already marked by the reset.
        sptTowerDead[teamIndex].gameObject.SetActive(true);
    }

    //重置窗口状态
    private void ResetWindowState()
    {
        pgsGateHP.value = 1f;
        lblGateHP.text = "100%";
        lblWave.text = string.Empty;
        lblWaveTime.text = string.Empty;
        btnTowerOne.isEnabled = true;
        btnTowerTwo.isEnabled = true;
        btnTowerThree.isEnabled = true;
        // Stays hidden until the first time message reports 0 or more seconds.
        btnQuickWave.gameObject.SetActive(false);
        for (int i = 0; i < sptTowerDead.Length; i++)
        {
            var item = sptTowerDead[i];
            item.gameObject.SetActive(sptTeamState[i]);
        }
        actionWave.ResetTween(true);
        // StartTourCamera is added as a one-shot callback for when the loading window closes. The
        // current dungeon must be a DefenseTDDungeon for the cast to give a target.
        EventDelegate.Add(LoadingWindow.instance.OnCloseCallBack, (Singleton<DungeonMgr>.Instance.CurDungeon as DefenseTDDungeon).StartTourCamera, true);
    }

    //当战斗结束的
    private void OnEndFight(object[] _objs)
    {
        DoClose();
    }
}
