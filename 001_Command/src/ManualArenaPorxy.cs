/*
 * Shows the manual arena header: both sides' names and team power, plus a battle countdown.
 * Show(true) refills the data and subscribes to battle-time messages, and Show(false)
 * unsubscribes. Every Show call first disables the label's alpha tween and resets the label to
 * white.
 */
using UnityEngine;

public class ManualArenaPorxy 
{

    private GameObject go;
    private UILabelEx lblAttackerScore;
    private UILabelEx lblDefenseScore;
    private UILabelEx lblTime;
    private UILabelEx lblAttackerName;
    private UILabelEx lblDefenseName;
    private TweenAlpha timeAlphaTween;

    public ManualArenaPorxy(GameObject _go)
    {
        go = _go;
        lblAttackerName = go.GetChildControl<UILabelEx>("Lbl_ChallengerName");
        lblDefenseName = go.GetChildControl<UILabelEx>("Lbl_LeiZhuName");
        lblAttackerScore = go.GetChildControl<UILabelEx>("Lbl_ChallengerPower");
        lblDefenseScore = go.GetChildControl<UILabelEx>("Lbl_LeiZhuPower");
        lblTime = go.GetChildControl<UILabelEx>("Lbl_Time");
        timeAlphaTween = go.GetChildControl<TweenAlpha>("Lbl_Time");
    }

    public void SetData()
    {
        lblAttackerName.text = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
        lblDefenseName.text = Singleton<SkyArenaMgr>.Instance.GetDefenderName();
        lblAttackerScore.text = Singleton<CardTeamMgr>.Instance.normalTeam.GetTeamPower().ToString();
        // The defender's arena team is fetched by the current defender id to read its power.
        CardTeamData tempData = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(Singleton<SkyArenaMgr>.Instance.curDefenderId, TeamType.Arena, false);
        lblDefenseScore.text = tempData.GetTeamPower().ToString();
        // The label starts at the configured arena time limit before any time message arrives.
        lblTime.text = TimeUtil.SecondsToTime_Twe(Singleton<GeneralDefine>.Instance.ArenaLimitTime);
    }

    public void Show(bool isShow)
    {
        go.gameObject.SetActive(isShow);
        timeAlphaTween.enabled = false;
        lblTime.color = Color.white;
        if (isShow)
        {
            SetData();
            Send.RegisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
            
        }
        else
        {
            Send.UnregisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
        }
    }

    private void OnChangeBattleTime(object[] _objs)
    {
        // Other battle views subscribe to the same time message, so only manual arena dungeons
        // update this label.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.ManualArena)
            return;

        int seconds = (int)_objs[0];

        // Below 10 seconds the label turns red and blinks, and nothing here reverts it until the
        // next Show call.
        if (seconds<10)
        {
            timeAlphaTween.enabled = true;
            lblTime.color = Color.red;
        }

        lblTime.text = TimeUtil.SecondsToTime_Twe(seconds);

    }
}
