/// <summary>
/// Notice display styles: None, Lable, Img or Title.
/// </summary>
public enum SysNoticeStyle
{
    None,
    Lable,
    Img,
    Title
}
