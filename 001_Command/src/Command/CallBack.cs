/*
 * Wraps a delegate as a command that calls it once when the command starts and does nothing if it
 * is null.
 */
using Command.Detail;
using System;

namespace Command
{
    public class CallBack : CommandBase
    {
        Action func;
        public CallBack(Action _func)
        {
            func = _func;
        }

        public override void Start()
        {
            base.Start();
            if (func != null)
            {
                func();
            }
        }
    }
}
