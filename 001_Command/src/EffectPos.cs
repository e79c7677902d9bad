/// <summary>
/// Attach points Head, Body and Foot are valued 1 to 3, and None is zero.
/// </summary>
public enum EffectPos
{
    None,
	Head,
	Body,
	Foot
}
