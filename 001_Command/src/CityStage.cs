/*
 * Runs the city Stage as a single instance. While alive it listens for client-version replies and,
 * on a repeating timer, asks the server for the client version and the server constants. On run it
 * creates a set of windows, one per frame, then raises OnStartCity and closes the entry window. A
 * reply whose asset version differs from the one held by ClientVersionMgr shows a restart prompt
 * whose confirm action exits the game.
 */
#define MJ_DEBUG
using UnityEngine;
using System.Collections;

public class CityStage : Stage
{
    public static CityStage inst = null;
    public static System.Action OnStartCity;

    protected override void Awake()
    {
        mgDebug.Assert(inst == null, string.Empty, true, null);
        if (inst != null)
            return;
        base.Awake();
        inst = this;
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 3, OnGetClientVersion, true);
        // CheckAssetTime serves as both the first delay and the repeat interval.
        InvokeRepeating("RepeatCheckAssetVersion", Singleton<GeneralDefine>.Instance.CheckAssetTime, Singleton<GeneralDefine>.Instance.CheckAssetTime);
    }

    protected void Update()
    {
        base.Update();
    }

    private void RepeatCheckAssetVersion()
    {
        //check client version
        Singleton<ClientVersionMgr>.Instance.Send_CheckClientVersion();

        //check server const
        Singleton<ServerConstMgr>.Instance.Send_QueryDBConst();
    }

    protected override IEnumerator OnPreRun()
    {
        base.OnPreRun();

        WindowManager.Instance.GetWindow("RiskLevelsWindow");
        // Yielding between window creations spreads the loading cost over several frames.
        yield return null;
        WindowManager.Instance.GetWindow("DivinationWindow");
        yield return null;

        // The larger windows are created ahead of time only when no delayed downloads remain
        // queued.
        if (Singleton<DownloadMgr>.Instance.delayDownLoadList.Count == 0)
        {
            WindowManager.Instance.GetWindow("CardDetailWindow");
            yield return null;
            WindowManager.Instance.GetWindow("MissionAndAchieveWindow");
            yield return null;
            WindowManager.Instance.GetWindow("UpgradeWindow");
            yield return null;
            WindowManager.Instance.GetWindow("BagWindow");
            yield return null;
            WindowManager.Instance.GetWindow("ActivityWindow");
            yield return null;
            WindowManager.Instance.GetWindow("BagWindow");
            yield return null;
        }

        // Subscribers to OnStartCity run before the entry window closes.
        OnStartCity();
        BaseWindowWrapper<EnterGameWindow>.Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the handler registered in Awake.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 3, OnGetClientVersion);
    }

    private void OnGUI()
    {

    }

    private void OnGetClientVersion(RenreVio.NetworkPacket _msg)
    {
        c2a.R_ClientVersion.data data = _msg.GetPacketData<c2a.R_ClientVersion.data>();

        if (!data.assetversion.Equals(Singleton<ClientVersionMgr>.Instance.serverAssetVersion))
        {
            //asset version chg
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringRestart"), Singleton<ThirdPlatformMgr>.Instance.processExitGame, null);
        }
    }
}
