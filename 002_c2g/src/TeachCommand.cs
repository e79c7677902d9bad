/// <summary>
/// Tutorial commands, from Talk at 0 to StartAttack at 9.
/// </summary>
public enum TeachCommand
{
    Talk,
    PointToClick,
    MoveToLeader,
    CameraMove,
    BossSkill,
    KillPlayer,
    EndTeach,
    ReturnMain,
    StopAttack,
    StartAttack
}
