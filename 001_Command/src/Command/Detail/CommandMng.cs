/*
 * A per-actor queue of commands in which only the head runs. Tick starts the head lazily, binding
 * the actor first, and ticks it each frame until it reports done, then ends and removes it. Push
 * appends, and PushFront puts a new command ahead of the running one. Clear cancels started
 * commands and empties the queue, and RemoveCurrent cancels and drops the head. CommandBase
 * defines the Start, Tick, End and Cancel lifecycle.
 */
using System.Collections.Generic;

using Command;
using Command.Detail;
using UnityEngine;

public class CommandMng
{
    private BaseFightObj obj;
    private List<CommandBase> cmdList = new List<CommandBase>();

    public CommandMng(BaseFightObj _actor)
    {
        this.obj = _actor;
    }
    public CommandBase current
    {
        get { return cmdList.Count > 0 ? cmdList[0] : null; }
    }
    public bool hasCommand
    {
        get { return cmdList.Count > 0; }
    }

    public void Tick()
    {
        CommandBase c = current;
        if (c != null)
        {
            if (!c.started)
            {
                // The actor must be set before Start because commands read it there; started is
                // set afterwards so the command is not started again.
                c.actor = obj;
                c.Start();
                c.started = true;
            }
            if (c.Tick())
            {
                c.End();
                if (cmdList.Count > 0)
                {
                    // End may have pushed to the front or cleared the queue, so the finished
                    // command is removed by reference when it is no longer the head.
                    bool isCurrentCmd = object.ReferenceEquals(current, c);
                    if (isCurrentCmd)
                    {
                        cmdList.RemoveAt(0);
                    }
                    else
                    {
                        cmdList.Remove(c);
                    }
                }
            }
        }
    }

    public void Clear()
    {
        if (cmdList.Count > 0)
        {
            // The head and any command preempted by PushFront may have started, so each started one
            // needs Cancel; unstarted ones are dropped without callbacks.
            Send.SendMsg(SendType.CancelCmd, this.obj.sid);
            foreach (CommandBase cmd in cmdList.ToArray())
            {
                if (cmd.started)
                {
                    cmd.Cancel();
                }
            }
            cmdList.Clear();
        }
    }

    public void Push(CommandBase _cmd)
    {
        cmdList.Add(_cmd);
    }

    public void PushFront(CommandBase _cmd)
    {
        cmdList.Insert(0, _cmd);
    }

    /// <summary>
    /// Unlike Clear, this cancels the head even if it never started, so Cancel may run with a null
    /// actor.
    /// </summary>
    public CommandBase RemoveCurrent()
    {
        if (cmdList.Count > 0)
        {
            CommandBase cmd = cmdList[0];
            cmd.Cancel();
            cmdList.RemoveAt(0);
            return cmd;
        }
        return null;
    }
}

namespace Command.Detail
{
    public class CommandBase
    {
        public BaseFightObj actor;
        public bool started;
        public virtual void Start() { }
        /// <summary>
        /// The default Tick returns true, so a command that overrides only Start, such as Victory,
        /// finishes on its first tick.
        /// </summary>
        public virtual bool Tick() { return true; }
        public virtual void End() { }
        public virtual void Cancel() { }
        public virtual string GetDebugInfo() { return "cmd-unnamed"; }
    }
}
