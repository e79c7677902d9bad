/// <summary>
/// eLBT_Cnt is last, so its value, 5, counts the button states.
/// </summary>
public enum eLoginBtnType
{
    eLBT_GetRwd,
    eLBT_TomorrowDay,
    eLBT_ConniueRwd,
    eLBT_HadGetRwd,
    eLBT_NoGetRwd,
    eLBT_Cnt
}
