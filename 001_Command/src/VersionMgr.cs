/*
 * Builds the table of asset bundles the client should use, merging the versions shipped with the
 * install and the versions listed on a CDN. WaitInit loads the install assetversion.txt into
 * instalAssetVersions when it is present, then InitRemoteVersionInfo downloads the remote list,
 * falling back through the CDN list and finally to a retry prompt. ReAdd resets assetVersions to
 * the install entries, overlays newer remote entries and checks them against ClientVersionMgr's
 * needUpdateList. RefreshAssetVersionByPriority then regroups the result for FilterToPriority and
 * GetPriorityList, and WaitInit returns once Inited is set.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// One row of an asset version table; LoadByLine fills the columns, while the url and the install
/// flag are set afterwards by RefAssetVersionMgr.
/// </summary>
public class RefAssetVersion : RefBase
{
	public string Path;
	public int Version;

	public int Priority;

	public int Size;

	public string Crc;

	public bool DelayDown;
	
	public string GetPath()
	{
		return Path;
	}

	private string url;
	public string GetUrl()
	{
		return url;
	}

	public void SetUrl(string url)
	{
		this.url = url;
	}

	private bool fromInstal;
	public bool IsFromInstal()
	{
		return fromInstal;
	}
	public void SetFromInstal(bool fromInstal)
	{
		this.fromInstal = fromInstal;
			
	}

	public override string GetFirstKeyName()
	{
		return "Path";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		Path = GetString("Path");
		Version = GetInt("Version");

		Priority = GetInt("Priority");

		Size = GetInt("Size");

		Crc = GetString("Crc");

		DelayDown = GetBool("DelayDown");
		// The table's DelayDown counts only when VersionMgr.assetversionMultiPackage is set.
		if(Singleton<VersionMgr>.Instance.assetversionMultiPackage == false)
		{
			DelayDown = false;
		}
	}

	public bool IsDownloadedWWW()
	{
		// Asks Unity's cache about the url set through SetUrl together with this row's Version.
		return Caching.IsVersionCached(url, Version);
	}
	public static void ClearDownloadedWWW()
	{
		Caching.CleanCache();
	}

	public bool Enable()
	{
		// Paths under ui/ui_ count only when the next letters match the screen mode, e.g. with
		// IsHD true "ui/ui_hd_main" is enabled and "ui/ui_nd_main" is not; other paths always
		// count.
		if(Path.StartsWith("ui/ui_"))
		{
			string prefix = "ui/ui_" + (UICameraAdjustor.IsHD() ? "hd" : "nd");
			return Path.StartsWith(prefix);
		}
		return true;
	}
		
	public bool NeedPreload()
	{
		// With DebugAsset.UnloadSceneAB set, scene/ and mob/ bundles are left out of preloading.
		if(DebugAsset.UnloadSceneAB)
		{
			if(Path.StartsWith("scene/"))
			{
				return false;
			}
			if(Path.StartsWith("mob/"))
			{
				return false;
			}
		}
		return true;
	}
}

public class RefAssetVersionMgr : Singleton<RefAssetVersionMgr>
{

	public Dictionary<string, RefAssetVersion> assetVersions = new Dictionary<string, RefAssetVersion>();

	//从普通本地目录下，下载的最新assetversion文件(将其他的需要下载的资源整合后 的数据)
	public Dictionary<string, RefAssetVersion> instalAssetVersions = new Dictionary<string, RefAssetVersion>();

	public Dictionary<int, Dictionary<string, RefAssetVersion>> priorityVersions = new Dictionary<int, Dictionary<string, RefAssetVersion>>();

	public int MaxPriority = 0;
	
	public bool Inited = false;

	private List<string> _cdnList = new List<string>();
	private int _cdnIndex = 0;                         //	当前使用的CDNindex
	private bool _isUsedAllCdn = false;                //	标志已经把所有CDN列表里的地址都下载过一遍
	/// <summary>
	/// Splits a "||"-separated list and trims each entry, e.g. "a || b" yields a and b. The loop
	/// stops when "||" sits right at the current start, so a leading separator or an empty entry
	/// ends the parse there.
	/// </summary>
	private void GetCdnList(string cdnStrings)
	{
		int index = 0;
		int nextIndex = 0;

		while(true)
		{
			index = cdnStrings.IndexOf("||", index);
			if(index == nextIndex)
			{
				break;
			}

			string str;
			if(index != -1)
			{
				str = cdnStrings.Substring(nextIndex, index - nextIndex);
			}
			else
			{
				str = cdnStrings.Substring(nextIndex, cdnStrings.Length - nextIndex);
				str = str.Trim();
				_cdnList.Add(str);
				break;
			}	
			str = str.Trim();
			_cdnList.Add(str);
			
			index += 2;
			nextIndex = index;
		}
	}

	//获取CDN地址
	public string GetRemoteBasePath()
	{
		// The list is filled once, on first use: from Config.NewCdn when the UseLocalResource
		// setting is on and NewCdn is set, otherwise from DebugAsset.Asset_Url.
		if(_cdnList.Count == 0)
		{
			bool useLocalResource = LocalSave.GetBool("UseLocalResource");
			if(useLocalResource == true && !string.IsNullOrEmpty(Config.NewCdn))
			{
				GetCdnList(Config.NewCdn);
			}
			else
			{
				GetCdnList(DebugAsset.Asset_Url);
			}	
		}
		string url = _cdnList[_cdnIndex] + CommonUtility.GetPlatFormName() + "/";
		return url;
	}

	public void SetNextCdn()                                  //	取下一个CDN的地址
	{
		_cdnIndex++;
		// Wrapping to 0 marks that every CDN has been tried; nothing in this class clears the
		// flag, so any later failure goes straight to the retry prompt.
		if(_cdnIndex >= _cdnList.Count)
		{
			_cdnIndex = 0;
			_isUsedAllCdn = true;
		}
	}

	public string GetInstallAssetPath()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			return Application.streamingAssetsPath + "/InstallAssetBundle/" + CommonUtility.GetPlatFormName() + "/";
		}
		else
		{
			return "file://" + Application.streamingAssetsPath + "/InstallAssetBundle/" + CommonUtility.GetPlatFormName() + "/";
		}
	}

	public IEnumerator  WaitInit(bool force = false)
	{
		Debug.LogWarning(CommTime.GetNowTimeString() + " RefAssetVersionMgr WaitInit");
		Inited = false;
        bool exist = true;
		// On Android the install file is not checked and is assumed present.
		if(Application.platform == RuntimePlatform.Android)
		{
		}
		else
		{     
			// remove "file://" header in path
			exist = System.IO.File.Exists(GetInstallAssetPath().Substring(7) + "assetversion.txt");
		}
		
		if(DebugAsset.Use_InstalAsset && exist)
		{
			string localData = GetInstallAssetPath() + "assetversion.txt";
			// The remote step is started from the install load's callback, so the install entries
			// are in place before ReAdd uses them as its baseline.
			CoDelegator.Coroutine(
				WWWDownloadUtilty.Instance.AddDownloadAndWait("assetversion.txt", localData, 
				(WWW _www, EResult _result) => 
				{
					if(EResult.Success == _result && null != _www)
					{
						string assetInfo = _www.text;
						InitInstal(assetInfo);
					}
					else
					{
						Debug.LogError("Use_InstalAsset， 版本文件 加载失败");
					}
					WWWDownloadUtilty.Instance.ClearByShortUrl("assetversion.txt");

					CoDelegator.Coroutine(InitRemoteVersionInfo());
				},null)
			);
		}
		else
		{
			Debug.LogWarning("Not Use_InstalAsset");
			CoDelegator.Coroutine(InitRemoteVersionInfo());
		}

		// Polls once per frame; Inited is set only in InitRemoteVersionInfo, so the caller keeps
		// waiting through CDN retries and the retry prompt.
		while(!Inited)
		{
			yield return null;
		}

		Debug.LogWarning(CommTime.GetNowTimeString() + " RefAssetVersionMgr WaitInit Inited");
	}

	private IEnumerator  InitRemoteVersionInfo()
	{
		yield return null;

		Debug.LogWarning(CommTime.GetNowTimeString() + " InitRemoteVersionInfo Start");
		if(DebugAsset.Use_DownloadAsset == false)
		{
			Debug.LogWarning("Not Use_DownloadAsset");
			Inited = true;

			yield break;
		}
		
		// When ClientVersionMgr already matched the server's asset version, its copy of the list
		// is merged without a download, and ReAdd's result is not checked.
		if(Singleton<ClientVersionMgr>.Instance.assetVersionSuccess == true)
		{
			Debug.LogWarning("服务端和本地资源版本号完全匹配.");
			ReAdd(Singleton<ClientVersionMgr>.Instance.serverAssetVersion);				
			Inited = true;
			yield break;
		}

		string url = GetRemoteBasePath() + "assetversion.txt";
		yield return CoDelegator.Coroutine(
			WWWDownloadUtilty.Instance.AddDownloadAndWait("assetversion.txt", url, 
			(WWW _www, EResult _result) => 
			{
				// Message keys: $resTxtfail when the download itself failed, $resfail when the
				// text arrived but ReAdd rejected it.
				string message = "$resTxtfail";
				if(EResult.Success == _result && null != _www)
				 {
					message = "$resfail";
					string assetInfo = _www.text;
					if(ReAdd(assetInfo))
					{
						Inited = true;
						WWWDownloadUtilty.Instance.ClearByShortUrl("assetversion.txt");
						Debug.LogWarning(CommTime.GetNowTimeString() + " InitRemoteVersionInfo End");
						return;
					}
				}
			
				// Each failure moves to the next CDN and re-runs this coroutine until the list
				// wraps; after that the user's retry starts again from the first CDN.
				SetNextCdn();	//如果当前下载失败，就下载备份CDN下的文件，next=0时，已经把CDN中地址都下载过一遍了
				if(_isUsedAllCdn==false)
				{
					Debug.LogError(url + "失败启动备份cdn" + GetRemoteBasePath() + "下载尝试");
					CoDelegator.Coroutine(InitRemoteVersionInfo());
				}
				else
				{
					Debug.LogError(url + "失败已尝所有备选cdn" );
					BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
						GameMessage.GetLang(message),
						string.Empty,
						"$retry",
						null,
						()=>{
							CoDelegator.Coroutine(InitRemoteVersionInfo());
							}
						);
				}

				WWWDownloadUtilty.Instance.ClearByShortUrl("assetversion.txt");
				return;
			}
		,null));
	}
	
	private void InitInstal(string assetInfo)
	{
		Debug.LogWarning("RefAssetVersionMgr InitInstal");
		// Empty text returns before anything is cleared, so both tables keep their contents.
		if(assetInfo == null || string.Empty.Equals(assetInfo))
		{
			Debug.LogError("RefAssetVersionMgr Init Failed");
			return;
		}
		instalAssetVersions.Clear();
		
		Dictionary<string, Dictionary<string, string>> de = D2TableMgr.LoadTableByText("RefAssetVersion", assetInfo, 2, 3);
		BaseRefDataMgr<RefDataMgr>.LoadByTable(instalAssetVersions, de);

		string url = GetInstallAssetPath();
		// Install entries get URLs under the streaming-assets install folder and are flagged as
		// coming from the install.
		foreach(var key in instalAssetVersions.Keys)
		{
			instalAssetVersions[key].SetUrl(url + instalAssetVersions[key].Path);
			instalAssetVersions[key].SetFromInstal(true);
		}

		InitByInstal();
		RefreshAssetVersionByPriority();
		Debug.Log(string.Format("After InitInstal, cnt: {0}, maxPriority: {1}", assetVersions.Count, MaxPriority));
	}

	private void InitByInstal()
	{
		MaxPriority = 0;
		assetVersions.Clear();

		foreach(var key in instalAssetVersions.Keys)
		{
			RefAssetVersion ver = instalAssetVersions[key];
			// Renaming refdata rows to LocalAssetMgr.ab_refdata changes the object shared with
			// instalAssetVersions; Add throws if two rows end up on the same path.
			if(ver.Path.StartsWith("refdata"))
			{
				ver.Path = LocalAssetMgr.ab_refdata;
			}
			assetVersions.Add(ver.Path, ver);
		}
	}

	private bool ReAdd(string assetInfo)
	{
		Debug.LogWarning("RefAssetVersionMgr ReAdd");
		if(assetInfo == null || string.Empty.Equals(assetInfo))
		{
			Debug.LogError("RefAssetVersionMgr Add Failed");
			// Empty text counts as success and leaves assetVersions as it was.
			return true;
		}

		Dictionary<string, Dictionary<string, string>> de = D2TableMgr.LoadTableByText("RefAssetVersion", assetInfo, 2, 3);
		Dictionary<string,RefAssetVersion> downloadAssetVersions = new Dictionary<string, RefAssetVersion>();
		BaseRefDataMgr<RefDataMgr>.LoadByTable(downloadAssetVersions, de);
		
		//更新一次，避免reload，出现的问题
		InitByInstal();

		//更新

		string url = GetRemoteBasePath();
		// Because assetVersions was just rebuilt from the install table, remote rows are compared
		// with install versions, not with an earlier remote merge.
		foreach(var key in downloadAssetVersions.Keys)
		{
			RefAssetVersion resVer = downloadAssetVersions[key];
			if(resVer.Path.StartsWith("refdata"))
			{
				resVer.Path = LocalAssetMgr.ab_refdata;
			}
			resVer.SetUrl(url + resVer.Path);
			RefAssetVersion oldVer = null;
			// Other paths take the remote row only when it is strictly newer: install v3 with
			// remote v5 switches to the remote row and its CDN URL, while remote v2 keeps the
			// install row. Paths missing locally are added.
			if(assetVersions.TryGetValue(resVer.Path, out oldVer))
			{
				// Whether this branch runs depends on the value of LocalAssetMgr.ab_refdata after
				// the rename; a refdata row is replaced only when its version differs and equals
				// LocalAssetMgr.version_refdata.
				if(resVer.Path.StartsWith("refdata"))
				{
					if(resVer.Version != oldVer.Version && resVer.Version == LocalAssetMgr.version_refdata)
					{
						assetVersions[resVer.Path] = resVer;
					}
					else
					{
						Debug.LogWarning("refdata版本号：" + resVer.Version + "不符要求");
					}
				}
				else if(resVer.Version > oldVer.Version)
				{
					//比当前版本高的
					assetVersions[resVer.Path] = resVer;
				}
			}
			else
			{
				assetVersions.Add(resVer.Path, resVer);
			}
		}

		//数据过滤
		for(int i = 0; i <Singleton<ClientVersionMgr>.Instance.needUpdateList.Count; ++i)
		{
			// Each needUpdateList entry must be present with at least the needed version; a miss
			// returns false, which makes InitRemoteVersionInfo try the next CDN, without
			// regrouping priorities.
			RefAssetVersion need = Singleton<ClientVersionMgr>.Instance.needUpdateList[i];

			RefAssetVersion resVer = null;
			if(assetVersions.TryGetValue(need.Path, out resVer))
			{
				if(resVer.Version < need.Version)
				{
					Debug.LogError(resVer.Path + "当前需要" + need.Version);
					return false;
				}
			}
			else
			{
				Debug.LogError(need.GetUrl() + "取不到需要的文件：" + need.Path);
				return false;
			}
		}

		RefreshAssetVersionByPriority();
		Debug.Log(string.Format("RefAssetVersionMgr, cnt: {0}, maxPriority: {1}", assetVersions.Count, MaxPriority));
		return true;
	}



	private void RefreshAssetVersionByPriority()
	{
		// Rebuilds the groups from scratch; MaxPriority ends as the highest Priority seen, never
		// below 0.
		MaxPriority = 0;
		priorityVersions.Clear();
		foreach(var ass in assetVersions.Values)
		{
			
			Dictionary<string, RefAssetVersion> value = null;
			if(false == priorityVersions.TryGetValue(ass.Priority, out value))
			{
				value = new Dictionary<string, RefAssetVersion>();
				priorityVersions.Add(ass.Priority, value);
			}

			if(false == value.ContainsKey(ass.Path))
			{
				value.Add(ass.Path, ass);
			}
			if(ass.Priority > MaxPriority)
			{
				MaxPriority = ass.Priority;
			}
		}
	}

	public List<RefAssetVersion> FilterToPriority(int cur)
	{
		List<RefAssetVersion> list = new List<RefAssetVersion>();
		// Gathers groups 1 through cur, e.g. cur 2 returns the priority 1 and 2 entries; entries
		// with priority 0 or below are never returned.
		for(int i = 1; i <= cur; i++)
		{
			Dictionary<string, RefAssetVersion> value = null;
			if(priorityVersions.TryGetValue(i, out value))
			{
				list.AddRange(value.Values);
			}
		}
		return list;
	}

	public List<RefAssetVersion> GetPriorityList(int cur)
	{
		List<RefAssetVersion> list = new List<RefAssetVersion>();
		Dictionary<string, RefAssetVersion> value = null;
		// Only the exact priority is returned; an unknown one gives an empty list.
		if(priorityVersions.TryGetValue(cur, out value))
		{
			list.AddRange(value.Values);
		}
		return list;
	}
	
}
