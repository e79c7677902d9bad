/// <summary>
/// Play modes where WaitAnimEvent is zero and so the default.
/// </summary>
public enum EffectPlayType
{
	WaitAnimEvent,
	Buff,
	Immediately
}
