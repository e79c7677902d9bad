using UnityEngine;

/// <summary>
/// Loads one asset by name from an asset package that the downloader holds (cached by its short
/// URL, e.g. "refdata.unity3d").
/// </summary>
public class AssetBundleMgr : Singleton<AssetBundleMgr>
{
    /// <summary>
    /// Null when the package is not loaded or holds no asset of that name and type. Without
    /// _keepBundle the package is released after the load; _unloadAll also frees what was loaded
    /// from it.
    /// </summary>
    public T LoadAsset<T>(string _bundle, string _name, bool _keepBundle, bool _unloadAll) where T : Object
    {
        WWW www = WWWDownloadUtilty.Instance.GetCachedWWW(_bundle);
        if (www == null || www.assetBundle == null)
            return null;

        T asset = null;
        foreach (Object obj in www.assetBundle.LoadAll())
        {
            if (obj.name == _name && obj is T)
            {
                asset = (T)obj;
                break;
            }
        }
        if (!_keepBundle)
        {
            if (_unloadAll)
                www.assetBundle.Unload(true);
            WWWDownloadUtilty.Instance.ClearByShortUrl(_bundle);
        }
        return asset;
    }
}
