/// <summary>
/// When a system notice applies: None, Before_Game or After_Game.
/// </summary>
public enum SysNoticeType
{
    None,
    Before_Game,
    After_Game
}
