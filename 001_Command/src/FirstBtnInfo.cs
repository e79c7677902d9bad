/// <summary>
/// NONE is 0 and means no first-button action.
/// </summary>
public enum FirstBtnInfo
{
    NONE,
    FirstBuyWnd,    //首次购买登陆界面的展现界面
    RechargeWnd     //充值界面
}
