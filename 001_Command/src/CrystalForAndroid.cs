/*
 * Bridges each platform call to the Java method of the same name on the running Unity Android
 * activity. Every method looks up com.unity3d.player.UnityPlayer and reads its static
 * currentActivity. It then invokes the method with the given argument and, where the signature
 * declares one, returns the Java result converted to int or string. The activity is fetched again
 * on every call and the using blocks release both JNI wrappers, so no Java reference is held
 * between calls.
 */
using UnityEngine;

/// <summary>
/// Android implementation of TThirdPlatform. It overrides the same members as CrystalForIOS except
/// BtnEnterGame and sendFaceBookSelectInfo, which are left to the base class.
/// </summary>
public class CrystalForAndroid : TThirdPlatform
{
	
	public override int processSDKVersionUpdate()
	 {
		// The outer using disposes the UnityPlayer class wrapper after the inner activity wrapper,
		// even when the Java call throws.
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			// The Java method named in the call below must exist on this activity with a matching
			// parameter and return type.
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// The int from Java is returned unchanged; nothing on the C# side interprets it.
				return jo.Call<int>("processSDKVersionUpdate");
			}
		}
	}
	 
	 public override void processSDKLogin()
	{
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processSDKLogin");
                            }
		}
	 }
	 
	 public override void processSDKReLogin(int isSwitchAccount)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// isSwitchAccount is passed as a Java int and is not turned into a boolean here.
				jo.Call("processSDKReLogin",isSwitchAccount);
			}
		}
	 }
	 
	 public override void processGameRetureLoginScreen()
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processGameRetureLoginScreen");
			}
		}
	 }
	 
	 public override void processEnterCreationRole()
	{
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processEnterCreationRole");
			}
		}
	 }
	 
	  public override void processEnterGame(string accountMSG)
	{
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// accountMSG is handed over as a Java string with no formatting or checking on
				// this side.
				jo.Call("processEnterGame",accountMSG);
			}
		}
	 }
	 
	 public override void processUserLevelUp (int level)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processUserLevelUp",level);
			}
		}
	 }
	 
	 public override int getSDKUserCenterAmount()
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// Not cached: every query crosses into Java again, so the count reflects the
				// activity's current answer.
				return jo.Call<int>("getSDKUserCenterAmount");
			}
		}
	 }
	 
	 public override string getSDKUserCenterCententForIndex(int index)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// The index is passed without a range check, so any bounds handling happens on the
				// Java side.
				return jo.Call<string>("getSDKUserCenterCententForIndex",index);
			}
		}
	 }

	 public override void processSDKUserCenterForIndex (int index)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processSDKUserCenterForIndex",index);
			}
		}
	}
	 
	 public override int getIsOpenPlatformScreen(string payMSG)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// payMSG is forwarded as-is and the int answer is returned unchanged for the
				// caller to interpret.
				return jo.Call<int>("getIsOpenPlatformScreen",payMSG);
			}
		}
	 }
	 
	  public override void setPlatformPayOrderID(string orderID)
	  {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("setPlatformPayOrderID",orderID);
			}
		}
	 } 
	 
	  public override void processPlatformPay(string payMSG)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// Fire-and-forget: this call returns nothing to C#.
				jo.Call("processPlatformPay",payMSG);
			}
		}
	 }
	 
	 public override void processExitGame()
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				jo.Call("processExitGame");
			}
		}
	}
	 
	  public override void statisticalInterface(string statisticalStr)
	  {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// The statistics string is forwarded unchanged, with no parsing or batching here.
				jo.Call("statisticalInterface",statisticalStr);
			}
		}
	}
	 
	  public override string getSDKConfig(string configStr)
	 {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// Returns the activity's string for configStr directly, with nothing stored
				// between calls.
				return jo.Call<string>("getSDKConfig",configStr);
			}
		}
	 }

	  public override void pushLocalNotification(string content)
	  {
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{   
				// content is passed to the activity unchanged.
				jo.Call("pushLocalNotification",content);
			}
		}
	}
}
