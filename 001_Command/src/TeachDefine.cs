/// <summary>
/// Tutorial step commands and the triggers that start a step, both numbered from zero.
/// </summary>
public enum TeachCommand
{
    Talk = 0,
    PointToClick = 1,
    MoveToLeader = 2,
    CameraMove = 3,
    BossSkill = 4,
    KillPlayer = 5,
    EndTeach = 6,
    ReturnMain = 7,
    StopAttack = 8,
    StartAttack = 9,
}

public enum TriggerType
{
    Auto = 0,
    IntoBattle = 1,
    KillMonster = 2,
    WaitTime = 3,
}
