/*
 * Tracks the quality level and applies it to Unity. Init subscribes to GameSettingMgr's quality
 * event, maps each Unity quality name to its index and reads the stored level, while Clear
 * unsubscribes. SetQualityLevel applies nothing itself and only sends the value through
 * GameSettingMgr; currentQuality changes only in Init and OnQualityEvent. OnQualityEvent sets the
 * ratio and frame rate, notifies an active DungeonStage, and then switches Unity's level. Init
 * must run first so that the name map is filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualitySetting : Singleton<QualitySetting>
{
    public enum QualityLevel
    {
        Fastest,
        Fast,          // Menu界面
        Simple,        // 场景加载界面
        Good,
        Beautiful,     // 场景内
        Fantastic
    };

    /// <summary>
    /// The keys are Unity quality names, so an enum value is usable only if a Unity level has
    /// exactly its name.
    /// </summary>
    private Dictionary<string, int> qualityLevels = new Dictionary<string, int>();
    private QualityLevel currentQuality = QualityLevel.Fast;
    public float qualityRatio = 1;

    public QualitySetting() { }

    /// <summary>
    /// 初始化质量控制。
    /// </summary>
    public void Init()
    {
        Singleton<GameSettingMgr>.Instance.qualityLevelEvent += OnQualityEvent;

        // 和Quality.level相关的信息。
        string[] names = QualitySettings.names;
        // Clearing first lets Init run again without Add hitting keys that already exist.
        qualityLevels.Clear();
        for (int i = 0; i != names.Length; ++i)
        {
            qualityLevels.Add(names[i], i);
        }

        currentQuality = Singleton<GameSettingMgr>.Instance.GetQualityValue();
    }

    public void Clear()
    {
        if (Singleton<GameSettingMgr>.Instance.qualityLevelEvent != null)
        {
            Singleton<GameSettingMgr>.Instance.qualityLevelEvent -= OnQualityEvent;
        }
    }

    /// <summary>
    /// 设置质量等级
    /// </summary>
    /// <param name="_quality"></param>
    public void SetQualityLevel(QualityLevel _quality)
    {
        // 与当前质量相同，不需要请求数据保存。
        if (_quality == currentQuality)
        {
            return;
        }
        else
        {
            // The enum is sent as its integer, so Good is sent as "3".
            Singleton<GameSettingMgr>.Instance.SendUpdateClientData(GameSettingMgr.eGameSetting.eGS_quality, string.Format("{0}", (int)_quality));
        }
    }

    /// <summary>
    /// 返回当前质量值
    /// </summary>
    /// <returns></returns>
    public QualityLevel GetQualityLevel()
    {
        return currentQuality;
    }

    public bool IsHighHardware()
    {
        if (DebugQuality.Force_HighHardware)
        {
            return true;
        }
        if (DebugQuality.Force_LowHardware)
        {
            return false;
        }
        // The result is true unless DebugQuality.Force_LowHardware is set without
        // Force_HighHardware.
        bool isHigh = true;
        return isHigh;
    }

    private void OnQualityEvent(QualityLevel _qualityLv)
    {
        string incomeLevel = _qualityLv.ToString();
        // The check uses the incoming level, before any downgrade to Fast.
        if (!qualityLevels.ContainsKey(incomeLevel))
        {
            Debug.LogError("不存在这个质量等级...");
            return;
        }

        // 如果不是高配机。强制所有都为Fast.
        if (!IsHighHardware())
        {
            _qualityLv = QualityLevel.Fast;
            incomeLevel = _qualityLv.ToString();
        }

        // Fast and Simple give a ratio of 1 at 30 fps, and Good gives 2 at 60 fps. Every other
        // level keeps the previous ratio and frame rate.
        switch (_qualityLv)
        {
            case QualityLevel.Fast:
            case QualityLevel.Simple:
                qualityRatio = 1f;
                Launch.SetFrameRate(30);
                break;
            case QualityLevel.Good:
                qualityRatio = 2.0f;
                Launch.SetFrameRate(60);
                break;
        }
        currentQuality = _qualityLv;

        // This runs after currentQuality is updated but before Unity's quality level is switched.
        if (null != StageMgr.Instance.inst)
        {
            DungeonStage dungeonStage = StageMgr.Instance.inst as DungeonStage;
            if (null != dungeonStage)
            {
                dungeonStage.CheckQuality();
            }
        }
        // After a downgrade, this lookup needs a Unity level named "Fast", because the indexer
        // throws when a key is absent.
        QualitySettings.SetQualityLevel(qualityLevels[incomeLevel]);
    }

}
