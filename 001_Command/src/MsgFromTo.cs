/// <summary>
/// Message sources: NONE is explicitly zero, then the two announcements, then WorldTalk at 3.
/// </summary>
public enum MsgFromTo
{
	NONE = 0,
	SystemAnounce,
	CommonAnounce,
	WorldTalk
}
