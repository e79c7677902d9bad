/*
 * Holds one level's progress from the server. Each SetData call keeps the higher evaluate and,
 * once a useTime above 0 is stored, the smaller of the stored and new useTime. The attempt and
 * reset counters are overwritten every time.
 */
using UnityEngine;

public class LevelProgressInfo
    {
        public RefLevel refData;
        public int evaluate;
        public int useTime;
        public int attempts;
        public int resetCount;
        public int sweepAttempts;

        public void SetData(core.LevelInfo.data _progress)
        {
            refData = RefLevel.GetRefLevel(_progress.refId);
            evaluate = Mathf.Max(_progress.evaluate, evaluate);
            useTime = useTime > 0 ? Mathf.Min(_progress.useTime, useTime) : _progress.useTime;
            attempts = _progress.attempts;
            resetCount = _progress.resetCount;
            sweepAttempts = _progress.sweepAttempts;
        }
    }
