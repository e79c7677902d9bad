/*
 * Drives the tutorial as a queue of RefTeach steps. Init loads a group's steps and registers
 * handlers for game events. ExecuteCommand takes the first step off the queue, broadcasts
 * TeachCommandStart, and ends the step at once if its EndType is None. EndCurCommand broadcasts
 * TeachCommandEnd, then starts the next step at once, after a delay, or leaves it to an event
 * handler, according to its TriggerType. The handlers end curCommand when its end event arrives,
 * or start the next step when its trigger event arrives. Clear resets the state and unregisters
 * the handlers; Init must run before the event-driven steps can advance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeachMgr : Singleton<TeachMgr>
{
    public string selectName = GameMessage.GetLang("Cupid");
    public RefTeach curCommand;



    private List<RefTeach> teachList = new List<RefTeach>();

    public bool isStart;

    /// <summary>
    /// The TeachDungeon constructor overwrites this default with the chosen leader card.
    /// </summary>
    public int selectCard = 5001;

    public TeachMgr()
    {
    }

    public void Init(int _teachGroup)
    {
        isStart = true;
        teachList = RefTeach.GetTeachList(_teachGroup);
        //事件等待
        Send.RegisterMsg(SendType.CastStart, OnCastStart);
        Send.RegisterMsg(SendType.BattleStateChange, OnBattleStateChange);
        Send.RegisterMsg(SendType.TeachClick, OnTeachClick);
        Send.RegisterMsg(SendType.CameraMoveEnd, OnCameraMoveEnd);
        Send.RegisterMsg(SendType.NotifyDie, OnNotifyDie);
        Req.RegisterMsg(ReqType.NotifyStop, OnNotifyStop);
    }

    public void Clear()
    {        
        curCommand = null;
        teachList.Clear();
        Send.UnregisterMsg(SendType.CastStart, OnCastStart);
        Send.UnregisterMsg(SendType.BattleStateChange, OnBattleStateChange);
        Send.UnregisterMsg(SendType.TeachClick, OnTeachClick);
        Send.UnregisterMsg(SendType.CameraMoveEnd, OnCameraMoveEnd);
        Send.UnregisterMsg(SendType.NotifyDie, OnNotifyDie);
        Req.UnregisterMsg(ReqType.NotifyStop, OnNotifyStop);
    }

    public void ExecuteCommand()
    {
        // An empty queue marks the tutorial as finished and unloads the window resources.
        if (teachList.Count == 0)
        {
            isStart = false;

            BaseWindowWrapper<TeachWindow>.instance.UnloadResource();
            return;
        }

        RefTeach command = teachList[0];
        teachList.Remove(command);

        curCommand = command;


        Send.SendMsg(SendType.TeachCommandStart, curCommand);

        // The tutorial window shows the steps it draws: a talk or a pointing hand.
        if (curCommand.TeachCommand == TeachCommand.Talk || curCommand.TeachCommand == TeachCommand.PointToClick)
        {
            BaseWindowWrapper<TeachWindow>.instance.StartTeach(command);
        }

        // Every step type outside this list closes the tutorial window.
        if (curCommand.TeachCommand != TeachCommand.EndTeach &&
            curCommand.TeachCommand != TeachCommand.PointToClick &&
            curCommand.TeachCommand != TeachCommand.StopAttack  &&
            curCommand.TeachCommand != TeachCommand.StartAttack &&
           curCommand.TeachCommand != TeachCommand.Talk)
        {
            Send.SendMsg(SendType.CloseTeachWindow);
        }

        if (curCommand.EndType == EndType.None)
        {
            EndCurCommand();
        }
    }

    public void EndCurCommand()
    {
        // When the last step ends, only the window is closed; no TeachCommandEnd is sent for it.
        if (teachList.Count == 0)
        {
            //结束了还要发一次结束事件
            Send.SendMsg(SendType.CloseTeachWindow);
            return;
        }
        //发送完成命令事件
        Send.SendMsg(SendType.TeachCommandEnd, curCommand);

        curCommand = null;

        RefTeach nextCommand = teachList[0];
        // Auto fires the next step now; WaitTime takes TriggerParam in ms, e.g. 1500 waits 1.5 s.
        // Other trigger types wait for the matching event.
        if (nextCommand.TriggerType == TriggerType.Auto)
        {
            ExecuteCommand();
            return;
        }
        else if (nextCommand.TriggerType == TriggerType.WaitTime)
        {
            float time = nextCommand.TriggerParam / 1000f;
			Launch.Coroutine(WaitTime(time));
        }

        // Reached for WaitTime and for event-triggered steps; an Auto step has already returned
        // above.
        Send.SendMsg(SendType.CloseTeachWindow);
    }

    private IEnumerator WaitTime(float time)
    {
        yield return new WaitForSeconds(time);
        ExecuteCommand();
    }



    private void OnBattleStateChange(object[] _objs)
    {
        bool inBattle = (bool)_objs[0];
        // Only entering battle counts as the IntoBattle trigger; leaving battle is ignored.
        if(!inBattle)
        {
            return;
        }
        if (teachList.Count == 0)
        {
            return;
        }
        RefTeach nextCommand = teachList[0];
        if (nextCommand.TriggerType == TriggerType.IntoBattle)
        {
            ExecuteCommand();
        }
    }


    private void OnNotifyDie(object[] _objs)
    {
        BaseFightObj obj = (BaseFightObj)_objs[0];
        if (teachList.Count == 0)
        {
            return;
        }
        RefTeach nextCommand = teachList[0];
        if (nextCommand.TriggerType != TriggerType.KillMonster)
        {
            return;
        }

        // The death of any MobFightObj satisfies a KillMonster trigger.
        if (obj is MobFightObj)
        {
            ExecuteCommand();
        }
    }

    private void OnCastStart(object[] _objs)
    {
        int objId = (int)_objs[0];
        if (curCommand == null)
        {
            return;
        }
        // Only a cast started by the tutorial boss ends the step. Every object's animation speed
        // then drops to 0, and the dungeon's parameter-3 step end sets it back to 1.
        if (curCommand.EndType == EndType.CastStart
            && ((TeachDungeon)DungeonMgr.Instance.CurDungeon).bossFightObj.sid == objId)
        {
            EndCurCommand();
            foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.allObjList.Values)
            {
                Send.SendMsg(SendType.CmdAnimSpeedChange, fightObj.sid, 0f);
            }
        }
    }

    private void OnTeachClick(object[] _objs)
    {
        int type = (int)_objs[0];

        if(null == curCommand)
        {
            return;
        }

        // The clicked id must equal the current step's ID.
        if(curCommand.ID == type)
        {
            EndCurCommand();
        }
    }

    private void OnNotifyStop(object[] _objs)
    {
        int sid = (int)_objs[0];
        if (curCommand == null)
        {
            return;
        }
        if (curCommand.TeachCommand != TeachCommand.MoveToLeader ||
            curCommand.EndType != EndType.MoveEnd)
        {
            return;
        }
        BaseFightObj teammate = ObjectControlMgr.Instance.GetObject(sid);
        // The step ends at the first stop of any player object other than the dungeon's leader.
        if (teammate is PlayerFightObj && teammate.sid != ((TeachDungeon)DungeonMgr.Instance.CurDungeon).playerFightObj.sid)
        {
            EndCurCommand();
        }
    }

    private void OnCameraMoveEnd(object[] _objs)
    {

        if (curCommand == null)
        {
            return;
        }

        if(curCommand.TeachCommand != TeachCommand.CameraMove)
        {
            return;
        }
        EndCurCommand();
    }
}
