/*
 * Connects the game to a native third-party platform SDK in both directions. The virtual
 * process/get/set methods are default no-ops, returning 0 or an empty string, that a
 * platform-specific subclass can override to call into its SDK. The public On/on callback methods
 * each take a single string from the SDK and route it to singleton managers, UI windows, or a
 * message sent to the server through Launch.session. Payment callbacks cut the string into product
 * and order IDs before notifying the server, and the Facebook callbacks create, fill or clear
 * PlayerInforMgr.facebookBindInfo, which later friend and invite callbacks then use.
 */
using ProtoBuf;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so the callback methods can be invoked on its GameObject by name; subclasses
/// replace only the virtual SDK requests and inherit the non-virtual callbacks unchanged.
/// </summary>
public class TThirdPlatform : MonoBehaviour, IThirdPlatform
{
	public TThirdPlatform()
	{
	}

	/// <summary>
	/// The default returns 0 and starts no update, for platforms that have no SDK update step.
	/// </summary>
	public virtual int processSDKVersionUpdate()
	{
		return 0;
	}

	public virtual void processSDKLogin()
	{
	}


	public virtual void processSDKReLogin(int isSwitchAccount)
	{
	}

	public virtual void processGameRetureLoginScreen()
	{
	}

	public virtual void processEnterCreationRole()
	{
	}

    public virtual void processEnterGame(string accountMSG)
    {
	}
	
	public virtual void processUserLevelUp(int level)
	{	
	}

	/// <summary>
	/// The default count of 0 means a caller looping from 0 to count minus 1 over the two
	/// index-based methods below never calls them.
	/// </summary>
	public virtual int getSDKUserCenterAmount()
	{
		return 0;
	}

	public virtual string getSDKUserCenterCententForIndex(int index)
	{
        return string.Empty;
	}

	public virtual void processSDKUserCenterForIndex(int index)
	{
	}

	public void OnSDKInitFinishCallBack(string _flag)
	{
        // int.TryParse sets i to 0 when parsing fails, so "1" stores 1 while "abc", an empty
        // string or null stores 0.
        int i = 0;
		int.TryParse(_flag,out i);
		Singleton<ThirdPlatformMgr>.Instance.initSDKFlag = i;
	}

	public void OnSDKVersionUpdateFinishCallBack()
	{
		// Clears the launch-time SDK update flag once the SDK reports that its update has
		// finished.
		Launch.checkSDKUpdate = false;
	}

	public void OnLoginCallBack(string _strTokenKey)
	{
		DebugLog.AddLog("TThirdPlatform.OnLoginCallBack");
        Singleton<ThirdPlatformMgr>.Instance.OnLoginCallBack(_strTokenKey);
	}
    public void OnLogoutCallBack()
    {
        // Logout handling is delegated to ThirdPlatformMgr; OnLogoutAccountCallBack below ends in
        // the same call and ignores its argument.
        Singleton<ThirdPlatformMgr>.Instance.OnLogoutCallBack();
    }
    

	public virtual int getIsOpenPlatformScreen(string payMSG)
	{
		return 0;
	}

    public virtual void setPlatformPayOrderID(string orderID)
    {
    }
    public virtual void processPlatformPay(string payMSG)
	{
	}

	public virtual void processExitGame()
	{
	}

	public virtual void statisticalInterface(string statisticalMSG)
	{ 
	}

	public virtual string getSDKConfig(string content)
	{
		return string.Empty;
	}

	public virtual void pushLocalNotification(string content)
	{
	}

	public void OnLogoutAccountCallBack(string callBack)
	{
        Singleton<ThirdPlatformMgr>.Instance.OnLogoutCallBack();
	}

	public void showMessage(string showMSG)
	{
		// The tooltip's confirm callback closes the same SystemPromptWindow, so the prompt
		// disappears after it is acknowledged.
		BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(showMSG, () =>
		{
			BaseWindowWrapper<SystemPromptWindow>.Close();
		}, null);
	}


	public virtual void BtnEnterGame(string accountMSG)
	{
	}

	public virtual void sendFaceBookSelectInfo(string info,int type)
	{
	}

	#region 支付相关
	public void onGooglePayOrderIDCallBack(string _orderIDCallBack)
	{
		// The method name itself is the separator, matched case-insensitively; because it contains
		// only letters it matches as literal text. For
		// "p1onGooglePayOrderIDCallBacko2onGooglePayOrderIDCallBackg3" the result is
		// ["p1","o2","g3"].
		string[] split = Regex.Split(_orderIDCallBack,"onGooglePayOrderIDCallBack", RegexOptions.IgnoreCase);

		// Any part count other than three, including input with no separator, is logged and
		// dropped, and nothing is sent to the server.
		if(split.Length !=3)
		{
			UnityEngine.Debug.LogError("onGooglePayOrderIDCallBack _orderIDCallBack Error: " + _orderIDCallBack);
			return;
		}
		string productid = split[0];
		string orderID = split[1];
		string goolePlayOrderID = split[2];
		
		Launch.session.Send(make_C0974_NotifyBuyCrystal.Make(productid,orderID,goolePlayOrderID));
	}


	public void onNaverPayOrderIDCallBack(string _orderIDCallBack)
	{
		UnityEngine.Debug.Log("unity-------------------------callback:" + _orderIDCallBack);
		// Same splitting scheme as the Google callback, but Naver supplies only product ID and
		// order ID, so exactly two parts are required.
		string[] split = Regex.Split(_orderIDCallBack, "onNaverPayOrderIDCallBack", RegexOptions.IgnoreCase);

		if (split.Length != 2)
		{
			UnityEngine.Debug.LogError("onNaverPayOrderIDCallBack _orderIDCallBack Error: " + _orderIDCallBack);
			return;
		}
		string productid = split[0];
		string orderId = split[1];
		Launch.session.Send(make_C097A_NaverNotifyBuyCrystal.Make(productid, orderId));
	}

	public void onTStorePayOrderIDCallBack(string _orderIDCallBack)
	{
		UnityEngine.Debug.Log("unity-------------------------callback:" + _orderIDCallBack);
		string[] split = Regex.Split(_orderIDCallBack, "onTStorePayOrderIDCallBack", RegexOptions.IgnoreCase);

		// Like Google, TStore supplies three parts: product ID, order ID, then the store's own
		// order ID.
		if (split.Length != 3)
		{
			UnityEngine.Debug.LogError("onTStorePayOrderIDCallBack _orderIDCallBack Error: " + _orderIDCallBack);
			return;
		}
		string productid = split[0];
		string orderId = split[1];
		string tstorePlayOrderID = split[2];
		Launch.session.Send(make_C097B_TStoreNotifyBuyCrystal.Make(productid, orderId, tstorePlayOrderID));
	}

	public void onTencentPayCallBack(string payMSG)
	{
		// Only the exact string "1" maps to 1; every other value, including null, maps to 0.
		Singleton<ShopBuyCrystalMgr>.Instance.GetTencentPayBalance(payMSG == "1" ? 1 : 0);
	}

	#endregion

	#region QQ 登录
	static EventDelegate.Callback loginTypeCallback = null;
    public void SelectLoginType(string showMSG)
    {
        // Shows the SDK's message in the login-type selection window.
        BaseWindowWrapper<EnterGameQQWindow>.instance.OpenWithMsg(showMSG);
    }

	#endregion
	public void RestartGame(string msg) {
		// Reloads the scene at build index 0; the msg argument is ignored.
		Application.LoadLevel (0);
	}

    public void OnCheckAppProcessCallBack(string appName)
    {
        // A null or empty name returns early, so the server only receives a non-empty application
        // name.
        if (string.IsNullOrEmpty(appName))
        {
            return;    
        }
        Launch.session.Send(make_C1103_PlayerCheat.Make(appName));
    }
	
    #region gta facebook绑定、领取奖励。
    /// <summary>
    /// 处理返回的西方服务器列表数据。
    /// </summary>
    /// <param name="serverList">Server list. 返回的字符串数据。</param>
    public void OnWesternServerListCallBack(string serverList)
    {
        // The server list must be loaded into ThirdServerListMgr before LoginMgr is asked to read
        // it, so these two calls must stay in this order.
        Singleton<ThirdServerListMgr>.Instance.Init(serverList);
        Singleton<LoginMgr>.Instance.GetSeverListFromThirdPlatForm();
    }

	/// <summary>
	/// 获取SDK用户中心返回值
	/// </summary>
	/// <param name="content">返回值.</param>
	public void OnIOSUserCenterContentList(string content)
	{
		Singleton<ThirdPlatformMgr>.Instance.SetUserCenterCentent(content);
	}

    /// <summary>
    /// 得到绑定类型。
    /// </summary>
    /// <param name="m_type">百位表示GTA绑定情况  十位表示FaceBook绑定情况</param>
    public void OnGetBindTypeInfoCallBack(string m_type)
    {
        UnityEngine.Debug.Log("----------------------m_type:" + m_type);
        // Only these exact three-character strings match. A tens digit of 1 triggers the Facebook
        // bind and a hundreds digit of 1 triggers the GTA bind, so "110" triggers both while
        // "001", "000" or any other text triggers neither.
        if (m_type == "010" || m_type == "110" || m_type == "011" || m_type == "111")
        {
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1301_FacebookAccountBind();
        }
        if (m_type == "100" || m_type == "110" || m_type == "111"||m_type=="101")
        {
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1302_GTAAccountBind();
        }
    }

    /// <summary>
    /// 获取用户FB_ID
    /// </summary>
    /// <param name="userFbId"></param>
    public void OnGetUserFbIdCallBack(string userFbId)
    {
        UnityEngine.Debug.Log("----------------------OnGetUserFbIdCallBack" + userFbId);
        // Entering the game happens first, whatever value arrives.
        Singleton<LoginMgr>.Instance.EnterGame();
        // "-1" clears the bind info. "1" clears it and marks the account as bound but not logged
        // in. Any other value is taken as a Facebook ID, and new bind info is created only when
        // none exists, so existing info keeps its old ID.
        if (userFbId != "-1")
        {
            if (userFbId != "1" && Singleton<PlayerInforMgr>.Instance.facebookBindInfo == null)
            {
                Singleton<PlayerInforMgr>.Instance.facebookBindInfo = new FaceBookBindInfo();
                Singleton<PlayerInforMgr>.Instance.facebookBindInfo.facebookID = userFbId;
                Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin = false;
            }
            else if(userFbId == "1")
            {
                Singleton<PlayerInforMgr>.Instance.facebookBindInfo = null;
                Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin = true;
            }
        }
        else 
        {
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo = null;
        }
    }
    
	/// <summary>
	/// 获取OPID码，用于Android第三方平台充值
	/// </summary>
	/// <param name="opID">OPID.</param>
	public void OnGetOpIDCallBack(string opID)
	{
		UnityEngine.Debug.Log("----------------------opID:" + opID);
		// The stored opid is read from ThirdPlatformMgr later; the second log reads it back to
		// show the stored value.
		Singleton<ThirdPlatformMgr>.Instance.enopid = opID;
		UnityEngine.Debug.Log("----------------------enopid:" + Singleton<ThirdPlatformMgr>.Instance.enopid);
	}
	
    /// <summary>
    /// gta界面中，处理是否提示赞一个的结果。
    /// </summary>
    /// <param name="is_FacebookLike">Is_ facebook like.</param>
    public void OnFacebookLikeCallBack(string is_FacebookLike)
    {
        UnityEngine.Debug.Log("----------------------is_FacebookLike:" + is_FacebookLike);
        // Only "1" triggers the like action; any other value does nothing.
        if (is_FacebookLike.Equals("1"))
        {
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1303_FacebookOnLike();
        }
    }
    /// <summary>
    /// 绑定FB，之前未绑定有返回信息 绑定FB中断，返回信息无。
    /// </summary>
    /// <param name="bindType">Bind type.</param>
    public void OnShowLoginCallBack(string bindType)
    {
        UnityEngine.Debug.Log("----------------------bindType:" + bindType);
        // For "Facebook,12345" the parts are ["Facebook","12345"] and "12345" becomes the bound
        // Facebook ID; a Facebook message must contain a comma because element 1 is read.
        string[] strArray = bindType.Split(new char[] { ',' });
        if (strArray[0]=="Facebook")
        {
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo = new FaceBookBindInfo();
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.facebookID = strArray[1];
            Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin = false;
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1301_FacebookAccountBind();
        }
        // GTA is compared against the whole string, not the first comma part, so "GTA,x" does not
        // match.
        if (bindType == "GTA")
        {
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1302_GTAAccountBind();
        }
    }

    /// <summary>
    /// 处理赞一个结果。
    /// </summary>
    /// <param name="is_toShowFacebookPage">Is_to show facebook page.</param>
    public void OnFBAlertViewCallBack(string is_toShowFacebookPage)
    {
        UnityEngine.Debug.Log("----------------------is_toShowFacebookPage:"+is_toShowFacebookPage);
        if (is_toShowFacebookPage.Equals("1"))
        {
            BaseWindowWrapper<MissionAndAchieveWindow>.instance.C1303_FacebookOnLike();
        }
    }

    /// <summary>
    /// 处理分享动态结果
    /// </summary>
    /// <param name="is_facebookShareDialog"></param>
    public void OnFBShareViewCallBack(string is_facebookShareDialog)
    {
        UnityEngine.Debug.Log("----------------------is_facebookShareDialog:" + is_facebookShareDialog);
        // The two checks are independent: if both the task window and the share-reward window
        // expect a share, a "1" result triggers both sends.
        if (BaseWindowWrapper<MissionAndAchieveWindow>.instance.GetTaskShare()&&is_facebookShareDialog.Equals("1"))
        {
            Launch.session.Send(make_C1300_FacebookShareDaily.Make());
        }
        bool flag = BaseWindowWrapper<ShareRewardWindow>.instance.GetIsFaceBookshare();
        if (flag && is_facebookShareDialog.Equals("1"))
        {
            BaseWindowWrapper<ShareRewardWindow>.instance.SendFaceBookShare();
        }
    }

    /// <summary>
    /// 返回用户好友列表并获取 INT类型好友人数 存储FB好友ID、性别、姓名
    /// </summary>
    /// <param name="facebookFriends"></param>
    public void OnLoadFriendsListCallBack(string facebookFriends)
    {
        UnityEngine.Debug.Log("sdk OnLoadFriendsListCallBack" + facebookFriends);
        // A value of "-1" is the no-list case. It calls getSDKConfig with that key and discards
        // the return value; the base version returns an empty string, so only an override does
        // anything.
        if (facebookFriends != "-1")
        {
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SetFaceBookFriendInfo(facebookFriends);
        }
        else 
        {
            getSDKConfig("15_9");
        }
    }
    /// <summary>
    /// 返回可邀请好友好友列表并获取 INT类型好友人数 存储FB好友ID、性别、姓名
    /// </summary>
    /// <param name="InvitableFBFriends"></param>
    public void OnLoadinvitableFriendsListCallBack(string InvitableFBFriends)
    {
        UnityEngine.Debug.Log(" sdk  OnLoadinvitableFriendsListCallBack"+ InvitableFBFriends);
        // A value of "-1" is ignored; any other value is passed to the existing bind info, which
        // must already be set.
        if (InvitableFBFriends!="-1")
        {
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SetFaceBookUnPlayerFriendInfo(InvitableFBFriends);
        }
    }
    public void OnSendGameInvitesCallBack(string invitesFriendInfo)
    {

    }
    public void OnSendGameRequestCallBack(string requestFriendInfo)
    {
    }

    /// <summary>
    /// 邀请FB好友模式解析
    /// </summary>
    /// <param name="InvitebleFriendsMode"></param>
    public void OnInvitebleFriendsModeCallBack(string InvitebleFriendsMode)
    {
        UnityEngine.Debug.Log("OnInvitebleFriendsModeCallBack" + InvitebleFriendsMode);
        // The three mode callbacks share one pattern: a "1" result calls SendSession with a
        // different first argument, 1 here for inviting, 2 for asking for energy and 3 for sending
        // energy.
        if (InvitebleFriendsMode.Equals("1"))
        {
            UnityEngine.Debug.Log("sendmake_C1305_FacebookInviteFriend");
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SendSession(1, 0);
        }

    }
    /// <summary>
    /// 领取FB好友体力
    /// </summary>
    /// <param name="requestForLivesMode"></param>
    public void OnRequestForLivesModeCallBack(string requestForLivesMode)
    {
        UnityEngine.Debug.Log("OnRequestForLivesModeCallBack" + requestForLivesMode);
        if (requestForLivesMode.Equals("1"))
        {
            UnityEngine.Debug.Log("sendmake_C1307_FacebookAskEnergy");
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SendSession(2, 0);
        }
    }
    
    /// <summary>
    /// 赠送FB好友体力
    /// </summary>
    /// <param name="sendLivesMode"></param>
    public void OnSendLivesModeCallBack(string sendLivesMode)
    {
        UnityEngine.Debug.Log("OnSendLivesModeCallBack" + sendLivesMode);
        if (sendLivesMode.Equals("1"))
        {
            UnityEngine.Debug.Log("sendmake_C1306_FacebookTaskSendEnergy");
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SendSession(3, 0);
        }
    }
    #endregion

	public void onAppStorePayOrderIDCallBack(string _orderIDCallBack)
	{
        // Unlike the other store callbacks, the App Store string is passed whole, without
        // splitting.
        Launch.session.Send(make_C0979_IosNotifyBuyCrystal.Make(_orderIDCallBack));
	}

    public void OnGetIOSIDFA(string iosIDFA)
    {
        // Keeps the iOS advertising identifier on Account_FastLogin for the fast-login account
        // code.
        Singleton<Account_FastLogin>.Instance.IosIdfa = iosIDFA;
    }
}
