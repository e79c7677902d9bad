/*
 * Queues asset downloads, runs them through Unity's WWW and caches each finished WWW under its
 * short key. A caller goes through AddDownloadInSeconds or one of its wrappers, which answers from
 * the cache, merges into an in-flight request with the same key, or queues a new DownloadInfo.
 * Update then starts queued entries as coroutines while fewer than maxDownloads are running. A
 * failed attempt is requeued until its retries run out, and late attempts switch to an HTTP fetch
 * into local storage followed by a WWW load of that copy. The queue, the in-flight map and the
 * running count are shared by all these paths, and each path that ends an attempt decrements
 * downloadThreads.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


public class WWWDownloadUtilty : MonoBehaviour {

    public static bool nowDownLoad = true;
    /// <summary>
    /// Handle given back to a caller, holding the request's key, URL, callbacks and version; it is
    /// a separate object from the DownloadInfo that the queue uses.
    /// </summary>
    public class DownloadID {
        public string shortURL = string.Empty;
        public string url = string.Empty;
        public Action<WWW, EResult> onComplete;
        public Action<float> onProgressUpdate;
        public int version;

        public DownloadID(string _shortURL, string _url, Action<WWW, EResult> _completeCallback, Action<float> _progressCallback, int _version = 0) {
            shortURL = _shortURL;
            url = _url;
            onComplete = _completeCallback;
            onProgressUpdate = _progressCallback;
            version = _version;
        }
    }

    /// <summary>
    /// Per-key state that lives from queueing until success, final failure, timeout or
    /// cancellation, and is reused across retries.
    /// </summary>
    public class DownloadInfo {
        public string shortURL = string.Empty;
        public string url = string.Empty;
        /// <summary>
        /// Zero or negative means no timeout, because Download checks timeout &gt; 0 only.
        /// </summary>
        public float timeout = -1;
        public Action<WWW, EResult> onComplete;
        public Action<float> onProgressUpdate;
        public int version;
        public int retry = 3;
        /// <summary>
        /// When true, Update routes the next attempt through HTTP, and progress is reported in the
        /// upper half (0.5 to 1) of the range.
        /// </summary>
        public bool wwwFail = DebugFile.UseHttpDownLoad;
        /// <summary>
        /// Keeps the URL the caller gave, because a successful HTTP fetch overwrites url with the
        /// local copy's path.
        /// </summary>
        public string recordUrl = string.Empty;
        public DownloadInfo(string _shortURL, string _url, float _timeout, Action<WWW, EResult> _completeCallback, Action<float> _progressCallback, int _version = 0) {
            shortURL = _shortURL;
            url = _url;
            timeout = _timeout;
            onComplete = _completeCallback;
            onProgressUpdate = _progressCallback;
            version = _version;
            recordUrl = _url;     
        }

        public void ResetUrl()
        {
            url = recordUrl;
        }
    }

    /// <summary>
    /// Finished downloads by short key; AddDownloadInSeconds answers from here before anything
    /// else.
    /// </summary>
    private Dictionary<string, WWW> cached = new Dictionary<string, WWW>();
    /// <summary>
    /// Holds an entry for every key that is queued or running, including between retries, so a
    /// repeated request joins it instead of starting twice.
    /// </summary>
    protected Dictionary<string, DownloadInfo> processingDownloads = new Dictionary<string, DownloadInfo>();
    protected List<DownloadInfo> pendingDownloads = new List<DownloadInfo>();
    public int maxDownloads = 10;
    /// <summary>
    /// Attempts currently running: raised when a coroutine starts its transfer and lowered by
    /// whichever path ends that attempt.
    /// </summary>
    protected int downloadThreads = 0;    

    private static WWWDownloadUtilty _instance = null;

    public static WWWDownloadUtilty Instance 
    {
        get { return _instance; }
        set { _instance = value; }
    }

    // The first scene's object holds this component; nothing else sets Instance.
    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Swaps the file name for its entry in fileRenameList, e.g. with "x.ab" mapped to "y.ab",
    /// "a/b/x.ab" becomes "a/b/y.ab"; string.Replace changes every occurrence of the name in the
    /// path, not only the last part.
    /// </summary>
    public static string ChangeResourcePath(string _path)
    {
        string fileName = Path.GetFileName(_path);
        string result ;
        if(fileRenameList.TryGetValue(fileName , out result))
        {
            return _path.Replace(fileName , result);
        }

        return _path;
    }

    public bool Init(){
        if(initialized) return true;

        initialized = true;
        return true;
    }

    private void Update()
    {
        if (pendingDownloads.Count > 0)
        {
            // The free slot count is worked out once before the loop; if downloadThreads is at or
            // above maxDownloads, nothing starts this frame.
            for (int count = maxDownloads - downloadThreads,i = 0; i < count; i++)
            {
                if (pendingDownloads.Count > 0)
                {
                    DownloadInfo info = pendingDownloads[0];
                    pendingDownloads.RemoveAt(0);

                     // Only entries marked wwwFail go to HTTP, and only while the global switches
                     // allow it; files under the install folder are local, so they get WWW again.
                     if (info.wwwFail &&  nowDownLoad && !PluginSingleton<VersionMgr>.Instance.closeHttpDownLoad)
                     {
                         if (info.url.StartsWith(GetInstallPath()))
                         {
                             UnityEngine.Debug.Log("本地www下载失败了，仍然使用www尝试");
                             StartCoroutine(Download(info));
                         }
                         else
                         {
                             UnityEngine.Debug.Log("远程下载失败了，仍然使用http尝试");
                             StartCoroutine(DownloadWithHttp(info));
                         }
                     }
                     else
                     {
                         StartCoroutine(Download(info));
                     }
                }
            }
        }
    }

    private string GetInstallPath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.streamingAssetsPath + "/InstallAssetBundle/";
        }

        return "file://" + Application.streamingAssetsPath + "/InstallAssetBundle/";
    }

    void OnDestroy(){
        StopAllCoroutines();
        CancelInvoke();
    }

    /// <summary>
    /// Fetches the file into local storage and then hands over to Download for the local copy, so
    /// one attempt counts as one thread and covers the whole progress range.
    /// </summary>
    IEnumerator DownloadWithHttp(DownloadInfo _info)
    {
        if (quitting) yield break;
        bool isDownLoadFinish = false;
        bool isSuccess = false;
        float startTime = System.DateTime.UtcNow.Ticks;
        // A retry after a failed local load would otherwise fetch from the local path that the
        // last success wrote into url.
        _info.ResetUrl();
        downloadThreads++;
        #region 日志
        UnityEngine.Debug.Log("http Download Start :" + _info.url + "/version:" + _info.version);
        #endregion
        
        PluginSingleton<DownloadAssetBundle>.Instance.DownloadAllFile(_info.url, LocalSave.GetLocalPath() + _info.shortURL , (_result)=>
        {
            if (_result != EResult.Success)
            {
                Debug.LogError(string.Format("使用Http下载 {0} 失败",_info.shortURL));
            }else
            {
                Debug.Log(string.Format("使用Http下载 {0} 成功",_info.shortURL));
                isSuccess = true;
            }
            isDownLoadFinish = true;
        });
	
        while (!isDownLoadFinish)
        {
            if(_info.onProgressUpdate != null)
			{
				// HTTP progress fills the first half of the range; the WWW load that follows fills
				// the second half.
				_info.onProgressUpdate(PluginSingleton<DownloadAssetBundle>.Instance.progress / 2f);
			}
			
			yield return null;
        }


        if (!isSuccess)
        {
            Debug.Log("http Failed Done" + _info.url);
            // DownloadFailed lowers downloadThreads itself, so the decrement below is only for the
            // success path.
            DownloadFailed(_info, null);
            yield break;
        }
        // Released before Download starts, because Download takes a slot again.
        downloadThreads--;
        _info.url = LocalSave.GetWWWLoadLocalPath() + _info.shortURL;
        StartCoroutine(Download(_info));
    }

    /// <summary>
    /// Runs one WWW attempt and ends it in exactly one of four ways: success, DownloadFailed,
    /// DownloadTimeout or DownloadCancelled.
    /// </summary>
    IEnumerator Download(DownloadInfo _info){
        if (quitting) yield break;

        WWW www;
        // A positive version goes through Unity's versioned cache; zero or below always fetches
        // fresh.
        if(_info.version > 0){
            www = WWW.LoadFromCacheOrDownload(_info.url, _info.version);
        }else{
            www = new WWW(_info.url);
        }
		
        downloadThreads++;
        float timer = 0f;
        #region 日志
        UnityEngine.Debug.Log("Download Start :" + _info.url + "/version:" + _info.version);
        #endregion
        
       
        while(!www.isDone){
            if (www.error != null)
            {
                #region 日志
                UnityEngine.Debug.Log("Failed not Done" + _info.url);
                #endregion
                
                DownloadFailed(_info, www);
                www = null;
                yield break;
            }

            // A null callback means the download was cancelled; it is kept for up to about five
            // seconds while it has barely started, so a new request for the same key can revive it
            // by adding a callback.
            if (_info.onComplete == null)
            {
                // to make download thread sleep
                www.threadPriority = ThreadPriority.Low;
				
				float timer2 = 0;
				while(timer2 <= 5f && www.progress <= 0.1f){
					yield return null;
					if(_info.onComplete != null)
						break;
					timer2 += Time.deltaTime;
				}
                if (_info.onComplete == null){
                    DownloadCancelled(_info, www);
                    www = null;
                    yield break;
                } 
            }
            if(_info.onProgressUpdate != null)
			{
				// Example: on an attempt after HTTP, a WWW progress of 0.4 reports 0.5 + 0.2 =
				// 0.7.
				_info.onProgressUpdate(_info.wwwFail ? 0.5f + www.progress / 2f : www.progress);
			}
			yield return null;

			timer += Time.deltaTime;
            if(_info.timeout > 0f && timer >= _info.timeout){
                www.threadPriority = ThreadPriority.Low;
                // A download that has barely started gets five more seconds, and the timeout is
                // reported after that wait whatever its state.
                if(www.progress <= 0.1f && !www.isDone && www.error == null){
                    yield return new WaitForSeconds(5f);
                }
                DownloadTimeout(_info, www);
                www = null;
                yield break;
            }
        }

        yield return www;
            
        if (www.error != null)
        {
            #region 日志
            UnityEngine.Debug.Log("Failed Done" + _info.url + www.error);
            #endregion
            
            DownloadFailed(_info, www);
            www = null;
            yield break;
        }

        if (_info.onProgressUpdate != null)
        {
            _info.onProgressUpdate(_info.wwwFail ? 0.5f + www.progress / 2f : www.progress);
        }
            
        // Cached and removed from the in-flight map before the callback, so a callback that asks
        // for the same key again gets the cached result.
        AddCache(_info.shortURL, www);
        processingDownloads.Remove(_info.shortURL);
        downloadThreads--;

        if (_info.onComplete != null)
        {
            _info.onComplete(www, EResult.Success);
        }
    }

    protected void DownloadTimeout(DownloadInfo _info, WWW _www){
        UnityEngine.Debug.LogError("Failed to download " + _info.url + ", Time Out.");
        processingDownloads.Remove(_info.shortURL);
        if (_info.onComplete != null)
        {
            _info.onComplete(null, EResult.TimeOut);
        }
        downloadThreads--;
        UnloadWWW(_www);
    }
		
    protected void DownloadFailed(DownloadInfo _info, WWW _www){
        string errorString = _www != null? _www.error:"http fail";
        // With the default retry of 3 there are up to four attempts: the second failure leaves
        // retry at 1 and sets wwwFail, so the last two attempts go through HTTP for remote URLs;
        // the fourth failure is reported.
        if(_info.retry > 0){
            _info.retry = _info.retry-1;
			
			if (!_info.wwwFail)
			{
				_info.wwwFail = _info.retry <= 1;
			}
				
            // Requeued at the back while the entry stays in processingDownloads, so new requests
            // for the key still join this attempt.
            pendingDownloads.Add(_info);
            downloadThreads--;
            #region 日志
            UnityEngine.Debug.LogError("Failed to download retry: " + _info.url + ", " + errorString);
            #endregion
            
            UnloadWWW(_www);
            return;
        }
        UnityEngine.Debug.LogError("Failed to download " + _info.url + ", " + errorString);
        processingDownloads.Remove(_info.shortURL);
        if (_info.onComplete != null)
        {
            _info.onComplete(null, EResult.Failed);
        }
        downloadThreads--;
        UnloadWWW(_www);
    }
		
    /// <summary>
    /// Ends the attempt without any callback, because the callbacks were cleared to cancel it.
    /// </summary>
    protected void DownloadCancelled(DownloadInfo _info, WWW _www){
        processingDownloads.Remove(_info.shortURL);
        downloadThreads--;
        UnloadWWW(_www);
    }
		
    private void UnloadWWW(WWW www){
        if(www == null) return;
        
        try
        {
			if(null != www.assetBundle)
			{
				// Unload(false) frees the bundle but leaves objects already loaded from it in
				// place.
				www.assetBundle.Unload(false);
		
			}
        }
        catch
        {
            // catch exception incase download has been cancelled
        }      
        www.Dispose();
    }

    public bool IsIdle()
    {
        // processingDownloads also holds queued keys, so this is true only when nothing is queued,
        // running or waiting to retry.
        return pendingDownloads.Count == 0 && processingDownloads.Count == 0;
    }
    
    /// <summary>
    /// A timeout of -1 means the download never times out.
    /// </summary>
    public DownloadID AddDownload(string _shortURL, string _url, Action<WWW, EResult> _onComplete, Action<float> _onProgressUpdate = null, int _version = 0){
        return AddDownloadInSeconds(_shortURL, _url, -1f, _onComplete, _onProgressUpdate, _version);
    }

    /// <summary>
    /// Coroutine that yields until the callback fires, checking every frame or every _interval
    /// seconds; a _timeout of 0 means no timeout.
    /// </summary>
    public IEnumerator AddDownloadAndWait(string _shortURL, string _url, Action<WWW, EResult> _onComplete, Action<float> _onProgressUpdate = null, int _version = 0,
		float _timeout = 0f, float _interval = 0f){
		bool finished = false;
		AddDownloadInSeconds(_shortURL, _url, _timeout, (WWW _www, EResult _result) => {
			_onComplete(_www, _result);
			finished = true;
		}, _onProgressUpdate, _version);
		while(!finished){
			if(_interval <= 0)
				yield return null;
			else
				yield return new WaitForSeconds(_interval); 
		}
		yield break;
    }
		
    public DownloadID AddDownloadInSeconds(string _shortURL, string _url, float _timeout, Action<WWW, EResult> _onComplete, Action<float> _onProgressUpdate = null, int _version = 0){ 
        if(_onComplete == null){
            UnityEngine.Debug.LogError("The _onComplete can not be null");
            return null;
        }

        WWW web;
        // A cache hit completes at once, reports full progress and returns no handle.
        if (cached.TryGetValue(_shortURL, out web))
        {
            if (_onProgressUpdate != null)
            {
                _onProgressUpdate(1f);
            }
            if (_onComplete != null)
            {
                _onComplete(web, EResult.Success);
            }
            return null;
        }

        DownloadInfo info = null;

        
        if(processingDownloads.TryGetValue(_shortURL, out info)){
            if(info.timeout > 0){
                // The looser timeout wins: an existing 10 s with a new 30 s becomes 30 s, and a
                // new request without a timeout removes it.
                if(_timeout <= 0 || info.timeout < _timeout){
                    info.timeout = _timeout;
                }
            }
            // Adding to a null delegate gives the new callback, which is how a cancelled but still
            // running download comes back.
            info.onComplete += _onComplete;
            if(_onProgressUpdate != null){
                info.onProgressUpdate += _onProgressUpdate;
            }
            return new DownloadID(_shortURL, _url, _onComplete, _onProgressUpdate, _version);
        }

        info = new DownloadInfo(_shortURL, _url,  _timeout, _onComplete, _onProgressUpdate, _version);
        processingDownloads[_shortURL] = info;
        pendingDownloads.Add(info);

        // Called straight away so the new entry can start in this frame instead of waiting for the
        // next Update.
        Update();
		
        return new DownloadID(_shortURL, _url, _onComplete, _onProgressUpdate, _version);
    }
		
    /// <summary>
    /// Clears the callbacks of every known download and then waits until no attempt is running;
    /// each running attempt stops by way of Download's cancellation check.
    /// </summary>
    public IEnumerator WaitStopAll(){
        foreach(DownloadInfo info in processingDownloads.Values){
            CancelDownload(info);
        }
        while(downloadThreads > 0){
            yield return null;
        }
    }

    /// <summary>
    /// Only clears callbacks; the entry stays queued or running until Download sees the null
    /// callback and cancels it.
    /// </summary>
    public void CancelDownload(DownloadInfo info){
        info.onComplete = null;
        info.onProgressUpdate = null;
    }

    public WWW GetCachedWWW(string shortUrl)
    {
        WWW result = null;
        cached.TryGetValue(shortUrl, out result);

        return result;
    }

    public void AddCachedWWW(string shortUrl, WWW _www)
    {
        // Dictionary.Add throws on a key that is already present, unlike AddCache, which leaves
        // the existing entry.
        cached.Add(shortUrl, _www);
    }

    public void AddCache(string shortUrl, WWW www)
    {
        UnityEngine.Debug.LogWarning("WWWDownloadUtilty AddCache shortUrl : " + shortUrl);
        if (!cached.ContainsKey(shortUrl))
        {
            cached.Add(shortUrl, www);

        }
    }

    public void ClearAllByPre(string prefix = "")
    {
        List<string> needKeyList = new List<string>();
        // Keys are copied first because ClearByShortUrl removes entries, and changing a dictionary
        // while enumerating it throws.
        needKeyList.AddRange(cached.Keys);
        foreach (string key in needKeyList)
        {
            if(prefix == string.Empty)
            {
                ClearByShortUrl(key);
            }
            else if(key.StartsWith(prefix))
            {
                ClearByShortUrl(key);
            }
        }
    }

    public void ClearByShortUrl(string shortUrl)
    {
        WWW www = null;
        if (!cached.ContainsKey(shortUrl))
        {
            shortUrl = ChangeResourcePath(shortUrl);
        }

        if (cached.TryGetValue(shortUrl, out www))
        {
            
            ReleaseWWW(www);
            cached.Remove(shortUrl);
            UnityEngine.Debug.LogWarning("WWWMgr ClearCache shortUrl : " + shortUrl);
        }
    }

    private void ReleaseWWW(WWW www , bool unload = false)
    {
        if (www != null)
        {
            try
            {
                if(www.assetBundle != null)
                {
                    // With unload false, objects already loaded from the bundle are kept.
                    www.assetBundle.Unload(unload);
                }
            }
            catch
            {
                // catch exception incase download has been cancelled
            }
            www.Dispose();
        }
    }

    public static bool initialized = false;
    public static bool quitting = false;
    /// <summary>
    /// Maps a file name to the name that ChangeResourcePath puts in its place.
    /// </summary>
    public static Dictionary<string, string> fileRenameList = new Dictionary<string, string>();
}
