/*
 * Maps a scene name to its background music, keyed by the SceneName string. GetRefStageInfo logs
 * and returns null for an unknown name, and a null name makes the dictionary lookup throw.
 */
using System.Collections.Generic;

public class RefStageInfo : RefBase {

	public string SceneName;

	public string BgMusic;

	public RefStageInfo(){}
	
	public override string GetFirstKeyName()
	{
		return "SceneName";
	}
	
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		SceneName = GetString ("SceneName");
		BgMusic = GetString ("BgMusic");
	}

	public static RefStageInfo GetRefStageInfo(string sceneName)
	{
		RefStageInfo info = null;
		Singleton<RefDataMgr>.Instance.stageInfo.TryGetValue (sceneName, out info);
		if(info == null)
		{
			UnityEngine.Debug.LogError("RefStageInfo not find key: " + sceneName);
		}
		return info;
	}
}
