/*
 * Loading screen shown between game stages. OpenLoadingWindow picks a variant from the stage being
 * left and the stage being entered. Login to city shows nothing, and city to or from guild shows a
 * guild animation. Other moves show a random tip and background, with an optional progress bar.
 * While open, the window listens for UpdateLoadingProgress messages and mirrors the percentage in
 * the label and slider; the listener is registered in OnOpen and removed in OnClose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingWindow : BaseWindowWrapper<LoadingWindow>
{
    private UILabelEx loadingTips;
    private UITexture loadingTexture;
    private UISliderEx sldProgress;
    private UILabel lblProgress;
    private GameObject guildLoading;


	protected override void OnInitCfg()
	{
		base.OnInitCfg();
		recordOpen = false;
		recordClose = false;
		sortWindow = false;//窗口多时穿插会闪，所以用sortWindow来强制设置窗口的层级。
	
	}

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        loadingTips = uiPrefab.GetChildControl<UILabelEx>("Loading_BG/Spt_LoadingTip");
        loadingTexture = uiPrefab.GetChildControl<UITexture>("Loading_BG");
        sldProgress = uiPrefab.GetChildControl<UISliderEx>("UIPrg_LoadingProgress");
        lblProgress = uiPrefab.GetChildControl<UILabelEx>("UIPrg_LoadingProgress/Lbl_Content");
        guildLoading = uiPrefab.GetChildControl<Transform>("Lbl_Guild").gameObject;

        Depth = 1;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        lblProgress.text = 0 + "%";
        sldProgress.value = 0;

        WinMsg.RegisterMsg(WinMsgType.UpdateLoadingProgress, OnUpdateProgress);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        // Clearing the background means a later opening whose material fails to load shows no
        // picture rather than the previous one.
        loadingTexture.mainTexture = null;
    }

    protected override void OnClose()
    {
        base.OnClose();
        WinMsg.UnregisterMsg(WinMsgType.UpdateLoadingProgress, OnUpdateProgress);
    }

    private void OnUpdateProgress(object[] _objs)
    {
        // The first argument must be a boxed int percentage; for example, 45 shows "45%" and sets
        // the slider to 0.45.
        int _progress = (int)_objs[0];
        lblProgress.text = _progress + "%";
        sldProgress.value = _progress / 100.0f;
    }

    public IEnumerator OpenLoadingWindow(GameStage _out, GameStage _enter)
    {
        // Moving from login to city opens nothing.
        if (_out == GameStage.Login && _enter == GameStage.City) yield break;
        if ((_out == GameStage.City && _enter == GameStage.Guild) || (_enter == GameStage.City && _out == GameStage.Guild))
        {
            sldProgress.gameObject.SetActive(false);
            loadingTexture.gameObject.SetActive(false);
            guildLoading.SetActive(true);
            UIWidgetEffect.BeginEffect(this, "UI_Guild", uiPrefab, true);
            DoOpen();
            yield break;
        }

        // Entering Login or Launch outside the guild case opens nothing.
        if (_enter != GameStage.Login && _enter != GameStage.Launch)
        {
            // The progress bar only shows when the destination stage is a dungeon or character
            // creation.
            sldProgress.gameObject.SetActive(Singleton<StageMgr>.Instance.toGameStage == GameStage.Dungeon || Singleton<StageMgr>.Instance.toGameStage == GameStage.CharacterCreation);
            loadingTexture.gameObject.SetActive(true);
            guildLoading.SetActive(false);
            RefRandomLoadingTips tips = RefRandomLoadingTips.RandomTips();
            if (tips == null)
            {
                loadingTips.text = "Tips数据表还没配置，请在LoadingTips表中配置loadingtips";
                // Without a tip entry the window is left unopened.
                yield break;
            }
            loadingTips.text = GameMessage.GetLang(tips.GetTips());
            // Random.Range with int bounds excludes the maximum, so ids run from 1 to
            // loadingPicNum; with 3 pictures it loads LoadingBg_1.mat through LoadingBg_3.mat.
            int id = Random.Range(1, Singleton<GeneralDefine>.Instance.loadingPicNum + 1);
            Material mat = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>("LoadingBg_" + id + ".mat");
            if (mat != null)
            {
                loadingTexture.mainTexture = mat.mainTexture;
            }
            DoOpen();
        }
    }
}
