/// <summary>
/// Recharge activity kinds with explicit values, from NORMAL at 0 through ANY_AMOUNT at 6.
/// </summary>
public enum ERechargeActivities
{
    NORMAL = 0,
    REBATE = 1,
    COST_FREE = 2,
    DOUBLE = 3,
    DISCOUNT = 4,
	KR_POPUPGIFT=5,
    ANY_AMOUNT=6,
}
