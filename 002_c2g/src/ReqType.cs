/// <summary>
/// Values start at 1 and rise by one. The Req entries come first, followed by the Notify ones,
/// NorifyMultiCast among them.
/// </summary>
public enum ReqType
{
    ReqMove = 1,
    ReqDoubleClick,
    ReqMouseCastSkill,
    ReqButtonCastSkill,
    ReqGetBloodHeal,
    ReqGetEnergyRecovery,
    ReqGuideStop,
    ReqQuickWave,
    ReqFocusTower,
    ReqShowAll,
    ReqTowerTeamMove,
    ReqTowerCameraMove,
    ReqSwitchLeader,
    NotifyStop,
    NotifyCastSkillSuccess,
    NorifyMultiCast,
    NotifyCastSkillEnd,
    NotifyChangeFocus
}
