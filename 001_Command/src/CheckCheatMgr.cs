/*
 * Reads the server-configured forbidden process list and, only when it is non-empty, hands it to
 * the platform SDK config call.
 */
using UnityEngine;

public class CheckCheatMgr : Singleton<CheckCheatMgr>
{
    public void CheckCheat()
    {
        string list = Singleton<ServerConstMgr>.Instance.GetValue(DBConstGameType.ForbiddenProcessList);
        if (string.IsNullOrEmpty(list))
        {
            return;
        }
        Singleton<ThirdPlatformMgr>.Instance.getSDKConfig(list);
    }
}
