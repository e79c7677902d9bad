/// <summary>
/// Platform configuration calls, numbered 0 to 3 in declaration order.
/// </summary>
public enum ThirdPlatformConfigType
{
    GetGoogleOBBPath,
    GetDownloaderOBBProgressInfo,
    onGooglePayCallBack,
    on360LoginCallBack
}
