/// <summary>
/// Access channel codes, grouped by region in blocks of a thousand. Each block opens with a _REGION
/// marker at a multiple of 1000, numbers its channels upward from the next value, and closes with
/// an end marker at the block's 999; ko_KR, for example, runs from 2000 to 2999. REGION_DURATION,
/// 999, is the gap from a block's start marker to its end marker. A code's block follows from
/// integer division: 2002 / 1000 is 2, the ko_KR block. The zh_CN block holds 51 channels, 1001 to
/// 1051, and each other block holds two to four. The en_EN end marker is named en_EN_REGION_END.
/// None is 0.
/// </summary>
public enum ThirdPlatformAccessType
{
    None = 0,
    REGION_DURATION = 999,

    zh_CN_REGION = 1000,
    PPHelperForIOS = 1001,
    ND91HelperForIOS = 1002,
    KuaiYongForIOS = 1003,
    TongBuTuiForIOS = 1004,
    XYHelperForIOS = 1005,
    XYHelperNewForIOS = 1006,
    AiSiHelperForIOS = 1007,
    IToolsForIOS = 1008,
    HaiMaForIOS = 1009,
    ChangXiangHelperForIOS = 1010,
    DownJoyForIOS = 1011,
    CXYueYuForIOS = 1012,
    CXYueYuNBForIOS = 1013,
    CXYueYuBDForIOS = 1014,
    CXYueYuDDForIOS = 1015,
    You49ForIOS = 1016,
    IAppleForIOS = 1017,
    UCForAndroid = 1018,
    XiaoMiForAndroid = 1019,
    SY360ZFForAndroid = 1020,
    SY360HFForAndroid = 1021,
    TencentForAndroid = 1022,
    DownJoyForAndroid = 1023,
    BaiDuForAndroid = 1024,
    OPPOForAndroid = 1025,
    WanDouJiaForAndroid = 1026,
    AnZhiForAndroid = 1027,
    YiWanForAndroid = 1028,
    HuaWeiForAndroid = 1029,
    VIVOForAndroid = 1030,
    LenovoForAndroid = 1031,
    CoolPadForAndroid = 1032,
    JinLiForAndroid = 1033,
    MeiZuSY37ForAndroid = 1034,
    PPSForAndroid = 1035,
    PPTVForAndroid = 1036,
    You49ForAndroid = 1037,
    MuZhiWanForAndroid = 1038,
    M4399ForAndroid = 1039,
    YouKuForAndroid = 1040,
    SouGouForAndroid = 1041,
    OuWanForAndroid = 1042,
    GFanForAndroid = 1043,
    LinYouForAndroid = 1044,
    AiYouXiForAndroid = 1045,
    BaoFengForAndroid = 1046,
    HTCForAndroid = 1047,
    MMYForAndroid = 1048,
    CXForAndroid = 1049,
    SanXingForAndroid = 1050,
    KugoForAndroid = 1051,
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
    TWGoogleOBForAndroid = 4004,
    zh_TW_END = 4999,

    en_EN_REGION = 5000,
    WesternForIOS = 5001,
    SuperSDKForAndroid = 5002,
    en_EN_REGION_END = 5999,

    vn_VI_REGION = 6000,
    VNGoogleForAndroid = 6001,
    VNAppStoreForIOS = 6002,
    vn_VI_END = 6999,

    ru_RU_REGION = 7000,
    RUMJForAndroid = 7001,
    RUGoogleForAndroid = 7002,
    RUYanDexForAndroid = 7003,
    RUAppStoreForIOS = 7004,
    ru_RU_END = 7999,

    th_TH_REGION = 8000,
    THLemonForIOS = 8001,
    THGoogleForAndroid = 8002,
    th_TH_END = 8999
}
