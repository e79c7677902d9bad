/*
 * Drives a boss through a scripted list of RefBossAI entries instead of the base reactive logic.
 * Before battle it only looks for the nearest attacker within warning range, and once one is found
 * IntoBattle announces the boss and resets the script to its first entry. In battle, StartCommand
 * loops through the list and creates one command per entry via CheckCommand, but only after the
 * command queue has emptied and the wait time has passed. PreAttack entries record the target
 * position in prePos, which later PrePosition attack entries use as their strike point.
 * ReplaceCommand swaps in a new script and restarts it.
 */
using System.Collections.Generic;
using UnityEngine;
using Command;
using Command.Detail;

public class BossAI : BaseAI
{
    private List<RefBossAI> bossAIList= new List<RefBossAI>();

    private int commandIndex;
    private BaseFightObj curAttackTarget;
    private RefBossAI curCommand;
    private Vector3 prePos;
    private float cumulativeTime; //即将执行这条AI时的累计时间
    private float needCumulativeTime; //执行这条AI需要花费的时间
    private float waitIndex=-1; //记录一条有延迟的命令是否己经宣布

    public BossAI(BaseFightObj _obj) : base(_obj)
    {
        bossAIList.Clear();

        RefCard refCard = RefCard.GetCardData(obj.cardId);
        // paramOne of the card holds the id of the boss script; when it is empty the list stays
        // empty and no scripted commands are issued until ReplaceCommand supplies one.
        if (refCard.paramOne == string.Empty)
        {
            Debug.LogError("此boss没有Ai：" + obj.cardId);
            return;
        }
        bossAIList =RefBossAI.GetBossAIList(int.Parse(refCard.paramOne));
    }

    /// <summary>
    /// Left empty so the base help behaviour never runs for a boss.
    /// </summary>
    public override void Process()
    {
        //静止原有怪物的AI
    }

    public override void ProcessEveryTime()
    {
        if (inBattle)
        {
            StartCommand();
        }
        else
        {
            CheckWarningRange();
        }
    }

    protected override void CheckWarningRange()
    {
        if (inBattle)
        {
            return;
        }

        // Scans attackObjList directly rather than the enemy list for the boss's fight group.
        BaseFightObj target = SkillUtility.GetNearestObj(obj,
            Singleton<ObjectControlMgr>.Instance.attackObjList, obj.warningRange);
        if (target != null)
        {
            IntoBattle(target);
        }
    }
    
    public override void IntoBattle(BaseFightObj attacker)
    {
        // inBattle is set even when the script is empty, in which case StartCommand returns
        // without acting; only BossAppear is sent here, not a battle state message.
        inBattle = true;
        if (bossAIList.Count == 0)
        {
            Debug.LogError("bossAI is null");
            return;
        }

        Send.SendMsg(SendType.BossAppear, obj.sid);
        cumulativeTime = 0;
        commandIndex = 0;
    }

    private void StartCommand()
    {
        // Time accumulates every call, and nothing happens until needCumulativeTime is reached.
        cumulativeTime += Time.deltaTime;
        if (cumulativeTime < needCumulativeTime)
        {
            return;
        }

        needCumulativeTime = 0;
        if (!obj.commandMng.hasCommand)
        {
            // A delay is applied once per entry. Right after an entry's command finishes,
            // waitIndex still equals commandIndex, so the boss waits nextCommandDelay milliseconds
            // (1500 becomes 1.5 s) and clears waitIndex so that the next pass creates the next
            // command.
            if (curCommand != null && curCommand.nextCommandDelay != 0 && waitIndex == commandIndex)
            {
                cumulativeTime = 0;
                needCumulativeTime = curCommand.nextCommandDelay / 1000f;
                waitIndex = -1;
            }
            else
            {
                if (bossAIList.Count == 0)
                {
                    return;
                }
                // commandIndex wraps, so with 3 entries the order is 0, 1, 2, 0 and so on.
                curCommand = bossAIList[commandIndex];
                commandIndex++;
                commandIndex = commandIndex % bossAIList.Count;

                CheckCommand();

                cumulativeTime = 0;
                needCumulativeTime = 1; //每创建一条命令强制停留1秒
                // Marks the new command as eligible for its post-command delay.
                waitIndex = commandIndex;
            }
        }
    }

    /// <summary>
    /// 创建命令
    /// </summary>
    private void CheckCommand()
    {
        if (obj == null) return;

        switch (curCommand.commandType)
        {
            case CommmandType.Stop:
                obj.commandMng.Push(new Stop(curCommand.paramOne / 1000f)); //paraOne单位为毫秒，先转秒
                break;
            case CommmandType.Attack:
                SelectAttackTarget();
                // A zero id means the 1-based index in paramOne was out of range, and the entry is
                // dropped.
                int attackId = GetSkillId();
                if (attackId == 0) return;

                // paramTwo holds a TargetSelect name; Enum.Parse throws if it matches no member.
                TargetSelect selected = (TargetSelect) System.Enum.Parse(typeof (TargetSelect), curCommand.paramTwo);
                if (selected != TargetSelect.PrePosition)
                {
                    Singleton<ObjectControlMgr>.Instance.TryCastSkill(obj.sid, curAttackTarget.sid, attackId);
                }
                else //指定位置攻击
                {
                    AttackType atkType = GetAttackType(attackId);
                    RefSkillInfo skillInfo = obj.skillInfoMng.skillActualInfoList[attackId].refSkillInfo;
                    // Skills that settle on the caller and do not move it hit at the boss's
                    // current position; all other skills use prePos from the last PreAttack.
                    if ((skillInfo.SettlePos == SettlePos.Self || skillInfo.SettlePos == SettlePos.SelfPos) &&
                        skillInfo.MoveActor == 0)
                    {
                        obj.commandMng.Push(new AttackInPos(attackId, obj.position, atkType)); //位置
                    }
                    else
                    {
                        obj.commandMng.Push(new AttackInPos(attackId, prePos, atkType)); //位置
                    }
                }

                break;
            case CommmandType.PreAttack:
                SelectAttackTarget();
                prePos = curAttackTarget.position; //记录当前攻击目标的位置，用于确定特效的位置

                int skillId = GetSkillId();
                // If the skill is still cooling down, no warning is shown and commandIndex
                // advances once more, so the entry after this one is skipped too.
                if (!obj.skillInfoMng.CanCast(skillId))
                {
                    Debug.LogError("cd 没好 不得预警 跳过此技能");
                    commandIndex++;
                    commandIndex = commandIndex % bossAIList.Count;
                    return;
                }

                AttackType attackType = GetAttackType(skillId);
                // Duration is in milliseconds and AlertEffectScale in ten-thousandths, so 20000
                // gives a scale of 2.
                obj.commandMng.Push(new PreAttack(attackType, curCommand.Duration / 1000f, curCommand.EffectName,
                    curCommand.AlertEffectName, curCommand.AlertEffectPos, curCommand.AlertEffectScale / 10000f, prePos,
                    curCommand.SkillAudio));
                break;
            case CommmandType.KillPlayer:
                Send.SendMsg(SendType.CmdKillPlayer);
                break;
            default:
                Debug.LogError("未知的命令 创建命令失败 ：" + curCommand.commandType);
                break;
        }
    }

    private int GetSkillId()
    {
        // paramOne is a 1-based slot in skillIdList, so 1 picks the first skill; values above the
        // count log an error and return 0.
        if ((int) curCommand.paramOne > obj.skillIdList.Count)
        {
            Debug.LogError("技能索引超过上限:" + curCommand.paramOne);
            return 0;
        }
        int skillId = obj.skillIdList[(int) curCommand.paramOne - 1];
        return skillId;
    }

    private AttackType GetAttackType(int _skillId)
    {
        // Maps the skill id to the slot it occupies; an id matching none of the first four slots
        // is treated as SkillTwo.
        AttackType atkType;
        if (_skillId == obj.normalAttackId)
        {
            atkType = AttackType.Attack;
        }
        else if (_skillId == obj.specAttackId)
        {
            atkType = AttackType.SpecAttack;
        }
        else if (_skillId == obj.activeSkillId)
        {
            atkType = AttackType.Skill;
        }
        else if (_skillId == obj.extraSkillOne)
        {
            atkType = AttackType.SkillOne;
        }
        else
        {
            atkType = AttackType.SkillTwo;
        }
        return atkType;
    }

    /// <summary>
    /// 目标选择
    /// </summary>
    private void SelectAttackTarget()
    {
        switch ((TargetSelect) System.Enum.Parse(typeof (TargetSelect), curCommand.paramTwo))
        {
            case TargetSelect.Before: //优先选择上一次进的目标，找不到则最近的目标
                if (curAttackTarget == null || curAttackTarget.IsDeath())
                {
                    curAttackTarget = SkillUtility.GetNearestObj(obj,
                        Singleton<ObjectControlMgr>.Instance.attackObjList,
                        Singleton<GeneralDefine>.Instance.MaxRange);
                }
                break;
            case TargetSelect.Nearest: //最近的目标
                curAttackTarget = SkillUtility.GetNearestObj(obj,
                    Singleton<ObjectControlMgr>.Instance.attackObjList, Singleton<GeneralDefine>.Instance.MaxRange);
                break;
            case TargetSelect.Leader: //玩家的主角
                curAttackTarget = Singleton<ObjectControlMgr>.Instance.GetAttackerLeader();
                break;
            case TargetSelect.SkillSelect: //按技能中的配置选择
                //找到需要攻击的技能
                int skillId = GetSkillId();
                RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(skillId);
                // If the skill has no data, the previous target is kept.
                if (skillInfo == null)
                {
                    return;
                }

                curAttackTarget = Singleton<ObjectControlMgr>.Instance.GetSkillTarget(obj, skillInfo);
                break;
            case TargetSelect.PrePosition: //指定位置攻击
                break;
            default:
                Debug.LogError("未知的 TargetSelect ");
                break;
        }
    }

    /// <summary>
    /// Restarts the script: clears the command queue and resets the index and timer so the new list
    /// begins at its first entry.
    /// </summary>
    public void ReplaceCommand(List<RefBossAI> newBossAIList)
    {
        cumulativeTime = 0;
        commandIndex = 0;
        curCommand = null;
        obj.commandMng.Clear();

        bossAIList.Clear();
        bossAIList = newBossAIList;
    }
}
