/// <summary>
/// Game setting keys valued 1 to 7, after None at zero.
/// </summary>
public enum DBConstGameType
{
	None,
	ForbiddenProcessList,
	ForbiddenRechargePlatformList,
	MaxHeroLevel,
	MaxOnlinePlayer,
	FightCheatBanOpen,
	OnlineAwardOpen,
    IosPushCerDisOpen
}
