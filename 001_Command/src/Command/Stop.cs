/*
 * A command that holds an actor for a fixed time. Start raises the AI's inNotice flag and launches
 * a coroutine that clears that flag and the stop flag after stopTime seconds. Tick finishes once
 * the stop flag is false, and Cancel clears both flags at once.
 */
using System.Collections;

using UnityEngine;

using Command.Detail;

namespace Command
{
    public class Stop : CommandBase
    {
        private float stopTime;
        private bool inStop = false;

        public Stop(float _stopTime)
        {
            this.stopTime = _stopTime;
        }

        public override void Start()
        {
            actor.ai.inNotice = true;
            inStop = true;
            // The timer runs outside the command queue; Cancel clears the flags without stopping
            // it.
            Launch.Coroutine(ResetStop(stopTime));
        }
        public override bool Tick()
        {
            return !inStop;
        }

        public override void Cancel()
        {
            if (actor != null)
            {
                actor.ai.inNotice = false;
            }
            else
            {
                Debug.LogError("stop command cancel actor is null ");
            }
            inStop = false;
        }

        private IEnumerator ResetStop(float stopTime)
        {
            yield return new WaitForSeconds(stopTime);
            actor.ai.inNotice = false;
            inStop = false;
            yield break;
        }
    }
}
