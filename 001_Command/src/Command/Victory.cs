/*
 * A one-shot command that turns the actor to a given rotation and starts its victory animation by
 * message; the default Tick ends it on its first tick.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class Victory : CommandBase
    {
        Quaternion rotation;
        public Victory(Quaternion _rotation)
        {
            this.rotation = _rotation;
        }

        public override void Start()
        {
            Send.SendMsg(SendType.CmdSetRotation, actor.sid, rotation);
            Send.SendMsg(SendType.CmdVictory, actor.sid);
        }
    }
}
