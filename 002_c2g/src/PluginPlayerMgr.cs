/*
 * Singleton holding the player's info and a map from level reference id to progress.
 * GetLevelProgress returns the matching entry, or null when that level has no record.
 */
using UnityEngine;
using System.Collections.Generic;
public class PluginPlayerMgr : PluginSingleton<PluginPlayerMgr>
{
    public PlayerInfo playerInfo = new PlayerInfo();

    public Dictionary<int, LevelProgressInfo> levelProgress = new Dictionary<int, LevelProgressInfo>();

    public PluginPlayerMgr()
    {
    }
    public LevelProgressInfo GetLevelProgress(int _refId)
    {
        LevelProgressInfo result = null;
        levelProgress.TryGetValue(_refId, out result);
        return result;
    }
}
