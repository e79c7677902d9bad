using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches the asset packages that were put off at start (DownloadMgr.delayDownLoadList) with a
/// progress bar and a tip, then closes and runs the caller's continuation.
/// </summary>
public class DownLoadWindow : BaseWindowWrapper<DownLoadWindow>
{
    private UIProgressBar progress;
    private UILabelEx lblProgress;
    private UILabelEx lblTip;
    private Action onFinish;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        progress = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_Download");
        lblProgress = uiPrefab.GetChildControl<UILabelEx>("UIPrg_Download/Lbl_Progress");
        lblTip = uiPrefab.GetChildControl<UILabelEx>("Lbl_Tip");
    }

    public void OpenWindow()
    {
        ContinueOpen(null);
    }

    public void ContinueOpen(Action _onFinish)
    {
        onFinish = _onFinish;
        DoOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        uiWindow.StartCoroutine(DownLoad());
    }

    private IEnumerator DownLoad()
    {
        RefDownloadTip tip = RefDownloadTip.RandomTips();
        lblTip.text = tip != null ? tip.Tip : string.Empty;
        int total = Singleton<DownloadMgr>.Instance.delayDownLoadList.Count;
        progress.value = 0f;
        lblProgress.text = string.Format("0/{0}", total);
        // The put-off packages go back to their groups and are fetched with them.
        Singleton<DownloadMgr>.Instance.ResetDefaultPriority();
        yield return CoDelegator.Coroutine(Singleton<DownloadMgr>.Instance.LaunchWait());
        progress.value = 1f;
        lblProgress.text = string.Format("{0}/{0}", total);
        DoClose();
        if (onFinish != null)
        {
            Action finish = onFinish;
            onFinish = null;
            finish();
        }
    }
}
