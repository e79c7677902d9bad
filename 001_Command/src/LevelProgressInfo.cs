/*
 * Holds one level's progress as merged from server packets, keeping the best result across
 * updates.
 */
using core;
using UnityEngine;

public class LevelProgressInfo
{
    public RefLevel refData;
    public int evaluate;
    public int useTime;
    public int attempts;
    public int resetCount;
    public int sweepAttempts;

    public LevelProgressInfo()
    {

    }

    public void SetData(core.LevelInfo.data _progress)
    {
        refData = RefLevel.GetRefLevel(_progress.refId);

        // Keeps the higher evaluate and the lower nonzero useTime, where 0 means no time yet: a
        // stored 40 with an incoming 55 keeps 40. The counters are overwritten each time.
        evaluate = Mathf.Max(_progress.evaluate, evaluate);
        useTime = useTime == 0 ? _progress.useTime : Mathf.Min(_progress.useTime, useTime);

        attempts = _progress.attempts;
        resetCount = _progress.resetCount;
        sweepAttempts = _progress.sweepAttempts;
    }
}
