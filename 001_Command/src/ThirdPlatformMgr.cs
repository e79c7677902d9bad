using UnityEngine;


/// <summary>
/// Facade over the SDK bridge. Each public call is forwarded to thridPlatform only when the access
/// type allows it. Otherwise it returns a default (0 or an empty string) or does nothing.
/// </summary>
public class ThirdPlatformMgr :Singleton<ThirdPlatformMgr>
{
    /// <summary>
    /// Width of one access-type range, used by IsCurrentRegion.
    /// </summary>
    public const int REGION_DURATION = 999;

    public delegate void UserLoginCallBack(string _strTokenKey);
    public delegate void UserLogoutCallBack();

    /// <summary>
    /// 用户登录成功后回调
    /// </summary>
    public event UserLoginCallBack userLoginCallBack;

    /// <summary>
    /// 用户登出成功后回调
    /// </summary>
    public event UserLogoutCallBack userLogoutCallBack;

    public ThirdPlatformAccessType thirdPlatformAccessType;

    /// <summary>
    /// SDK 更新完成
    /// </summary>
    public bool updateSDKFinish;

    /// <summary>
    /// 第三方平台接口，接收第三方回调，以及用于统一调用
    /// </summary>
    IThirdPlatform thridPlatform = null;

    /// <summary>
    /// sdk是否完成初始化
    /// 0：正在初始化，第三方SDK系统正在初始化中
    /// 1：可以登录，第三方SDK可以弹出登陆框进行正常登陆
    /// 2：登录中， 玩家已登录成功，正常进入游戏
    /// 3：没有网络，用户无网络连接，需联网使用。
    /// </summary>
    public int initSDKFlag;

    public string enopid;

	#region 接口方法实现

    private string _iosUserCenterContentList = string.Empty;


	public void Init()
	{
        // The type is fixed here. For the rest of the run IsThirdPlatform is therefore true and
        // IsHaveThirdPlatformInterface false.
        thirdPlatformAccessType = ThirdPlatformAccessType.SuperSDKForAndroid;
        if (thirdPlatformAccessType == ThirdPlatformAccessType.WesternForIOS)
        {
            return;
        }

        // This must come before getSDKConfig below. That call dereferences thridPlatform once the
        // guard passes.
        thridPlatform = CreatePlatformInstance();


        getSDKConfig("18");

    }

	/// <summary>
	/// 处理sdk客户端版本更新
	/// 0：无更新操作
	/// 1：仅提供更新提醒，不需要强制更新
	/// 2：请强制更新
	/// 3：请强制更新，应用宝
	/// 4：下载客户端H5游戏
	/// </summary>
	/// <returns>The SD k version update.</returns>
	public int processSDKVersionUpdate()
	{
		// Without a reachable SDK the answer is 0, meaning no update.
		int ret = 0;
        //无第三方接口或者是crystal SDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            ret = thridPlatform.processSDKVersionUpdate();
            return ret;
        }

       

        return ret;
	}

    //消息驱动SDK
    public void BtnEnterGame(string _accountMSG)
    {
        // Only IsThirdPlatform gates this call, so the two JP types skip it even though they pass
        // the wider guard used elsewhere.
        if (IsThirdPlatform())
            thridPlatform.BtnEnterGame(_accountMSG);
    }


	/// <summary>
	/// Gets the SD k init flag.
	/// </summary>
	/// <returns>The SD k init flag.</returns>
	public int getSDKInitFlag()
	{
        // Without a third-party platform the flag is forced to 0 (still initialising) on every
        // read.
        if (IsThirdPlatform() == false)
            initSDKFlag = 0;

        return initSDKFlag; 
	}

	/// <summary>
	/// process the sdk login.
	/// </summary>
	/// <returns>The SD k login.</returns>
	public void processSDKLogin()
	{
		if (IsThirdPlatform() == false)
			return;
		
	    thridPlatform.processSDKLogin();

	}

    /// <summary>
	/// relogin process the sdk login.
	/// </summary>
    /// <returns>The SD k login.</returns>
    /// 
    public void processSDKReLogin(int isSwitchAccount)
    {
		if (IsThirdPlatform() == false)
			return;

        thridPlatform.processSDKReLogin(isSwitchAccount);
    }


	/// <summary>
	/// Processes the game returre login screen.
	/// </summary>
	/// <returns>The game returre login screen.</returns>
	public void processGameRetureLoginScreen()
	{
        //无第三方接口或者是crystal SDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.processGameRetureLoginScreen();
            return;
        }
	}

    /// <summary>
    /// 注册创建角色时调用改接口
    /// </summary>
    /// <returns></returns>
    public void processEnterCreationRole()
    {
        //无第三方接口或者是crystal SDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.processEnterCreationRole();

            return;
        }
        
    }

	/// <summary>
	/// Processes the enter game.
	/// </summary>
	/// <returns>The enter game.</returns>
	public void processEnterGame(string accountMSG)
	{

        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.processEnterGame(accountMSG);
            return;
        }
		
	}

	/// <summary>
	/// Processes the user level up.
	/// 玩家等级升级接口
	/// </summary>
	/// <returns>The user level up.</returns>
	public void processUserLevelUp(int level)
	{
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
                thridPlatform.processUserLevelUp(level);
                return;
        }
        
	}

	/// <summary>
	/// 返回会员中心内容条数
	/// </summary>
	/// <returns>The SD k user center amount.</returns>
	public int getSDKUserCenterAmount()
	{
		int amount=0;
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            amount = thridPlatform.getSDKUserCenterAmount();
            return amount;
        }
        
		return amount;
	}

	/// <summary>
	/// 返回会员中心内容
	/// </summary>
	/// <returns>The SD k user center content.</returns>
	public string getSDKUserCenterCententForIndex(int index)
	{
		string content=string.Empty;
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            content = thridPlatform.getSDKUserCenterCententForIndex(index);
            return content;
        }
       
		return content;
	}

	/// <summary>
	/// 进入会员中心内容 index 指向 getSDKUserCenterAmount
	/// </summary>
	/// <returns>The SD k user center for index.</returns>
	public void  processSDKUserCenterForIndex(int index)
	{

        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {

            thridPlatform.processSDKUserCenterForIndex(index);
            return;
        }
       
	}

	/// <summary>
	/// 游戏钻石充值
	/// </summary>
	/// <returns>The is open platform screen.</returns>
	public int getIsOpenPlatformScreen(string payMSG)
	{

		int flag=0;
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            flag = thridPlatform.getIsOpenPlatformScreen(payMSG);
            return flag;
        }

		return flag;
	}

    /// <summary>
    /// 第三方平台充值 设置 OrderID
    /// </summary>
    /// <param name="orderID">Order I.</param>
    public void setPlatformPayOrderID(string orderID)
    {
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {

            thridPlatform.setPlatformPayOrderID(orderID);
            return;
        }
    }

	/// <summary>
	/// Processes the platform pay.
	/// </summary>
	/// <returns>The platform pay.</returns>
	public void  processPlatformPay(string payMSG)
	{

        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.processPlatformPay(payMSG);
            return;
        }
      
	}

	/// <summary>
	/// Processesthe exit game
	/// </summary>
	/// <returns>The exit game.</returns>
	public void processExitGame()
	{
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.processExitGame();
            return;
        }
        // The game quits itself only when no SDK is used. With an SDK, exiting is left to
        // thridPlatform.
        Application.Quit();
		
	}

    /// <summary>
    /// 统一统计接口  消息驱动
    /// </summary>
    /// <param name="statisticalMSG">Statistical M.</param>
    public void statisticalInterface(string statisticalMSG)
    {

        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.statisticalInterface(statisticalMSG);
            return;
        }
       
    }

    public string getSDKConfig(string content)
    {
        string result = string.Empty;
        //无第三方接口 或者是 CrystalSDK
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            result = thridPlatform.getSDKConfig(content);
            return result;
        }
       
        return result;
    }

    public void pushLocalNotification(string content)
    {
        if (IsHaveThirdPlatformInterface() || IsThirdPlatform())
        {
            thridPlatform.pushLocalNotification(content);
            return;
        }
    }
	#endregion

    /// <summary>
    /// 是否是三方平台
    /// </summary>
    /// <returns><c>true</c> if this instance is thrid platform; otherwise, <c>false</c>.</returns>
    public bool IsThirdPlatform()
    {
        bool flag = false;
        // False for WesternForIOS and the two JP types, true for every other access type.
        if(thirdPlatformAccessType != ThirdPlatformAccessType.WesternForIOS &&
            thirdPlatformAccessType !=  ThirdPlatformAccessType.JPForAndroid &&
            thirdPlatformAccessType != ThirdPlatformAccessType.JPAppStoreForIOS)
        {
            flag = true;
        }

        return flag;
    }

    /// <summary>
    /// 是否有这借口 包括 crystalSDK
    /// </summary>
    /// <returns><c>true</c>, if have third platform interface was ised, <c>false</c> otherwise.</returns>
    public bool IsHaveThirdPlatformInterface()
    {
        bool flag = false;
        // Only the two JP types. These are exactly the types IsThirdPlatform rejects, so the two
        // checks never hold at once.
        if (thirdPlatformAccessType == ThirdPlatformAccessType.JPAppStoreForIOS || thirdPlatformAccessType == ThirdPlatformAccessType.JPForAndroid)
        {
            flag = true;
        }

        return flag;
    }

    /// <summary>
    /// 获取设备唯一标识
    /// </summary>
    /// <returns></returns>
    public string GetDeviceUniqueIdentifier()
    {
        string _guid = string.Empty;

        _guid = SystemInfo.deviceUniqueIdentifier;

        return _guid;
    }

    /// <summary>
    /// 得到当前第三方平台类型
    /// </summary>
    /// <returns></returns>
    public ThirdPlatformAccessType GetCurThirdPlatformType()
    {
        return thirdPlatformAccessType;
    }

    /// <summary>
    /// 得到当前第三方平台名称
    /// </summary>
    /// <returns></returns>
    public string GetCurThirdPlatformName()
    {
        // Gives the type name, then "||", then enopid, e.g. "SuperSDKForAndroid||" plus enopid. A
        // null enopid leaves the name ending in "||".
        return thirdPlatformAccessType.ToString() + "||" + enopid;
    }
    /// <summary>
    /// 得到当前第三方平台收费统计的标签
    /// </summary>
    /// <returns></returns>
    public string GetCurThirdPlatformChargeName()
    {
       return thirdPlatformAccessType.ToString();
    }

    /// <summary>
    /// 用户登录成功后回调
    /// </summary>
    /// <param name="_strTokenKey"></param>
    public void OnLoginCallBack(string _strTokenKey)
    {
        //当用户点击 登录时
        if (BaseWindowWrapper<GameLoginWindow>.instance.isGameLoginWindowClick == true)
        {
            // The flag is cleared before ReloginSecondCheck, so one click leads to one second
            // check even if the SDK reports login again.
            BaseWindowWrapper<GameLoginWindow>.instance.isGameLoginWindowClick = false;
            Singleton<LoginMgr>.Instance.ReloginSecondCheck();
            
        }

        // An event with no subscribers is null, so this check avoids a NullReferenceException.
        if (userLoginCallBack != null)
        {
            userLoginCallBack(_strTokenKey);
        }
           
    }

    /// <summary>
    /// 用户登出成功后回调
    /// </summary>
    public void OnLogoutCallBack()
    {
        // Logout subscribers are notified before the tutorial cleanup below.
        if (userLogoutCallBack != null)
        {
            userLogoutCallBack();
        }
        //判断是否在新手引导 如果在退出重新登录时  将引导 弹窗全部关闭
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach)
        {
            // CurDungeon is null-checked first, so dungeonType is read only while a dungeon is
            // active.
            Singleton<TeachMgr>.Instance.Clear();
            Send.SendMsg(SendType.CloseTeachWindow);
        }
    
    }


    /// <summary>
    /// 设置 会员中心 内容
    /// </summary>
    /// <param name="msg"></param>
    public void SetUserCenterCentent(string msg)
    {
        _iosUserCenterContentList = msg;
	}

	/// <summary>
	/// Creates the platform instance.
	/// </summary>
	/// <returns>The platform instance.</returns>
	IThirdPlatform CreatePlatformInstance()
	{
        IThirdPlatform crrentPlatform = null;

		// The host object is kept across scene loads, so the SDK component is not destroyed with a
		// scene.
		GameObject platformemtyobj = new GameObject ();
		platformemtyobj.name = "ThirdPlatformAccess";
		Object.DontDestroyOnLoad (platformemtyobj);
        // AddMissingComponent reuses an existing CrystalForAndroid instead of adding a second one.
        // The component is CrystalForAndroid whatever the access type is.
        crrentPlatform = NGUITools.AddMissingComponent<CrystalForAndroid>(platformemtyobj);


        return crrentPlatform;
	}

    /// <summary>
    /// 这个判断的是 此时版本是属于哪个区域的范围
    /// </summary>
    public bool IsCurrentRegion(ThirdPlatformAccessType type)
    {
        // Strict on both ends: true only when type < current < type + 999. With type 1000, current
        // 1500 gives true, while current 1000 or 1999 gives false.
        if ((int)type < (int)thirdPlatformAccessType && type+REGION_DURATION > thirdPlatformAccessType)
            return true;
        return false;
    }

    public string GetDeviceName()
    {
        string devName = SystemInfo.deviceModel;
        return devName;
    }

    /// <summary>
    /// Facebook查看更多朋友资料照片之类的，需要向后台提交
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="type"></param>
    public void SendFaceBookSelectInfo(string _info,int type)
    {
        if (IsThirdPlatform())
        {
            // Sent through getSDKConfig as "38_<type>@fbselectinfo@<info>". With type 2 and info
            // "abc" the text is "38_2@fbselectinfo@abc". The return value is ignored.
            thridPlatform.getSDKConfig("38_"+type + "@fbselectinfo@" + _info);
            Debug.Log("---------SendFaceBookSelectInfo string "+_info + " index:"+type);
            Debug.Log("---------SendFaceBookSelectInfo string " + _info + " index:" + type);
        }
    }
}
