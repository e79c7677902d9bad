/*
 * Loads cached quality ScriptableObjects from Resources/Config and copies their two flags into
 * DebugWindow.
 */
using UnityEngine;
using System.Collections.Generic;

public class CQuality : ScriptableObject
{
	public bool force_nd		;
	public bool force_hd		;
	
	private static Dictionary<string, CQuality> configs = new Dictionary<string, CQuality>();
	
	public static CQuality GetConfig(string name)
	{
		CQuality c = null;
		if(!configs.TryGetValue(name, out c))
		{
			c = Resources.Load("Config/" + name) as CQuality;
			configs.Add(name, c);
		}
		return c;
	}
	
	public static void ApplyConfig(string name = "")
    {
		// With no name given, the asset is chosen by hardware tier: CDebug_H when QualitySetting
		// reports high hardware, otherwise CDebug_N.
		if(string.Empty == name)
		{
			if(Singleton<QualitySetting>.Instance.IsHighHardware())
			{
				name = "CDebug_H";
			}
			else
			{
				name = "CDebug_N";
			}
		}
		var c = GetConfig(name);
		DebugWindow.Force_ND		= c.force_nd	;    
		DebugWindow.Force_HD		= c.force_hd	;
	}
}
