/*
 * Maps a scene name to its background music name, keeping rows in the static stageInfo dictionary
 * keyed by the SceneName string.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡界面配置表
/// </summary>
public class RefStageInfo : RefBase
{
    public string SceneName;   //场景名
    public string BgMusic;   //背景音乐
    
    public RefStageInfo()
    {
    }

    public static Dictionary<string, RefStageInfo> stageInfo = new Dictionary<string, RefStageInfo>();

    public override string GetFirstKeyName()
    {
        return "SceneName";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        SceneName = GetString("SceneName");
        BgMusic = GetString("BgMusic");
    }

    /// <summary>
    /// Logs and returns null for any unknown name. A null sceneName makes TryGetValue throw
    /// ArgumentNullException before the log is reached.
    /// </summary>
    public static RefStageInfo GetRefStageInfo(string sceneName)
    {
        RefStageInfo result = null;
        stageInfo.TryGetValue(sceneName, out result);
        if (result == null)
        {
            UnityEngine.Debug.LogError("RefStageInfo not find key: " + sceneName);
        }
        return result;
    }
}
