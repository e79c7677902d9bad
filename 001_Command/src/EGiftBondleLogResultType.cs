/// <summary>
/// Log result codes: None is 0, SUCCEED is 1 and the other codes run 2 to 6.
/// </summary>
public enum EGiftBondleLogResultType
{
	None,
	SUCCEED,
	RETFAILED,
	NOGIFTID,
	CANTREPEAT,
	SQLFAILED,
	SENDTOPLATFORM
}
