/*
 * Stands in for the SDK bridge on iOS. Every method body is empty or returns a constant: 0 for int
 * queries and an empty string for string queries. Shared game code can therefore call any platform
 * method without any platform effect.
 */
using System;

public class CrystalForIOS : TThirdPlatform
{
	public override int processSDKVersionUpdate()
	{
		// 0 is the fixed answer here, as it is for every int query in this class.
		return 0;
	}
	
	// 游戏登录
	#region Login
	public override void BtnEnterGame(string accountMSG)
	{

	}
	
	 public override void processSDKLogin()
	{

	}
	
	public override void processSDKReLogin(int isSwitchAccount)
	{

	}

	public override void processGameRetureLoginScreen()
	{

	}

	public override void processEnterCreationRole()
	{

	}
	
	public override void processEnterGame(string accountMSG)
	{

	}
	
	public override void processUserLevelUp(int level)
	{

	}
	
	public override int getSDKUserCenterAmount()
	{
		return 0;
	}

	public override string getSDKUserCenterCententForIndex(int index)
	{
		// Returns string.Empty rather than null, so callers can use the result without a null
		// check.
		return string.Empty;
	}

	public override void processSDKUserCenterForIndex(int index)
	{

	}
	
	public override int getIsOpenPlatformScreen(string payMSG)
	{
		return 0;
	}
	
	public override void setPlatformPayOrderID(string orderID)
	{

	}
	
	public override void processPlatformPay(string payMSG)
	{

	}
	
	public override void processExitGame()
	{

	}
	
	public override void statisticalInterface(string statisticalStr)
	{

	}
	
	public override string getSDKConfig(string configStr)
	{
		return System.String.Empty;
	}

	public override void pushLocalNotification(string content)
	{

	}
	
	/// <summary>
	/// Overridden here but not in CrystalForAndroid, which leaves that class with TThirdPlatform's
	/// version.
	/// </summary>
	public override void sendFaceBookSelectInfo(string info, int type)
	{
		
	}
	#endregion
}
