/// <summary>
/// NONE is 0 and means the entry point is unknown.
/// </summary>
public enum EnterPoint
{
    NONE,
    FromShop,  //商店进入
    FromMainWnd,   //主页面进入
}
