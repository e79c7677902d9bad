using UnityEngine;


public class DefineUtily
{
    public DefineUtily()
    {

    }

    public static bool IsMobile()
    {
        bool _flag = false;
        _flag = true;
        return _flag;
    }

    public static bool IsEditor()
    {
        bool _flag = false;
#if UNITY_EDITOR
        _flag = true;
#endif
        return _flag;
    }

    public static bool IsIPHONE()
    {
        bool _flag = false;
#if UNITY_IPHONE
        _flag = true;
#endif
        return _flag;
    }

    public static bool IsANDROID()
    {
        bool _flag = false;
        _flag = true;
        return _flag;
    }

	public static string GetPlatformName() {
		string _platformName = "pc";

		_platformName = "android";

		return _platformName;
	}
}
