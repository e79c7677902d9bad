/*
 * Battle debug panel. Awake fills a table of battle command names and their help text, then writes
 * that table into the record text. While the static isOpen flag is set, OnGUI draws a Close
 * button, a scrolling view of the record, a command text field and a Send button. A Send click,
 * the Return key and the public QuickEnter all hand the field's text to SendCheatMessage. The
 * private helpers below act on battle objects fetched from the ObjectControlMgr singleton, and
 * they take the leader to be the first PlayerFightObj it returns.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗测试命令工具
/// </summary>
public class DebugBattleCheat : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several components exist it points at the one that ran Awake last.
    /// </summary>
    public static DebugBattleCheat instance;

    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    /// <summary>
    /// Time.time of the last Return-triggered send, used to keep such sends at least 0.3 seconds
    /// apart.
    /// </summary>
    private float lastEnter = 0;

    /// <summary>
    /// Holds the typed command between frames, because GUI.TextField only returns the edited text
    /// and does not keep it.
    /// </summary>
    private string cheatString = string.Empty;

    //运行记录
    private string recordString = string.Empty;

    //测试记录滚动条
    private Vector2 scrollValue = Vector2.zero;

    //测试记录显示高度
    private int boxHeight = 300;

    //命令列表及说明
    private Dictionary<string, string> commandList = new Dictionary<string, string>();

    private void Awake()
    {
        instance = this;
        // Dictionary.Add throws ArgumentException when the key already exists, so every command
        // name added here must be unique.
        commandList.Add("AddBuffToLeader", "给队长加buff 参数buffId");
        commandList.Add("AddBuff", "添加buff到指定人 参数sid buffid");
        commandList.Add("DamageToLeader", "给队长造成伤害 参数sid value");
        commandList.Add("killattacktarget", "击杀当前攻击目标");
        commandList.Add("HealToLeader", "给队长治疗 参数sid value");
        commandList.Add("AllHpMax", "所有人血量变为 1000000");
        commandList.Add("SelfHpMax", "玩家角色血量变为 1000000");
        commandList.Add("ReplyRage", "回复所有怒气");
        commandList.Add("StopEnemy", "敌人停止行动 不攻击");
        commandList.Add("Win", "胜利");
        commandList.Add("Shake", "摇晃屏幕");
        commandList.Add("EnterTrail", "进入试炼模式");
        commandList.Add("EnterEndless", "进入无尽模式");
        commandList.Add("EnterTeach", "进入教学模式");
        commandList.Add("EnterDungeon", "进入副本");
        commandList.Add("EnterWorldBoss", "进入世界boss");
        commandList.Add("EnterGuildDungeon", "进入公会副本");
        commandList.Add("EnterHeroTD", "进入TD");
        commandList.Add("EnterHeroAtkTD", "进入攻击TD");
        commandList.Add("EnterGuildStage", "进入公会3D场景");
        commandList.Add("RecvChatInfo", "虚拟接收聊天内容");
        commandList.Add("whosyourdaddy", "无敌");
        commandList.Add("showallvalue", "显示所有数值");
        commandList.Add("showselfallvalue", "显示己方所有数值");

        // The record starts with the help list, so the scroll view shows the available commands
        // before anything else is appended.
        recordString += "命令列表(不区分大小写)：\n";
        foreach (KeyValuePair<string, string> command in commandList)
        {
            // Writes one line per command, with the name and its help text separated by a space.
            recordString += command.Key + " " + command.Value + "\n";
        }
    }

    private void OnGUI()
    {
        if (isOpen == false)
            return;
        Show_Open();
    }

    /// <summary>
    /// 显示开启工具菜单
    /// </summary>
    private void Show_Open()
    {
        // curPos puts the right-hand column 150 px from the screen's right edge. hval scales row
        // height with screen height: 40 * 640 / 640 = 40 px on a 640 px tall screen and 80 px at
        // 1280.
        int curPos = Screen.width - 150;
        int hIter = 10;
        int wIter = 100;
        int hval = 40 * UnityEngine.Screen.height / 640;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Close"))
        {
            isOpen = false;
        }

        // Moves the cursor below the Close button so the record box starts under it.
        hIter += hval;

        // GUILayout places controls automatically, so empty Space calls offset the box.
        // Space(curPos - 200) puts its left edge at Screen.width - 350, and with width wIter + 200
        // = 300 it ends at Screen.width - 50, matching the Close button's right edge.
        GUILayout.BeginHorizontal();

        { GUILayout.Space(curPos - 200); }

        // Vertical Space(hIter) pushes the layout box down to the same y the absolute GUI calls
        // have reached.
        GUILayout.BeginVertical();
        { GUILayout.Space(hIter); }
        // The third argument forces the vertical scrollbar to show all the time, and the box
        // height is fixed at boxHeight.
        scrollValue = GUILayout.BeginScrollView(scrollValue, false, true, GUILayout.Width(wIter + 200), GUILayout.Height(boxHeight));
        GUILayout.TextArea(recordString);
        GUILayout.EndScrollView();

        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
        // The layout group's height is not fed back into hIter, so it is advanced by boxHeight by
        // hand to place the command row under the box.
        hIter += boxHeight;

        GUI.Label(new Rect(curPos - 150, hIter, wIter, hval), "命令:");
        cheatString = GUI.TextField(new Rect(curPos - 100, hIter, wIter + 100, hval), cheatString);
        hIter += hval;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Send"))
        {
            SendCheatMessage(cheatString);
        }

        // OnGUI runs several times per frame and key repeat keeps Return arriving, so the 0.3
        // second gate stops one press from sending the same command many times.
        if (Time.time - lastEnter > 0.3f && Event.current.keyCode == KeyCode.Return)
        {
            lastEnter = Time.time;
            SendCheatMessage(cheatString);
        }
    }

    /// <summary>
    /// Public entry point that sends whatever is currently in the command field, without a GUI
    /// click.
    /// </summary>
    public void QuickEnter()
    {
        SendCheatMessage(cheatString);
    }

    public void SendCheatMessage(string _cheat)
    {
    }

    //输出战斗对象的所有数值
    private void ShowObjValue(BaseFightObj fightObj)
    {
        // Null or dead objects are skipped, so nothing is logged for them.
        if (fightObj == null || fightObj.IsDeath())
            return;

        // The card record is looked up by the object's cardId to print its name as a header for
        // the dump.
        RefCard card = RefCard.GetCardData(fightObj.cardId);
        // Every value goes through Debug.LogError, so the whole dump appears at error level.
        Debug.LogError("level:" + fightObj.level);
        Debug.LogError(card.GetName() + ":");
        Debug.LogError("CurTotalAtk:" + fightObj.CurAtk);
        Debug.LogError("CurMaxHp" + fightObj.MaxHP);
        Debug.LogError("CurTotalDef" + fightObj.CurDef);
        Debug.LogError("critLevel:" + fightObj.critLevel);
        Debug.LogError("critRate:" + fightObj.critRate);
        Debug.LogError("critResistLevel:" + fightObj.critResistLevel);
        Debug.LogError("critResistRate:" + fightObj.critResistRate);
        Debug.LogError("doDgeLevel:" + fightObj.doDgeLevel);
        Debug.LogError("doDge:" + fightObj.doDge);
        Debug.LogError("percisionLevel:" + fightObj.percisionLevel);
        Debug.LogError("percision:" + fightObj.percision);
        Debug.LogError("parryLevel:" + fightObj.parryLevel);
        Debug.LogError("parry:" + fightObj.parry);
        Debug.LogError("breakParryLevel:" + fightObj.breakParryLevel);
        Debug.LogError("breakParry:" + fightObj.breakParry);
        Debug.LogError("---------------------------------");
        Debug.LogError("baseAtk:" + fightObj.baseAtk);
        Debug.LogError("atkPer:" + fightObj.atkPer);
        Debug.LogError("baseDef:" + fightObj.baseDef);
        Debug.LogError("defPer:" + fightObj.defPer);
        Debug.LogError("baseMaxHP:" + fightObj.baseMaxHP);
        Debug.LogError("maxHpPer:" + fightObj.maxHpPer);
        Debug.LogError("maxHP:" + fightObj.MaxHP);
        Debug.LogError("curHP:" + fightObj.CurHP);
        Debug.LogError("critDamage:" + fightObj.critDamage);
        Debug.LogError("critDamageDefense:" + fightObj.critDamageDefense);
        Debug.LogError("speed:" + fightObj.speed);
        Debug.LogError("speedPer:" + fightObj.speedPer);
        Debug.LogError("atkSpeed:" + fightObj.atkSpeed);
        Debug.LogError("atkSpeedDown:" + fightObj.atkSpeedDown);
        Debug.LogError("finalDamage:" + fightObj.finalDamage);
        Debug.LogError("finalDamagePer:" + fightObj.finalDamagePer);
        Debug.LogError("finalDefense:" + fightObj.finalDefense);
        Debug.LogError("finalDefensePer:" + fightObj.finalDefensePer);
        Debug.LogError("damagePer:" + fightObj.damagePer);
        Debug.LogError("defensePer:" + fightObj.DefensePer);
        Debug.LogError("maxHpDamagePer:" + fightObj.maxHpDamagePer);
        Debug.LogError("curHpDamagePer:" + fightObj.curHpDamagePer);
        Debug.LogError("healNum:" + fightObj.healNum);
        Debug.LogError("healPer:" + fightObj.healPer);
        Debug.LogError("healedNum:" + fightObj.healedNum);
        Debug.LogError("healedPer:" + fightObj.healedPer);
        Debug.LogError("sunder:" + fightObj.sunder);
        Debug.LogError("sunderPer:" + fightObj.sunderPer);
        Debug.LogError("hpLeechNum:" + fightObj.hpLeechNum);
        Debug.LogError("hpLeechPer:" + fightObj.hpLeechPer);
    }

    private void AddBuffToLeader(int buffId)
    {
        // The leader is element 0 of the PlayerFightObj list, so this needs at least one player
        // object to exist.
        PlayerFightObj leader = Singleton<ObjectControlMgr>.Instance.GetObjects<PlayerFightObj>()[0];
        // The buff is added with the leader's sid as both of the first two arguments.
        leader.buffMgr.AddBuff(leader.sid, leader.sid, buffId, 1, 1, false);
    }

    private void AddBuff(int targetSid, int buffId)
    {
        // Looks the object up by sid; an unknown sid logs an error and returns before any buff is
        // added.
        BaseFightObj target = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
        if (target == null)
        {
            Debug.LogError("不存在的对象：" + targetSid);
            return;
        }
        target.buffMgr.AddBuff(target.sid, target.sid, buffId, 1, 1, false);
    }

    private void DamageToLeader(int value)
    {
        PlayerFightObj leader = Singleton<ObjectControlMgr>.Instance.GetObjects<PlayerFightObj>()[0];
        // Builds a Normal attack result carrying the raw value, with the leader recorded as its
        // own attacker, and feeds it to Injured.
        AttackResultInfo info = new AttackResultInfo();
        info.attackerSid = leader.sid;
        info.result = AttackResult.Normal;
        info.resultValue = value;
        info.beAttackSid = leader.cardId;
        leader.Injured(info, true, true);
    }

    private void HealToLeader(int value)
    {
        // Uses the same first-player lookup as the other leader helpers and passes the value
        // straight to Heal.
        PlayerFightObj leader = Singleton<ObjectControlMgr>.Instance.GetObjects<PlayerFightObj>()[0];
        leader.Heal(value, false);
    }
}
