/// <summary>
/// Channel identifiers for third-party platforms, grouped into regional blocks of a thousand, each
/// opened by a REGION value and closed by an END value, plus the kinds of message the native side
/// reports back.
/// </summary>
public enum ThirdPlatformAccessType
{
    /// <summary>
    /// CommSDK holds this value until its Start copies AppDefine.platformAccessType in.
    /// </summary>
    None = 0,//公测版
    /// <summary>
    /// A channel's block can be found by range: 1023, for example, lies between 1000 and 1999.
    /// </summary>
    zh_CN_REGION = 1000,
    PPHelperForIOS = 1001,
    ND91HelperForIOS = 1002,
    KuaiYongForIOS = 1003,
    TongBuTuiForIOS = 1004,
    XYHelperForIOS = 1005,
    AiSiHelperForIOS = 1006,
    IToolsForIOS = 1007,
    HaiMaForIOS = 1008,
    ChangXiangHelperForIOS = 1009,
    DownJoyForIOS = 1010,
    CXYueYuForIOS = 1011,
    CXYueYuNBForIOS = 1012,
    CXYueYuBDForIOS = 1013,
    CXYueYuDDForIOS = 1014,
    You49ForIOS = 1015,
    IAppleForIOS = 1016,
    UCForAndroid = 1017,
    XiaoMiForAndroid = 1018,
    SY360ZFForAndroid = 1019,
    SY360HFForAndroid = 1020,
    TencentForAndroid = 1021,
    DownJoyForAndroid = 1022,
    BaiDuForAndroid = 1023,
    OPPOForAndroid = 1024,
    WanDouJiaForAndroid = 1025,
    AnZhiForAndroid = 1026,
    YiWanForAndroid = 1027,
    HuaWeiForAndroid = 1028,
    VIVOForAndroid = 1029,
    LenovoForAndroid = 1030,
    CoolPadForAndroid = 1031,
    JinLiForAndroid = 1032,
    MeiZuSY37ForAndroid = 1033,
    PPSForAndroid = 1034,
    PPTVForAndroid = 1035,
    You49ForAndroid = 1036,
    MuZhiWanForAndroid = 1037,
    M4399ForAndroid = 1038,
    YouKuForAndroid = 1039,
    SouGouForAndroid = 1040,
    OuWanForAndroid = 1041,
    GFanForAndroid = 1042,
    LinYouForAndroid = 1043,
    AiYouXiForAndroid = 1044,
    BaoFengForAndroid = 1045,
    HTCForAndroid = 1046,
    MMYForAndroid = 1047,
    CXForAndroid = 1048,
    SanXingForAndroid = 1049,
    KugoForAndroid = 1050,
    zh_CN_END = 1999,

    ko_KR_REGION = 2000,
    KRTStoreForAndroid = 2001,
    KRGoogleForAndroid = 2002,
    KRNaverForAndroid = 2003,
    ko_KR_END = 2999,

    jp_JP_REGION = 3000,
    JPAppStoreForIOS = 3001,
    JPForAndroid = 3002,
    jp_JP_END = 3999,

    zh_TW_REGION = 4000,
    TWLemonForIOS = 4001,
    TWLemonAPKForAndroid = 4002,
    TWGoogleForAndroid = 4003,
    zh_TW_END = 4999,

    en_EN_REGION = 5000,
    WesternForIOS = 5001,
    SuperSDKForAndroid = 5002,
    WesternForIOS_END = 5999
};


/// <summary>
/// CommSDK.ReceivePlatformMessage compares these with the packet's protocolId; 2 forwards args as a
/// string to onGooglePayCallBack, and 3, on Android only, forwards resultCode and the sid bytes to
/// On360LoginCallback.
/// </summary>
public enum ThirdPlatformConfigType
{
    GetGoogleOBBPath = 0,
    GetDownloaderOBBProgressInfo = 1,
    onGooglePayCallBack = 2,
    on360LoginCallBack = 3,
};
