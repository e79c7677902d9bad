/*
 * Keeps per-build feature switches, the server clock and announcements for the client. The
 * switches are filled in layers. SetAllValue first picks the language from the local
 * RefVersionFeatures table and copies its defaults. SetValue(true) then lets entries from the
 * downloaded versionconstant table override them, and keys tagged with a version or platform win
 * over plain keys. InitVersionConstant loads that table and applies it at once. InitServerTime
 * records the server clock together with the local moment it arrived, and Now and serverNow
 * extrapolate from that pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class VersionMgr : PluginSingleton<VersionMgr>
{

	//////////////////////////////////////////////////////////////////////////
	//	系统设置
	//////////////////////////////////////////////////////////////////////////
	public bool		isNewVersionFirstTime;				//记录版本是否第一次进入

	//////////////////////////////////////////////////////////////////////////
	//	服务器时间
	//////////////////////////////////////////////////////////////////////////
	public string nameThirdPlatformAccessType = "None";	//当前使用第三方sdk
	
	/// <summary>
	/// Filled from the usetimestampcheck key in SetValue; true until then.
	/// </summary>
	public bool useTimestampCheck = true; //使用时间戳
	/// <summary>
	/// Server clock in milliseconds, set by InitServerTime; Now and serverNow add the time elapsed
	/// since syncServerTime.
	/// </summary>
	public long serverTime;               //服务器时间(ms)
	/// <summary>
	/// Converted from the server's openServer value, which arrives in seconds.
	/// </summary>
	public DateTime openServer;           //开服时间

	/// <summary>
	/// 主版本号：服务器已支持的版本号
	/// 年.月.日.当天首次客户端开发同步日构建的资源
	/// </summary>
	public string localVersion;
	
	// 同步服务器时同步的文件时间
	private long syncServerTime;
	/// <summary>
	/// Hours from UTC, derived in InitServerTime: an offset of 28,800,000 ms gives 8.
	/// </summary>
	public double timeZone = 0; // 时区数值

	// 语言版本
	private ENUM_LANGUAGE language;



	//////////////////////////////////////////////////////////////////////////
	//	渠道服相关
	//////////////////////////////////////////////////////////////////////////
	public string strVersionconstant;
	/// <summary>
	/// Remote switch table keyed by name; InitVersionConstant fills it and SetAllValue empties it
	/// at the end.
	/// </summary>
	private Dictionary<string, RefVersionConstant> versionconstant = new Dictionary<string, RefVersionConstant>();

	/// <summary>
	/// 是否开放世界聊天免费功能 
	/// </summary>
	public bool openFreeWorldChat;
	/// <summary>
	/// 是否开放VIP查看他人功能
	/// </summary>
	public bool openVipView;
	/// <summary>
	/// 是否开放扫荡功能
	/// </summary>
	public bool openSweep;
	/// <summary>
	/// 是否开放好友队长功能
	/// </summary>
	public bool openFriendLeader;
	/// <summary>
	/// 是否开放召唤好友功能
	/// </summary>
	public bool openCallFriend;
	/// <summary>
	/// 是否开放公会
	/// </summary>
	public bool openGuild;
	/// <summary>
	/// 是否开放首冲功能
	/// </summary>
	public bool oenFirstBuy;
	/// <summary>
	/// 是否开放激活码功能
	/// </summary>
	public bool openExchangeCode;
	/// <summary>
	/// 是否开放随机名字按钮
	/// </summary>
	public bool openRandomName;


	/// <summary>
	/// These three are filled from the privatechatflag, guildchatflag and worldchatflag keys.
	/// </summary>
	public bool openPrivateChatFlag;
	public bool openGuildChatFlag;
	public bool openWorldChatFlag;

	/// <summary>
	/// 卡牌品质名字如下格式： 白<品质1>
	/// </summary>
	public bool cardQualityName;
	/// <summary>
	/// 过滤敏感字
	/// </summary>
	public bool dealSpecialWord;

	/// <summary>
	/// 如果为true则显示由服务器返回的成长值
	/// </summary>
	public bool viewGrowthValue;

	/// <summary>
	/// 图鉴展示传奇与稀有的卡牌时候加一级等级
	/// </summary>
	public bool cardrarelegendadd1level;

	/// <summary>
	/// 是否启用快速登陆
	/// </summary>
	public bool fastLogin;

	/// <summary>
	/// 所有红点显示闪烁效果
	/// </summary>
	public bool divRedPointEffect;
	/// <summary>
	/// 战斗失败指引或主界面提示图标提示玩家买gem引导
	/// </summary>
	public bool firstBuyTips;
	/// <summary>
	/// 是否开启苹果AppStore评分功能
	/// </summary>
	public bool openAppstoreScore;
	/// <summary>
	/// 感谢界面显示提示语写一个评论
	/// </summary>
	public bool tipsWriteComment;
	/// <summary>
	/// 世界聊天和私聊功能
	/// </summary>
	public bool enSpace;

	/// <summary>
	/// 战斗胜利界面添加按钮，立刻挑战下一关
	/// </summary>
	public bool battleWinAddButton;

	/// <summary>
	/// 自动战斗功能开关
	/// </summary>
	public bool openAutoBattle;

	public bool androidLocalPush;
	
	/// <summary>
	/// 韩版弹出礼包
	/// </summary>
	public bool krPopupGift;

	public bool openMaxStarAight; //满5星后是否还能继续培养
	public bool vipopenautobattle;	// vip开放自动战斗
	public bool europeandateformat;	// 日期格式改为dd-mm-yyyy
	public bool showkokrrightprotect;//是否显示ko版本的右下角权益保护
	public bool enSandBox; //是不是开启沙盒功能

	public bool krCsWindows;//是否更改成客服弹出窗口式
	public bool enCardSkillPoint;//是否开启武将技能点功能

	public bool opengcm;//是否开启gcm功能
	public bool thirdplatformserverlist;//是否打开第三方平台服务器列表

	public bool accuratecontrastversion;//是否开启精确比较版本
	public bool onlybigversion;//是否开启只显示大版本主要有ko
	public bool enRoleName15Char;
	public bool morethantworeward;//是否开启只显示大版本主要有ko
	public bool jpMailHelp; 	//是否jp需求显示邮件助力
	public bool jpOpenHelp; 	//是否jp需求显示开服助力
	public bool jpBuyHelp; 	//是否jp需求显示价格助力
	public bool jpRemainTimeAddString;//jp远征倒计时后面添加 后
	public bool jpFriendActionRemind;//jp添加体力提醒时间倒计时

	public bool jpElement; // 日语属性不支持换行
	public bool openHelpSys; //是否开放助力系统
	public bool openChangeLeader; //是否开放队长更换
	public bool jpTurnToLimitDiv;//JP請求
	public bool severNumberShowInShortType;//服务器编号是否按短编号显示

	public bool openbattlechat;//游戏内聊天
	public bool overseasVersion;//海外版本总开关
	public bool krRebateShowType;	// 韩文显示类型
	public bool krRecyle; //韩文回收界面
	public bool lockChat; //聊天功能锁
	public bool doNotCleanCache;//不再每次登录都清缓存
	public bool useNDResource;// 使用牛顿资源
	public bool amountAdjustment;// 数量多调整一点卡牌和装备界面的宽度等
	public bool enUseSeverTime;//活动显示时间切换成服务器时间
	public bool addDateSpace;
	public bool openMainFriendLeader;//开放主界面好友队长
	public bool useServerTimeOffset;//使用服务器时间差 
	public bool enRechargeEffect;//开启充值界面活动图标Effect
	public bool enFaceBook;//开启facebook分享的功能
	public bool enActNotice;//开启活动公告的界面
	public bool enCardManualShowWestern;//开启卡牌图鉴直接显示西式
	public bool enUrlDownLoadIpAndCountry;//开启ip和country字段自动获取功能
	public bool enFacebookFriend;//开启facebook加好友相关
	public bool enSpecialDivLegendCardShowOne;//开启武将培养界面红边绿底传奇显示1/1
	public bool faceBookAnalysisAtFour;//四个id开启facebook
	public bool assetversionMultiPackage;//获取资源版本多个压缩包

	public bool enUiPriceShowByRefdata;//ko物价变动，界面价格不能统一,必须随着钻石商人数据变动
	public bool cancelVersionCheck;//取消版本检查 否则游戏进入画面后 不能正常取版本包
	public bool enElementBossDamageFactor;//强制修改原神BOSS受击表现乘以系数
	public bool enRchargerAndConsumeDraw;//开启了抽卡池是否蹦到抽卡池界面
	public bool globalTimeFormat;	// 所有时间格式都使用xx:xx:xx的冒号分割方式，而不是DFQS那种方式。
	public bool openContentTooLong;//公告内容过长的处理方式
	public bool enSecretShopType;    //神秘商店是否使用新界面  
	public bool enHappySevenDayShop;    //开启开放七日交换商店
	public bool addUISpace;        //界面元素添加空格
	public bool enCloseSkyArenaSweep;
	public bool closeHttpDownLoad;//关闭Http拉取简介的数据
	public bool enOpenChanting;//开启VoicePack按钮
	public bool enActivityTowerBossImmunity;//是否开启活动塔boss的免疫
	public bool enCardTeamCheckError;//英雄编队检查是否有卡牌消失等错误的情况
	/// <summary>
	/// Starts true; SetValue reads it from crystaldrawpondopen.
	/// </summary>
	public bool crystalDrawPondOpen = true;
	//////////////////////////////////////////////////////////////////////////
	//	公告接口
	//////////////////////////////////////////////////////////////////////////
	public Announcement notice_BeforeGame = new Announcement();
	/// <summary>
	/// Set from the first login message in LoginMessage and cleared when no message arrives.
	/// </summary>
	public Announcement notice_AfterGame = new Announcement();

	/// <summary>
	/// Server time at the last sync, without elapsed time added.
	/// </summary>
	public DateTime ServerTime { get { return TimeUtil.FromUTC(serverTime); } }
	/// <summary>
	/// FILETIME ticks are 100 ns, so ticks × 0.0001 gives milliseconds; 5 s after the sync is
	/// 50,000,000 ticks, which adds 5000 ms.
	/// </summary>
	public DateTime Now { get { return TimeUtil.FromUTC(serverTime + (long)((DateTime.Now.ToFileTimeUtc() - syncServerTime) * 0.0001f)); } }
	/// <summary>
	/// Same sum as Now, converted through the time-zone-aware TimeUtil call.
	/// </summary>
	public DateTime serverNow { get { return TimeUtil.FromUTCByTimeZone(serverTime + (long)((DateTime.Now.ToFileTimeUtc() - syncServerTime) * 0.0001f)); } }

	public void InitServerTime( c2g.S_ServerVersion.data data )
	{
		serverTime = data.time;

		TimeUtil.dstOffset = data.dstOffset;

		// 从服务器获取时区时间
		TimeUtil.timeZoneOffset = data.timezoneRawOffset;

		// 获取时间偏移
		// 客戶端本地執行環境的UTC時間
		long client = (long)(System.DateTime.Now.Subtract( TimeZone.CurrentTimeZone.ToLocalTime( TimeUtil.dt_1970 ) ).TotalMilliseconds);
		// Local epoch milliseconds minus server milliseconds; the result is positive when the
		// device clock runs ahead.
		TimeUtil.timeOffset = client - data.time;

		// 服务器开服时间
		openServer = TimeUtil.FromUTC(data.openServer * 1000L);

		// Taken after serverTime is set, so that Now counts elapsed time from this reply.
		syncServerTime = DateTime.Now.ToFileTimeUtc();

		//时区，正数表示东区，负数表示西区，与UTC时间的差量
		timeZone = TimeUtil.timeZoneOffset / 1000 / 3600; 
	}

	public ENUM_LANGUAGE GetLanguage()
	{
		return language;
	}

	public bool CanOpenFriendLeader
	{
		get
		{
			// True only when the switch is on and the function is either ready to unlock or
			// already unlocked.
			return PluginSingleton<VersionMgr>.Instance.openFriendLeader &&
				(PluginSingleton<UnlockFounctionMgr>.Instance.IsReadyUnlock( UnlockType.FriendLeader ) || PluginSingleton<UnlockFounctionMgr>.Instance.CheckUnlock( UnlockType.FriendLeader ));
		}
	}


	public void InitVersionConstant(string _content)
	{
		this.strVersionconstant = _content;
		// Parses the raw text with D2TableMgr and fills versionconstant, which SetValue(true)
		// reads next.
		Dictionary<string, Dictionary<string, string>> l_list = D2TableMgr.LoadTableByText("versionconstant", _content, 2, 3);
		D2TableMgr.LoadByTable<string, RefVersionConstant>(this.versionconstant, l_list);

		// Applies remote overrides on top of the values already set.
		SetValue(true);
	}
	//在使用前必须先从本地读出来的数组中获取到系统语言，并设置值，否则不能获得正确的值
	//如果从本地读出的数组也就是默认值没有该节点时，就会调用 ForNullValue() 方法
	public void SetAllValue()
	{
		// The language must be set first, because SetValue(false) reads the defaults for it.
		SetLanguageByLocalValue();
		SetValue(false);
		RefVersionFeatures.versionFeatures.Clear();

		// If InitVersionConstant has not filled versionconstant yet, every lookup misses and the
		// defaults stay.
		SetValue(true);

		// Emptied afterwards, so a later SetValue(true) changes nothing until InitVersionConstant
		// runs again.
		this.versionconstant.Clear();
	}



	private void SetLanguageByLocalValue()
	{
		int i = 0;
		// The language is the first index whose nation flag is true in the local table.
		for (; i < RefVersionFeatures.STRING_LANGUAGE.Length; i++)
		{
			bool res = false;
			RefVersionFeatures.GetValueByKey("nation", (ENUM_LANGUAGE)i,ref res);
			if (res)
			{
				break;
			}
		}
		// If no index matches, language keeps its previous value.
		if (i == RefVersionFeatures.STRING_LANGUAGE.Length)
		{
			Debug.LogError("no language setting in versionFeatures");
			return;
		}
		language = (ENUM_LANGUAGE)i;
	}

	private void SetValue(bool isRemoteValue)
	{
		SetOneValue(isRemoteValue, "worldchannelisfree", ref openFreeWorldChat);
		SetOneValue(isRemoteValue, "openvipview", ref openVipView);
		SetOneValue(isRemoteValue, "opensweep", ref openSweep);
		SetOneValue(isRemoteValue, "openfriendleader", ref openFriendLeader);
		SetOneValue(isRemoteValue, "opencallfriend", ref openCallFriend);
		SetOneValue(isRemoteValue, "openguild", ref openGuild);
		SetOneValue(isRemoteValue, "showfirstbuybtn", ref oenFirstBuy);
		SetOneValue(isRemoteValue, "showexchangecodebtn", ref openExchangeCode);
		SetOneValue(isRemoteValue, "randomrolename", ref openRandomName);
		SetOneValue(isRemoteValue, "privatechatflag", ref openPrivateChatFlag);
		SetOneValue(isRemoteValue, "worldchatflag", ref openWorldChatFlag);
		SetOneValue(isRemoteValue, "guildchatflag", ref openGuildChatFlag);
		SetOneValue(isRemoteValue, "cardqualityname", ref cardQualityName);
		SetOneValue(isRemoteValue, "dealspecialword", ref dealSpecialWord);
		SetOneValue(isRemoteValue, "viewgrowthvalue", ref viewGrowthValue);
		SetOneValue(isRemoteValue, "cardrarelegendadd1level", ref cardrarelegendadd1level);
		SetOneValue(isRemoteValue, "fastlogin", ref fastLogin);
		SetOneValue(isRemoteValue, "divredpointeffect", ref divRedPointEffect);
		SetOneValue(isRemoteValue, "firstbuytips", ref firstBuyTips);
		SetOneValue(isRemoteValue, "openappstorescore", ref openAppstoreScore);
		SetOneValue(isRemoteValue, "tipswritecomment", ref tipsWriteComment);
		SetOneValue(isRemoteValue, "enspace", ref enSpace);
		SetOneValue(isRemoteValue, "battlewinaddbutton", ref battleWinAddButton);
		SetOneValue(isRemoteValue, "openautobattle", ref openAutoBattle);
		SetOneValue(isRemoteValue, "androidlocalpush", ref androidLocalPush);
		SetOneValue(isRemoteValue, "kr_popup_gift", ref krPopupGift);
		SetOneValue(isRemoteValue, "openmaxstaraight", ref openMaxStarAight);
		SetOneValue(isRemoteValue, "vipopenautobattle", ref vipopenautobattle);
		SetOneValue(isRemoteValue, "europeandateformat", ref europeandateformat);
		SetOneValue(isRemoteValue, "krcswindows", ref krCsWindows);
		SetOneValue(isRemoteValue, "opengcm", ref opengcm);
		SetOneValue(isRemoteValue, "ensandbox", ref enSandBox);
		SetOneValue(isRemoteValue, "showkokrrightprotect", ref showkokrrightprotect);
		SetOneValue(isRemoteValue, "encardskillpoint", ref enCardSkillPoint);
		SetOneValue(isRemoteValue, "accuratecontrastversion", ref accuratecontrastversion);
		SetOneValue(isRemoteValue, "onlybigversion", ref onlybigversion);
		SetOneValue(isRemoteValue, "thirdplatformserverlist", ref thirdplatformserverlist);
		SetOneValue(isRemoteValue, "morethantworeward", ref morethantworeward);
		SetOneValue(isRemoteValue, "enrolename15char", ref enRoleName15Char);
		SetOneValue(isRemoteValue, "jpmailhelp", ref jpMailHelp);
		SetOneValue(isRemoteValue, "jpopenhelp", ref jpOpenHelp);
		SetOneValue(isRemoteValue, "jpbuyhelp", ref jpBuyHelp);
		SetOneValue(isRemoteValue, "jpremaintimeaddstring", ref jpRemainTimeAddString);
		SetOneValue(isRemoteValue, "jpfriendactionremind", ref jpFriendActionRemind);
		SetOneValue(isRemoteValue, "jpelement", ref jpElement);
		SetOneValue(isRemoteValue, "jpturntolimitdiv", ref jpTurnToLimitDiv);
		SetOneValue(isRemoteValue, "openhelpsys", ref openHelpSys);
		SetOneValue(isRemoteValue, "openchangeleader", ref openChangeLeader);
		SetOneValue(isRemoteValue, "usetimestampcheck", ref useTimestampCheck);
		SetOneValue(isRemoteValue, "severnumbershowinshorttype", ref severNumberShowInShortType);
		SetOneValue(isRemoteValue, "openbattlechat", ref openbattlechat);
		// Writes a static field on Session, not on this manager.
		SetOneValue(isRemoteValue, "openencrypt", ref Session.openencrypt);
		SetOneValue(isRemoteValue, "openmainfriendleader", ref openMainFriendLeader);
		
		SetOneValue(isRemoteValue, "crystaldrawpondopen", ref crystalDrawPondOpen);
		SetOneValue(isRemoteValue, "overseasversion", ref overseasVersion);
		SetOneValue(isRemoteValue, "krrebateshowtype", ref krRebateShowType);
		SetOneValue(isRemoteValue, "krrecyle", ref krRecyle);
		SetOneValue(isRemoteValue, "lockchat", ref lockChat);
		SetOneValue(isRemoteValue, "donotcleancache", ref doNotCleanCache);
		SetOneValue(isRemoteValue, "usendresource", ref useNDResource);
		SetOneValue(isRemoteValue, "amountadjustment", ref amountAdjustment);
		SetOneValue(isRemoteValue, "useservertimeoffset", ref useServerTimeOffset);
		SetOneValue(isRemoteValue, "enrechargeeffect", ref enRechargeEffect);
		SetOneValue(isRemoteValue, "enfacebook", ref enFaceBook);
		SetOneValue(isRemoteValue, "enactnotice", ref enActNotice);
		SetOneValue(isRemoteValue, "encardmanualshowwestern", ref enCardManualShowWestern);
		SetOneValue(isRemoteValue, "enurldownloadipandcountry", ref enUrlDownLoadIpAndCountry);
		SetOneValue(isRemoteValue, "enfacebookfriend", ref enFacebookFriend);
		SetOneValue(isRemoteValue, "useservertimeoffset", ref useServerTimeOffset);
		SetOneValue(isRemoteValue, "facebookanalysisatfour", ref faceBookAnalysisAtFour);
		SetOneValue(isRemoteValue, "enspecialdivlegendcardshowone", ref enSpecialDivLegendCardShowOne);
		SetOneValue(isRemoteValue, "assetversionmultipackage", ref assetversionMultiPackage);
		SetOneValue(isRemoteValue, "enuipriceshowbyrefdata", ref enUiPriceShowByRefdata);
		SetOneValue(isRemoteValue, "cancelversioncheck", ref cancelVersionCheck);
		SetOneValue(isRemoteValue, "enusesevertime", ref enUseSeverTime);
		SetOneValue(isRemoteValue, "enelementbossdamagefactor", ref enElementBossDamageFactor);
		SetOneValue(isRemoteValue, "enrchargerandconsumedraw", ref enRchargerAndConsumeDraw);
		SetOneValue(isRemoteValue, "opencontenttoolong", ref openContentTooLong);
		SetOneValue(isRemoteValue, "ensecretshoptype", ref enSecretShopType);
		SetOneValue(isRemoteValue, "adduispace", ref addUISpace);
		SetOneValue(isRemoteValue, "globaltimeformat", ref globalTimeFormat);
		SetOneValue(isRemoteValue, "adddatespace", ref addDateSpace);
		SetOneValue(isRemoteValue, "closehttpdownload", ref closeHttpDownLoad);
		SetOneValue(isRemoteValue, "enhappysevendayshop", ref enHappySevenDayShop);
		SetOneValue(isRemoteValue, "encloseskyarenasweep", ref enCloseSkyArenaSweep);
		SetOneValue(isRemoteValue, "enopenchanting", ref enOpenChanting);
		SetOneValue(isRemoteValue, "enactivitytowerbossimmunity", ref enActivityTowerBossImmunity);
		SetOneValue(isRemoteValue, "encardteamcheckerror", ref enCardTeamCheckError);
	}



	// 读配置表相关函数
	private bool SetOneValue(bool isRemoteValue,string key, ref bool value)
	{
		// Returns whether any entry was found; on a miss the field keeps its earlier value, so
		// remote lookups can only override.
		bool res = false;
		if (isRemoteValue)
		{
			res = VersionConstantValue(key, ref value);
			// 服务器数据可以带版本号或者平台类型配置，[10.20.0.8]winSpaceShow 或 [unity]winSpaceShow 可以覆盖没有标记的项
			{
				string keyVersion = string.Format("[{0}]{1}", localVersion, key);
				bool val1 = false;
				if (VersionConstantValue(keyVersion, ref val1))
				{
					Debug.Log("------------------------keyVersion:" + keyVersion + "=" + val1);
					res = true;
					value = val1;
				}
			}
			{
				// Checked last, so a platform-tagged entry beats both version-tagged and plain
				// ones; the platform name is lowercased first.
				string keyPlatform = string.Format("[{0}]{1}", nameThirdPlatformAccessType.ToLower(), key);
				bool val1 = false;
				if (VersionConstantValue(keyPlatform, ref val1))
				{
					Debug.Log("------------------------keyPlatform:" + keyPlatform + "=" + val1);
					res = true;
					value = val1;
				}
			}
		}
		else
		{
			// Local defaults are always reported as found, whatever GetValueByKey did.
			RefVersionFeatures.GetValueByKey(key, language, ref value);
			res = true;
		}
		return res;
	}

	private bool VersionConstantValue(string key, ref bool value)
	{
		RefVersionConstant refVersionConstant = null;
		if (!versionconstant.TryGetValue(key, out refVersionConstant))
		{
			refVersionConstant = new RefVersionConstant();
			return false;
		}
		// Any nonzero Value counts as true; a missing key returns false and leaves value
		// untouched.
		value = refVersionConstant.Value == 0 ? false : true;
		return true;
	}

	public static int GetRareLegendCardViewLevel()
	{
		// The base level is 6, and the cardrarelegendadd1level switch adds one.
		int res = 6;
		if (PluginSingleton<VersionMgr>.Instance.cardrarelegendadd1level)
		{
			res = 7;
		}
		return res;
	}

	public void InitAnnouncements(string _announcements)
	{
		// Only the before-game notice comes from this string.
		notice_BeforeGame.Init(_announcements);
	}

	public void LoginMessage(c2g.S_SendLoginMessage.data data)
	{
		// With no login messages the after-game notice is cleared; otherwise only the first
		// message is used.
		if (data.messages.Count == 0)
		{
			notice_AfterGame.Clear();
			return;
		}
		notice_AfterGame.Init(data.messages[0]);
		notice_AfterGame.useGoTo = true;
	}

	public SysNoticeStyle GetSysNoticeStyle(SysNoticeType _type)
	{
		switch (_type)
		{
		case SysNoticeType.Before_Game:
			return notice_BeforeGame.style;
		case SysNoticeType.After_Game:
			return notice_AfterGame.style;
		// Any other type falls back to the Lable style.
		default:
			return SysNoticeStyle.Lable;
		}
	}
}
