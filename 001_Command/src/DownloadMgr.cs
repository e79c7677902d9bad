using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads the asset packages of the version table (RefAssetVersionMgr) by priority group:
/// WaitPrority fetches every group up to the given one before the caller goes on; packages marked
/// DelayDown are not fetched then but kept in delayDownLoadList, for the download window that the
/// guide opens later.
/// </summary>
public class DownloadMgr : Singleton<DownloadMgr>
{
    public List<RefAssetVersion> delayDownLoadList = new List<RefAssetVersion>();

    public IEnumerator WaitPrority(int _priority)
    {
        // Without downloads the packages come from the install or the local resources.
        if (!DebugAsset.Use_DownloadAsset)
            yield break;

        foreach (RefAssetVersion ver in Singleton<RefAssetVersionMgr>.Instance.FilterToPriority(_priority))
        {
            if (!ver.Enable() || !ver.NeedPreload() || ver.IsFromInstal() || ver.IsDownloadedWWW())
                continue;
            if (ver.DelayDown)
            {
                if (!delayDownLoadList.Contains(ver))
                    delayDownLoadList.Add(ver);
                continue;
            }
            yield return CoDelegator.Coroutine(WWWDownloadUtilty.Instance.AddDownloadAndWait(ver.Path, ver.GetUrl(),
                (WWW _www, EResult _result) =>
                {
                    if (_result != EResult.Success)
                        Debug.LogError("DownloadMgr download failed: " + ver.GetUrl());
                    WWWDownloadUtilty.Instance.ClearByShortUrl(ver.Path);
                }, null, ver.Version));
        }
    }

    /// <summary>
    /// Every priority group of the version table.
    /// </summary>
    public IEnumerator LaunchWait()
    {
        yield return CoDelegator.Coroutine(WaitPrority(Singleton<RefAssetVersionMgr>.Instance.MaxPriority));
    }

    /// <summary>
    /// The postponed packages go back to their priority group, so the next wait fetches them.
    /// </summary>
    public void ResetDefaultPriority()
    {
        foreach (RefAssetVersion ver in delayDownLoadList)
            ver.DelayDown = false;
        delayDownLoadList.Clear();
    }

    public void ClearMemory()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
