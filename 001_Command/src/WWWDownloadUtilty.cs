/*
 * Queues URL downloads, runs up to maxDownloads of them at once as coroutines, and caches each
 * finished WWW under a short key. Callers go through AddDownload, AddDownloadInSeconds or
 * AddDownloadAndWait. A new key is recorded in processingDownloads and appended to
 * pendingDownloads, and Update starts queued entries as Download coroutines while slots are free.
 * A later request for a key already in progress adds its callbacks to the existing entry instead
 * of starting a second transfer. Cached WWW objects stay until ClearByShortUrl or ClearAllByPre
 * disposes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class WWWDownloadUtilty : MonoBehaviour {
	public static bool initialized;
	public static bool quitting;

	protected int downloadThreads = 0;

	/// <summary>
	/// Finished downloads by short key; later requests for a key found here get this WWW back at
	/// once.
	/// </summary>
	private Dictionary<string, WWW> cached = new Dictionary<string, WWW>();
	/// <summary>
	/// Entries that are queued or running, by short key, so that duplicate requests join one entry;
	/// a retried entry stays in it.
	/// </summary>
	protected Dictionary<string, DownloadInfo> processingDownloads = new Dictionary<string, DownloadInfo>();
	/// <summary>
	/// First-in, first-out queue read by Update.
	/// </summary>
	protected List<DownloadInfo> pendingDownloads = new List<DownloadInfo>();
	public int maxDownloads = 10;

	/// <summary>
	/// Returned to callers as a copy of the request values; it is not the DownloadInfo that the
	/// queue uses.
	/// </summary>
	public class DownloadID{
		public string shortURL = string.Empty;
		public string url = string.Empty;
		public Action<WWW,EResult> onComplete;
		public Action<float> onProgressUpdate;
		public int version;

		public DownloadID( string _shortURL, string _url, Action<WWW,EResult> _completeCallback, Action<float> _progressCallback, int _version=0 ){
			shortURL = _shortURL;
			url = _url;
			onComplete = _completeCallback;
			onProgressUpdate = _progressCallback;
			this.version = _version;
		}
	}

	public class DownloadInfo {
		public string shortURL = string.Empty;
		public string url = string.Empty;
		public float timeout = -1f;
		/// <summary>
		/// Number of requeues after an error, so the default of 3 allows up to four attempts.
		/// </summary>
		public int retry = 3;	
		/// <summary>
		/// Multicast delegate; joining requests append their callbacks here.
		/// </summary>
		public Action<WWW,EResult> onComplete;
		public Action<float> onProgressUpdate;
		public int version;

		public DownloadInfo( string _shortURL, string _url, float _timeout, Action<WWW,EResult> _completeCallback, Action<float> _progressCallback, int _version=0 ){
			shortURL = _shortURL;
			url = _url;
			timeout = _timeout;
			onComplete = _completeCallback;
			onProgressUpdate = _progressCallback;
			this.version = _version;
		}
	}

	private static WWWDownloadUtilty _instance = null;
	public static WWWDownloadUtilty Instance { 
		get { 
			// Lazily adds the component to Launch.inst and marks it initialized; Awake also claims
			// _instance, so a component placed in a scene becomes the instance.
			if( null == _instance ) {
				_instance = NGUITools.AddMissingComponent<WWWDownloadUtilty>(Launch.inst);
				_instance.Init();
			}
            return _instance; 
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public bool Init() {
		if( initialized ) {
			return true;
		}
		
		initialized = true;
		return true;
	}

	void Update() {
		if( pendingDownloads.Count > 0 ) {
			// Free slots are worked out once per call: with 10 allowed, 7 running and 5 pending, 3
			// start and 2 wait.
			int freeThread = maxDownloads - downloadThreads;
			for( int i=0; i<freeThread; i++ ) {
				if( pendingDownloads.Count > 0 ) {
					DownloadInfo downloadInfo = pendingDownloads[0];
					pendingDownloads.RemoveAt( 0 );
					StartCoroutine( Download( downloadInfo ) );
				}
			}
		}
	}

	void OnDestroy() {
		StopAllCoroutines();
		CancelInvoke();
	}

	IEnumerator Download( DownloadInfo _info ) {
		if (quitting) {
			yield break;
		}		
	
		WWW www;
		// A positive version goes through Unity's cache keyed by URL and version; zero or less
		// always downloads.
		if( _info.version>0 ) {
			www = WWW.LoadFromCacheOrDownload( _info.url, _info.version );
		}
		else {
			www = new WWW( _info.url );
		}
		downloadThreads++;

		float timer = 0;
		
		Debug.Log ("Download Start :" + _info.url + "/version:" +  _info.version);
		while( !www.isDone ) {	
			if( www.error!=null ) {
				Debug.Log ("Failed not Done" + _info.url);
				DownloadFailed( _info, www );
				www = null;
				yield break;
			}
			// Once CancelDownload has cleared the callbacks, the transfer drops to low priority.
			// It waits up to about 5 seconds, or until progress passes 0.1, for a new request to
			// attach. If no callback was added by then, it is cancelled.
			if( _info.onComplete==null ) {
				//wait start download
				www.threadPriority = ThreadPriority.Low;
				float timer2 = 0;
				while( timer2<=5 && www.progress<=0.1f ) {
					yield return null;
					if( _info.onComplete!=null ) {
						break;
					}
					timer2 += Time.deltaTime;
				}
				
				if( _info.onComplete==null ) {
					DownloadCancelled( _info, www );
					www = null;
					yield break;
				}
			}
			if( _info.onProgressUpdate!=null ) {
				_info.onProgressUpdate( www.progress );
			}

			yield return null;

			timer += Time.deltaTime;
			// A timeout of zero or less means no limit. After the limit, a transfer still at or below
			// 0.1 progress gets 5 more seconds before the timeout is reported.
			if( _info.timeout>0 && timer >= _info.timeout ) {
				www.threadPriority = ThreadPriority.Low;
				if( www.progress<=0.1f && !www.isDone && www.error==null ) {
					yield return new WaitForSeconds( 5 );
				}
				// The caller gets TimeOut with a null WWW, for example after about 10 seconds with
				// a timeout of 10.
				DownloadTimeout( _info, www );
				www = null;
				yield break;
			}
		}
		
		yield return www;
		if( www.error!=null ) {
			Debug.Log ("Failed Done" + _info.url);
			DownloadFailed( _info, www );
			www = null;
			yield break;
			
		}

		if( _info.onProgressUpdate!=null ) {
			_info.onProgressUpdate( www.progress );
		}

		AddCache( _info.shortURL, www );
		processingDownloads.Remove( _info.shortURL );
		downloadThreads--;
	
		if( _info.onComplete!=null ) {
			_info.onComplete( www, EResult.Success );
		}
	}

	protected void DownloadTimeout( DownloadInfo _info, WWW _www ) {
		Debug.LogError( "Failed to download " + _info.url + ", Time Out." );
		processingDownloads.Remove( _info.shortURL );
		if( _info.onComplete!=null ) {
			_info.onComplete( null, EResult.TimeOut );
		}
		downloadThreads--;
		UnloadWWW( _www );
	}

	protected void DownloadFailed( DownloadInfo _info, WWW _www ) {
		if( _info.retry>0 ) {
			_info.retry--;
			pendingDownloads.Add( _info );
			downloadThreads--;
			Debug.LogError( "Failed to download retry: " + _info.url + ", " + _www.error );
			UnloadWWW( _www );
		}
		else {
			Debug.LogError( "Failed to download " + _info.url + ", " + _www.error );
			processingDownloads.Remove( _info.shortURL );
			
			if( _info.onComplete!=null ) {
				_info.onComplete( null, EResult.Failed );
			}
			
			downloadThreads--;
			UnloadWWW( _www );
		}
	}

	/// <summary>
	/// No callback runs; the WWW is just released.
	/// </summary>
	protected void DownloadCancelled( DownloadInfo _info, WWW _www ) {
		processingDownloads.Remove( _info.shortURL );
		downloadThreads--;
		UnloadWWW( _www );
	}

	private void UnloadWWW( WWW www ) {
		if( www==null ) {
			return;
		}
		
		// Unload(false) keeps objects already loaded from the bundle; exceptions from the bundle
		// access are swallowed so Dispose still runs.
		try {
			if( null != www.assetBundle ) {
				www.assetBundle.Unload( false );
			}
		} catch { }
		
		www.Dispose();
	}
	
	public bool IsIdle() {
		return pendingDownloads.Count==0 && processingDownloads.Count==0; 
	}


	public DownloadID AddDownload( string _shortURL, string _url, Action<WWW,EResult> _onComplete, Action<float> _onProgressUpdate=null,int _version=0 ) {
		// A timeout of -1 means no time limit.
		return AddDownloadInSeconds( _shortURL, _url, -1, _onComplete, _onProgressUpdate,_version );
	}

	/// <summary>
	/// Yields until the wrapped callback has run. For a cached key that happens inside
	/// AddDownloadInSeconds, so the loop never yields. The default timeout of 0 means no limit.
	/// </summary>
	public IEnumerator AddDownloadAndWait( string _shortURL, string _url, Action<WWW,EResult> _onComplete, Action<float> _onProgressUpdate=null,int _version=0,float _timeout = 0.0f, float _interval=0.0f ) {
		bool finished = false;
		AddDownloadInSeconds( _shortURL, _url, _timeout, (WWW _www,EResult _result)=>{
			_onComplete( _www, _result );
			finished = true;
		}, _onProgressUpdate,_version );
		
		while( !finished ) {
			if( _interval<=0.0f ) {
				yield return null;
			}
			else {
				yield return new WaitForSeconds( _interval );
			}
		}
	}
	
	/// <summary>
	/// If the key is already cached, the callbacks run at once and null is returned. If it is in
	/// progress, the callbacks join the existing entry. Otherwise a new entry is queued.
	/// </summary>
	public DownloadID AddDownloadInSeconds( string _shortURL, string _url, float _timeout, Action<WWW,EResult> _onComplete, Action<float> _onProgressUpdate=null,int _version=0 ) {
		if( _onComplete==null ) {
			Debug.LogError( "The _onComplete can not be null" );
			return null;
		}
			
		//Check cached
		WWW www;
		if( cached.TryGetValue( _shortURL, out www ) ) {
			if( _onProgressUpdate!=null ) {
				_onProgressUpdate( 1 );
			}
			
			if( _onComplete!=null ) {
				_onComplete( www, EResult.Success );
			}
			
			return null;
		}

		//Check process
		DownloadInfo info;
		if( processingDownloads.TryGetValue( _shortURL, out info ) ) {
			// Merged timeouts keep the looser limit. If the existing limit is 10, a new 30 gives
			// 30 and a new -1 gives no limit; an entry with no limit keeps none. The existing URL
			// and version are kept.
			if( info.timeout>0 ) {
				if( _timeout<=0 || info.timeout<_timeout ) {
					info.timeout = _timeout;
				}
			}
			
			info.onComplete += _onComplete;
			if( _onProgressUpdate!=null ) {
				info.onProgressUpdate += _onProgressUpdate;
			}
			
			return new DownloadID( _shortURL, _url, _onComplete, _onProgressUpdate,_version );
		}
		
		//Add new
	 	info = new DownloadInfo( _shortURL, _url, _timeout, _onComplete, _onProgressUpdate,_version );
		processingDownloads[ _shortURL ] = info;
		pendingDownloads.Add( info );
		// Starts the download in this same frame when a slot is free.
		Update();
		
		return new DownloadID( _shortURL, _url, _onComplete, _onProgressUpdate,_version );
	}
	
	public IEnumerator WaitStopAll() {
		foreach( DownloadInfo info in processingDownloads.Values ) {
			CancelDownload( info );
		}
		
		while( downloadThreads>0 ) {
			yield return null;
		}
	}

	public void CancelDownload(DownloadInfo info)
	{
		info.onComplete = null;
		info.onProgressUpdate = null;
	}

	public WWW GetCachedWWW( string shortUrl ){
		WWW _www = null;
		cached.TryGetValue( shortUrl, out _www );
		return _www;
	}
	
	public void AddCachedWWW( string shortUrl ,WWW _www ){
		cached.Add( shortUrl, _www );
	}
	
	
	public void AddCache( string shortUrl, WWW www ) {
		
		Debug.LogWarning("WWWDownloadUtilty AddCache shortUrl : " + shortUrl);
		if( !cached.ContainsKey( shortUrl ) ) {
			cached.Add( shortUrl, www );
		}
	}

	public  void ClearAllByPre( string prefix="" ) {
		// The keys are copied first because ClearByShortUrl removes entries from cached during the
		// loop. An empty prefix clears all of them.
		List<string> list = new List<string>();
		list.AddRange(cached.Keys);
		foreach( string name in list ) {
			if( prefix==string.Empty ) {
				ClearByShortUrl( name );
			}
			else if( name.StartsWith( prefix ) ) {
				ClearByShortUrl( name );
			}
		}
	}
	
	public  void ClearByShortUrl( string shortUrl ) {
		WWW _find = null;

		if( cached.TryGetValue( shortUrl, out _find ) ) {
			ReleaseWWW( _find ,false);
			cached.Remove( shortUrl );
			Debug.LogWarning("WWWMgr ClearCache shortUrl : " + shortUrl);
		}
	}

	/// <summary>
	/// unload is passed to AssetBundle.Unload; true would also destroy objects loaded from the
	/// bundle, and ClearByShortUrl passes false.
	/// </summary>
	void ReleaseWWW( WWW www, bool unload=false ) {
		if( www!=null ) {
			try {
				if( www.assetBundle != null ) {
					www.assetBundle.Unload( unload );
				}
			} catch { }
			
			www.Dispose();
		}
	}
}
