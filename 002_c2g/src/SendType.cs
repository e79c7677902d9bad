/// <summary>
/// Values start at 1 in declaration order, for example CreatMob = 1 and TeamAllDead = 101. 0 names
/// no member, so default(SendType) matches nothing.
/// </summary>
public enum SendType
{
    CreatMob = 1,
    CreatPlayer,
    CreatGate,
    RefreshPlayerView,
    RefreshReserve,
    DestroyActor,
    CreatDungeon,
    CreatArena,
    CreatFriendArena,
    CreatBoss,
    CreatWorldBoss,
    CreatTrail,
    CreatEndless,
    CreatElement,
    CreatManualArena,
    CreateGuildDungeon,
    CreatTDDefenseDungeon,
    CreatTDAttackDungeon,
    CreatTourment,
    CreatGuildBattlePve,
    CreatGuildBattlePvp,
    /// <summary>
    /// ReturnCity is 22, directly after the dungeon creation members.
    /// </summary>
    ReturnCity,
    ReturnGuild,
    CreatBullet,
    PlayEffect,
    PlayBuffEffect,
    PlayArriveEffect,
    StopEffect,
    ChangeColor,
    ReplaceMat,
    ShowGoldCoin,
    BattleGetGold,
    BattleScoreChange,
    ShowBlood,
    ShowEnergy,
    ShowSword,
    /// <summary>
    /// The Cmd members run from CmdMoveTo = 37 to CmdKillPlayer = 58.
    /// </summary>
    CmdMoveTo,
    CmdStopMove,
    CmdInjury,
    CmdHeal,
    CmdShowEnergyEffect,
    CmdCastSkill,
    CmdCastPassiveSkill,
    CmdCastToIdle,
    CmdDie,
    CmdReBirth,
    CmdVictory,
    CmdKnockDown,
    CmdShowKillBoss,
    CmdShowActiveSkill,
    CmdCharge,
    CmdSetRotation,
    CmdPreSkill,
    CmdShowWinTeam,
    CmdBeControlled,
    CmdBeSilence,
    CmdAnimSpeedChange,
    CmdKillPlayer,
    /// <summary>
    /// SpeedChange follows the Cmd block at 59.
    /// </summary>
    SpeedChange,
    SpeedUp,
    SpeedAddUp,
    AtkSpeedChange,
    ScaleChange,
    EnergyChange,
    HpChange,
    MoveStateChange,
    AttackStateChange,
    BattleStateChange,
    ArenaClickBg,
    BossAppear,
    DrawSkillRange,
    EndFight,
    CancelCmd,
    BeginFight,
    BulletTimeStart,
    BulletTimeEnd,
    BossDungeonStart,
    ChangeToLeader,
    ChangeBattleTime,
    ChangeGuildWarTime,
    ChangeBattleWave,
    ChangeBattleCondition,
    ChangeWorldBossOverLimit,
    ChangeKillNum,
    ChangeDamage,
    ShowGuildBuff,
    ShowTeamSkillDesc,
    CancelLeader,
    /// <summary>
    /// CreatTeachDungeon sits here at 89 rather than with the other Creat members; moving it up
    /// would renumber every member in between.
    /// </summary>
    CreatTeachDungeon,
    CastStart,
    TeachClick,
    CameraMoveEnd,
    TeachCommandStart,
    TeachCommandEnd,
    CloseTeachWindow,
    NotifyDie,
    AutoBattle,
    ShowAutoBattle,
    /// <summary>
    /// CreatGuidePlayer is 99, also away from the other Creat members.
    /// </summary>
    CreatGuidePlayer,
    UpdateGateHp,
    TeamAllDead
}
