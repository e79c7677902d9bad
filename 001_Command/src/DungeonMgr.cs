/*
 * A singleton that owns the running dungeon and the per-battle damage statistics. Init promotes
 * nextDungeon to current, subscribes to player-creation and injury messages, runs the dungeon's
 * Start coroutine and waits until the dungeon reports creation complete. The creation handler adds
 * a damage record for each main character with a stand index of 4 or less. The injury handler adds
 * damage to the attacker's record, crediting summons to their owner. Clear unsubscribes and ends
 * the dungeon, and Process forwards the per-frame update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DungeonMgr : Singleton<DungeonMgr>
{
    private BaseDungeon curDungeon;
    /// <summary>
    /// Must be set before Init, which moves it into curDungeon and sets it to null.
    /// </summary>
    public BaseDungeon nextDungeon;

    public BaseDungeon CurDungeon
    {
        get { return curDungeon; }
        set { curDungeon = value; }
    }
    public Dictionary<int, DamageInfo> attackerDamageList = new Dictionary<int, DamageInfo>();
    public Dictionary<int, DamageInfo> defenderDamageList = new Dictionary<int, DamageInfo>();

    public IEnumerator Init()
    {
        // The statistics are reset per dungeon, and the handlers are registered before Start so
        // creation messages sent while the dungeon starts are recorded.
        attackerDamageList.Clear();
        defenderDamageList.Clear();
        Send.RegisterMsg(SendType.CreatPlayer, OnCreatPlayer);
        Send.RegisterMsg(SendType.CmdInjury, OnInjury);
        curDungeon = nextDungeon;
        nextDungeon = null;
        // creatComplete is reset before Start, and the loop below polls once per frame until the
        // dungeon sets it.
        curDungeon.creatComplete = false;
        yield return CoDelegator.Coroutine(curDungeon.Start());
        while (!curDungeon.creatComplete)
            yield return null;
    }

    #region 战斗数据统计
    private void OnCreatPlayer(object[] _objs)
    {
        // Message layout: sid at index 0, card id at 1 and group at 4.
        int _sid = (int)_objs[0];
        int _cardId = (int)_objs[1];
        FightGroupType _groupType = (FightGroupType)_objs[4];

        PlayerFightObj obj = (PlayerFightObj)Singleton<ObjectControlMgr>.Instance.GetObject(_sid);
        if (obj == null)
            return;
        // Only main characters with a stand index of 4 or less get a record.
        if (obj.standIndex > 4)
            return;
        if (obj.roleType != CharacterRoleType.Main)
            return;
        if (_groupType == FightGroupType.Attacker)
        {
            // A duplicate sid is logged and ignored, keeping the first record.
            if(attackerDamageList.ContainsKey(_sid))
            {
                Debug.LogError("重复的sid");
                return;
            }
            DamageInfo info = new DamageInfo();
            info.cardInfo = obj.cardInfo;
            info.attackerSid = _sid;
            info.cardId = _cardId;
            attackerDamageList.Add(_sid, info);
        }
        else
        {
            if (defenderDamageList.ContainsKey(_sid))
            {
                Debug.LogError("重复的sid");
                return;
            }
            DamageInfo info = new DamageInfo();
            info.cardInfo = obj.cardInfo;
            // attackerSid holds the record owner's sid on both sides.
            info.attackerSid = _sid;
            info.cardId = _cardId;
            defenderDamageList.Add(_sid, info);
        }
    }

    private void OnInjury(object[] _objs)
    {
        // The attack result is at index 1 of the injury message.
        AttackResultInfo resultInfo = (AttackResultInfo)_objs[1];
        
        BaseFightObj obj = Singleton<ObjectControlMgr>.Instance.GetObject(resultInfo.attackerSid);
        if(obj == null)
        {
            return;
        }
        // Any non-main attacker is cast to a summon and its damage is credited to its owner by
        // rewriting attackerSid on the shared result object; a missing owner drops the damage.
        if (obj.roleType != CharacterRoleType.Main)
        {
            if (((SummonFightObj)obj).owenerObj == null)
            {
                Debug.LogError("主人已跪");
                return;
            }
            resultInfo.attackerSid = ((SummonFightObj)obj).owenerObj.sid;
        }
        // The side comes from the original attacker, not the owner; damage for a sid without a
        // record is ignored.
        if (obj.fightGroupType == FightGroupType.Attacker)
        {
            if(attackerDamageList.ContainsKey(resultInfo.attackerSid))
                attackerDamageList[resultInfo.attackerSid].AddValue(resultInfo.resultValue);
        }
        else
        {
            if(defenderDamageList.ContainsKey(resultInfo.attackerSid))
                defenderDamageList[resultInfo.attackerSid].AddValue(resultInfo.resultValue);
        }
    }
    #endregion

    public void Clear()
    {
        Send.UnregisterMsg(SendType.CreatPlayer, OnCreatPlayer);
        Send.UnregisterMsg(SendType.CmdInjury, OnInjury);
        if (curDungeon == null)
            return;
        // The handlers are removed even when no dungeon is running; OnEnd runs before the
        // reference is dropped.
        curDungeon.OnEnd();
        curDungeon = null;
    }

    public void Process()
    {
        if (curDungeon != null)
        {
            curDungeon.Process();
        }
    }

    /// <summary>
    /// Only sends a creation message; nothing is created here, and an unknown level is logged and
    /// ignored.
    /// </summary>
    public void StartDungeon(int levelId)
    {
        RefLevel refLevel = RefLevel.GetRefLevel(levelId);
        if (refLevel == null)
        {
            Debug.LogError("无效的副本信息表：" + levelId);
            return;
        }
        Send.SendMsg(SendType.CreatDungeon, refLevel);
    }

}
