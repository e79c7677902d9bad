/// <summary>
/// Effect kinds valued by position, from SCROLL_ECHOUV at 0 to CUSTOM at 20. Inserting a member
/// shifts every later value.
/// </summary>
public enum EchoET
{
    SCROLL_ECHOUV,
    SCROLL_SECTION_ECHOUV,
    CELLANIM_ECHOUV,
    CELLANIM_UVSET,
    CELLANIM_BLEND,
    RANDOM_ECHOUV,
	ANIMATE_TILING,
	SHIELD_ON,
	SHIELD_OFF,
    SHIELD_DOWN,
    SHIELD_HIT,
    FUSION,
	ECHORGBA,
	ECHOALPHA,
	ECHOSCALE,
    DISSOLVE,
    RANDOM_MIX,
    BLINK_ECHOUV,
    BLINK_UVSET,
    SHAKE_OBJECT,
    CUSTOM
}
