/// <summary>
/// Normal is 0 and is the default role: a hero or monster of its own, which the dungeons also call
/// Player. A summon that is only a dummy object gets DummyObj.
/// </summary>
public enum RoleType
{
	Normal,
	Other,
	Summon,
	Mirror,
	DummyObj,
	Player = Normal
}
