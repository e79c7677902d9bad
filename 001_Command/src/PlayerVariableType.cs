/// <summary>
/// Player variable keys: NONE at 0 and TD_Attack_Times at 1.
/// </summary>
public enum PlayerVariableType
{
	NONE,
    TD_Attack_Times
}
