// Replacement for the NGUI interface library, written for this project: RealTime, the clock
// that ignores Time.timeScale (paused fights and slowed-down effects still count it).
using UnityEngine;

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }

    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
