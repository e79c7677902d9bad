/// <summary>
/// Login styles: NONE is 0 and the default, and ReloginSDK is 1.
/// </summary>
public enum LoginStyle
{
    NONE,
	ReloginSDK
}
