/// <summary>
/// Unknown is -1 and Success is 0. Failed and the later members count up from 1.
/// </summary>
public enum EResult
{
    Unknown = -1,	//未知错误

    Success = 0,    //正确

    Failed,         //失败

    TimeOut,        //请求超时

    Error404,       //404错误

    Cancelled,      //请求被取消（由逻辑层）

    NotFound,       //文件缺失
}
