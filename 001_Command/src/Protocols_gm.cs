/*
 * Server status and load levels, server multiplier parameter names, and notice styles and timing,
 * each with None = 0 and the other members counting up from there.
 */
using apprise;
using ProtoBuf;
using core.ProtoEnum;




public enum ServerStatus
{
    None = 0,
    ShutDown,
    Normal,
    New,
};

public enum ServerLoadState
{
    None = 0,
    Green,
    Yellow,
    Red
};

public enum  ServerParamName
{
    None = 0,
    MultiplyTeamExp = 1,  // 练级倍数
    MultiplyCardExp = 2,  // 卡牌经验倍数
    MultiplyPrize = 3,    // 通关奖励倍数
};


public enum SysNoticeStyle
{
    None = 0,
    Lable,
    Img,
    Title,
};

public enum SysNoticeType
{
    None = 0,
    Before_Game = 1,
    After_Game = 2,
    
};
