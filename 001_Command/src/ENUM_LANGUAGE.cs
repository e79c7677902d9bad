/// <summary>
/// Four languages are valued 0 to 3, and COUNT equals 4, their number.
/// </summary>
public enum ENUM_LANGUAGE
{
    CN,
    JP,
    KR,
    EN,
    COUNT
}
