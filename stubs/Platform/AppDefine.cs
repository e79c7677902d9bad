// Stand-in for the build-time platform settings of the SDK build: no platform SDK is linked here.
public static class AppDefine
{
    public static ThirdPlatformAccessType platformAccessType = ThirdPlatformAccessType.None;
}
