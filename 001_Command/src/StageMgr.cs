/*
 * Switches the game from one stage to another by running a coroutine that guards against
 * overlapping loads and waits for the global reconnect wait list to clear. It then closes all
 * windows, frees assets and shows the loading window. Next it loads an "empty" scene and then the
 * target scene while estimating progress, and records the new GameScene. Last it runs the Stage
 * registered through RegistInst, plays music and closes the loading window. isLoading,
 * toGameStage, progress and inst are shared between the coroutine, SetProgress and the
 * registration methods.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;




/// <summary>
/// 游戏阶段(游戏状态)管理体中心
/// LoadStage(state) 阶段切换, 跳转到其它场景
/// 1.设置场景状态
/// 2.打开阶段LoadWidth
/// 3.场景Unload, Resources.UnloadUnusedAssets, GC.Collect()
/// 4.预加载
/// 5.异步ASync加载新场景
/// 6.切换状态
/// 7.运行注册的StageInst
/// 8.播放场景音乐并关闭loading界面
/// </summary>
public class StageMgr : Singleton<StageMgr> 
    {
    /// <summary>
    /// Stage whose Run coroutine is awaited once the new scene has loaded; set by RegistInst and
    /// cleared by UnRegistInst.
    /// </summary>
    public Stage inst;
    /// <summary>
    /// Set once a load passes the guard and cleared at both exits of LoadStage_CO; while true,
    /// later non-forced loads stop inside the coroutine.
    /// </summary>
    public bool isLoading = false;  
    /// <summary>
    /// Target stage of the current load; SetProgress reads it to decide whether progress is
    /// reported.
    /// </summary>
    public GameStage toGameStage;

    int progress = 0;

    /// <summary>
    /// 场景枚举状态
    /// </summary>
    GameStage gameScene = GameStage.Launch;

    /// <summary>
    /// 当前场景枚举状态
    /// </summary>
    public GameStage GameScene
    {
        get { return gameScene; }
        set {  gameScene = value; }
    }

    /// <summary>
    /// 开始加载新场景
    /// </summary>
    public bool LoadStage(GameStage _state, string sceneName = "", bool forceLoad = false)
    {
        // Launch is only the initial value of gameScene and can never be a load target.
        if (GameStage.Launch == _state)
        {
            Debug.LogError("Can't change stage to Launch");
            return false;
        }

        //默认
        if (string.Empty.Equals(sceneName))
            sceneName = _state.ToString();

        // Returns true as soon as the coroutine starts, so a load rejected by the isLoading guard
        // still reports true here.
        Launch.Coroutine(LoadStage_CO(_state, sceneName, forceLoad));

        return true;
    }

    /// <summary>
    /// 协程化的加载
    /// </summary>
    /// <param name="_state"></param>
    /// <param name="_sceneName"></param>
    /// <param name="forceLoad"></param>
    IEnumerator LoadStage_CO(GameStage _state, string _sceneName, bool forceLoad = false)
    {
        // forceLoad skips the guard, letting a second load run alongside one already in progress.
        if (!forceLoad && isLoading)
        {
            Debug.LogError(string.Format("during loading scene, try loadStage to {0} failed", _state.ToString()));
            yield break;
        }
        toGameStage = _state;
        // The debug override replaces only the scene name; _state, and with it music and progress
        // rules, stays as requested.
        if(DebugScene.ForceSceneName && DebugScene.isTestEnter){
            _sceneName = DebugScene.UseSceneName;
        }
        
        Debug.LogWarning(string.Format("LoadStage_CO {0} begin...", _sceneName));

        isLoading = true;




        //重连检测(全局)
        while(ReConnectTimer.Instance.WaitListExist() != null)
        {
            yield return null;
        }

        Debug.LogWarning(string.Format("LoadStage_CO _state = {0} !!", _state.ToString()));

        //2.释放UI资源, 进入loading状态
        if (Application.isPlaying && WindowManager.Instance != null)
        {
            //强制性卸载栈中所有的窗口资源
            if (WindowManager.Instance != null)
                WindowManager.Instance.CloseAllWindow();

            //场景调用，都会去卸载未使用的Asset
            yield return Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        // GameScene still holds the previous stage here, so the loading window receives both the
        // old and the new stage.
        yield return CoDelegator.Coroutine(BaseWindowWrapper<LoadingWindow>.instance.OpenLoadingWindow(GameScene, _state));

		SetProgress(0);

        yield return null;

        float firstTime = Time.time;
        
        // The empty scene goes in first; its progress is estimated at 10 per second and capped at
        // 9, so 0.5 s gives 5.
        var asyncEmpty = Unity.LoadLevel("empty", false);
        while (asyncEmpty != null && !asyncEmpty.isDone)
        {
			progress = Mathf.Min( (int)((Time.time - firstTime) * 10f ), 9);
			SetProgress(progress);
            yield return null;
        }

		SetProgress(10);

        //调用AssetBundle加载class下的渲染场景依赖和Effect
        yield return CoDelegator.Coroutine(LocalAssetMgr.Instance.Load_Scene(_sceneName));

        SetProgress(15);

        firstTime = Time.time;
        var async = Unity.LoadLevel(_sceneName, false);
        while (async != null && !async.isDone)
        {
			// Same estimate offset by 15 and capped at 34; for example, 1.2 s gives 15 + 12 = 27.
			progress = Mathf.Min( 15 + (int)((Time.time - firstTime) * 10f ), 34);
            SetProgress(progress);
            yield return null;
        }

		SetProgress(35);

        LocalAssetMgr.Instance.UnloadScene();

        // Mob assets are unloaded only when entering character creation.
        if (toGameStage == GameStage.CharacterCreation)
        {
            LocalAssetMgr.Instance.UnloadMob();
        }

        LocalAssetMgr.Instance.CheckMobList();

        //清除refdata的下载缓存
        WWWDownloadUtilty.Instance.ClearByShortUrl(LocalAssetMgr.ab_refdata);

        //主城与公会之间切换时稍作等待
        if ((_state == GameStage.City && GameScene == GameStage.Guild) || (GameScene == GameStage.City && _state == GameStage.Guild))
        {
            yield return new UnityEngine.WaitForSeconds(0.5f);
        }

        // The current stage changes only after the scene and its assets have loaded.
        GameScene = _state;

        yield return Resources.UnloadUnusedAssets();

        SetProgress(52);

        System.GC.Collect();

        Debug.LogWarning(string.Format("LoadStage_CO {0} end!!!", _sceneName));

        // Without a registered stage, the load ends early and skips music and dungeon setup, but
        // isLoading is still cleared and the loading window closed.
        if (null == inst)
        {
            Debug.LogError(string.Format("LoadStage {0}, but no StageInst registed to Run !!!", _sceneName));
            isLoading = false;
            BaseWindowWrapper<LoadingWindow>.Close();
            yield break;
        }

        //运行注册的阶段实例
        yield return CoDelegator.Coroutine(inst.Run());

        SetProgress(98);

        yield return null;

        PlayMusicByScene(_state, _sceneName);

        SetProgress(100);

        yield return null;

        //副本场景启用控制组件
        if (_state == GameStage.Dungeon)
        {
            // The dungeon controls are found by object name and enabled only after the stage has
            // run and progress reached 100.
            GameObject dungeonStage = GameObject.Find("DungeonStage");
            if (dungeonStage != null)
            {
                DungeonStageEx ctrlOne = dungeonStage.GetComponent<DungeonStageEx>();
                ctrlOne.enabled = true;
                OrbitFollowCameraCtrlEx ctrlTwo = dungeonStage.GetComponent<OrbitFollowCameraCtrlEx>();
                ctrlTwo.enabled = true;
                PlayerInputListenerEx ctrlThree = dungeonStage.GetComponent<PlayerInputListenerEx>();
                ctrlThree.enabled = true;
            }
            else
            {
                Debug.LogError("找不到dungeonstage");
            }
        }
      
        isLoading = false;

        //关闭loading界面
        BaseWindowWrapper<LoadingWindow>.Close();
    }

    /// <summary>
    /// 播放场景音乐
    /// </summary>
    /// <param name="_state"></param>
    /// <param name="_sceneName"></param>
    void PlayMusicByScene(GameStage _state, string _sceneName)
    {
        // Only City and Dungeon change music. City looks up its info by stage name and Dungeon by
        // scene name, so each dungeon scene can have its own track. Other stages leave the music
        // as it is.
        switch (_state)
        {
            case GameStage.City:
                SoundManager.instance.StopMusic(true);
                RefStageInfo refStageInfo = RefStageInfo.GetRefStageInfo(_state.ToString());
                if (refStageInfo != null)
                    SoundManager.instance.PlayBgMusic(refStageInfo.BgMusic, false);
                break;

            case GameStage.Dungeon:
                SoundManager.instance.PauseBgMusic();
                RefStageInfo refDungeonStageInfo = RefStageInfo.GetRefStageInfo(_sceneName);
                if (refDungeonStageInfo != null)
                    SoundManager.instance.PlayerMusic(refDungeonStageInfo.BgMusic, true);
                break;
        }
    }

    /// <summary>
    /// 游戏场景类型管理器注册， 场景结束进行注销
    /// </summary>
    /// <param name="_inst"></param>
    public void RegistInst(Stage _inst)
    {
        Debug.Log("setInst : " + _inst.GetType().Name);
        inst = _inst;
    }

    /// <summary>
    /// 强制注销当前inst
    /// </summary>
    public void UnRegistInst()
    {
        Debug.Log("destroyInst : " + inst.GetType().Name);
        inst = null;
    }

    public void SetProgress(int _value)
    {
		// Progress is stored and sent only when the target is Dungeon or CharacterCreation; for
		// other targets the call returns without storing the value.
		if(toGameStage != GameStage.Dungeon && toGameStage != GameStage.CharacterCreation)
			return;

        progress = _value;
        WinMsg.SendMsg(WinMsgType.UpdateLoadingProgress, progress);
    }
}
