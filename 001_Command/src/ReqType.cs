/// <summary>
/// Codes start at ReqMove = 1; the Req members run 1 to 12, and the notifications 13 to 17.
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
	NotifyStop,
	NotifyCastSkillSuccess,
	NorifyMultiCast,
	NotifyCastSkillEnd,
	NotifyChangeFocus
}
