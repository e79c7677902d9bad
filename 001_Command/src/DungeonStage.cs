/*
 * Sets up and runs a combat dungeon scene. The OnPreRun coroutine starts the actor, dungeon and
 * floating-text managers in turn, preloads skill effects, points the orbit camera for the current
 * dungeon type, and adds the blur, effect and gold cameras. Between steps it yields and reports
 * loading progress to StageMgr. Camera setup reads DungeonMgr.CurDungeon, so it must come after
 * DungeonMgr.Init has finished. After loading, Update drives DungeonMgr.Process each frame, and
 * OnDestroy clears the singletons and gold sound object that loading set up.
 */
using RenreVio;
using UnityEngine;

public class DungeonStage : Stage
{
    /// <summary>
    /// Effect camera rig parented under the main camera; it is created inactive and handed out by
    /// GetEffectCamera.
    /// </summary>
    private GameObject effectCameraGo;

    private GameObject goldCameraGo;
    private QualityLevelMgr qualityLevelMgr;
    /// <summary>
    /// Static handle to the radial blur on the main camera, reassigned on every run and switched
    /// off right after creation.
    /// </summary>
    public static CC_RadialBlur RaidalBlur;

    public GameObject GetEffectCamera()
    {
        return effectCameraGo;
    }

    protected override System.Collections.IEnumerator OnPreRun()
    {
        base.OnPreRun();

        // Each yield null ends the frame between loading steps, so a SetProgress value can take
        // effect before the next step runs.
        yield return null;

        UI3DWidgetManager.GetRoot().transform.localScale = new Vector3(1f, 1f, 1f);

        // DungeonDefine is added here because AdjustCameraDest and InitCameraSpeed later read
        // DungeonDefine.Instance.
        gameObject.AddComponent<DungeonDefine>();
        // QualityLevelMgr may be absent from the object; CheckQuality and OnDestroy both skip it
        // when it is null.
        qualityLevelMgr = gameObject.GetComponent<QualityLevelMgr>();
        CheckQuality();

        // 初始化角色管理器
        Singleton<ActorMgr>.Instance.Init();
        Singleton<StageMgr>.Instance.SetProgress(54);

        yield return null;

        // 初始化副本管理器
        yield return CoDelegator.Coroutine(Singleton<DungeonMgr>.Instance.Init());
        Singleton<StageMgr>.Instance.SetProgress(90);

        yield return null;

        // 会战飘字管理器
        Singleton<ConvergeFightMgr>.Instance.Init();
        Singleton<StageMgr>.Instance.SetProgress(91);

        yield return null;

        // 预加载战斗表现
        PreLoadEffect();
        Singleton<StageMgr>.Instance.SetProgress(92);

        yield return null;

        // 调整相机
        AdjustCameraDest();
        InitCameraSpeed();

        //避免屏幕移动后,金币飘到屏幕外
        SoundManager.instance.CreatGoldSoundGo();

        Singleton<StageMgr>.Instance.SetProgress(95);

        yield return null;

        // AddMissingComponent reuses a blur already on the main camera instead of adding a second
        // one.
        RaidalBlur = NGUITools.AddMissingComponent<CC_RadialBlur>(Camera.main);
        RaidalBlur.shader = Resources.Load("Shader/PostEffect/CC_RadialBlur") as Shader;
        RaidalBlur.IsOpen(false);

        Singleton<StageMgr>.Instance.SetProgress(96);

        yield return null;

        // The effect and gold cameras follow the main camera as children at zero offset with
        // identity rotation. Both are scaled by UICameraAdjustor.DeltaHeight; only the effect
        // camera is left inactive.
        effectCameraGo = Instantiate(Resources.Load("Prefab/EffectCamera")) as GameObject;
        effectCameraGo.transform.parent = Camera.main.transform;
        effectCameraGo.transform.localPosition = Vector3.zero;
        effectCameraGo.transform.localRotation = Quaternion.identity;
        effectCameraGo.SetActive(false);

        Camera effectCam = effectCameraGo.GetComponentInChildrenFast<Camera>();
        effectCam.AdjustScreen(UICameraAdjustor.DeltaHeight);

        goldCameraGo = Instantiate(Resources.Load("Prefab/GoldCamera")) as GameObject;
        goldCameraGo.transform.parent = Camera.main.transform;
        goldCameraGo.transform.localPosition = Vector3.zero;
        goldCameraGo.transform.localRotation = Quaternion.identity;

        Camera goldCam = goldCameraGo.GetComponentInChildrenFast<Camera>();
        goldCam.AdjustScreen(UICameraAdjustor.DeltaHeight);

        Singleton<StageMgr>.Instance.SetProgress(97);

        yield return null;

        // Player input is off for Arena, WorldBoss and Teach dungeons and on for every other type.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.WorldBoss ||
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Teach)
        {
            PlayerInputListener.canInput = false;
        }
        else
        {
            PlayerInputListener.canInput = true;
        }

        // 根据画质是否支持高效渲染
        switch (Singleton<QualitySetting>.Instance.GetQualityLevel())
        {
            case QualitySetting.QualityLevel.Simple:
            case QualitySetting.QualityLevel.Good:
                Camera.main.cullingMask |= 1 << LayerMask.NameToLayer("HighPerformance");
                break;
            case QualitySetting.QualityLevel.Fast:
                Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer("HighPerformance"));
                break;
        }
    }

    /// <summary>
    /// Public so quality can be reapplied after loading; does nothing when no QualityLevelMgr was
    /// found.
    /// </summary>
    public void CheckQuality()
    {
        if (qualityLevelMgr != null)
            qualityLevelMgr.SetQuality();
    }

    /// <summary>
    /// 调整镜头远近
    /// </summary>
    protected virtual void AdjustCameraDest()
    {
        // Sets the orbit camera's target distance and angles per dungeon type. Some types set
        // start to false; Teach also starts the "roam" tour camera and hides life bars.
        switch (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType)
        {
            case DungeonType.Normal:
            case DungeonType.ManualArena:
            case DungeonType.Trail:
            case DungeonType.Element:
            case DungeonType.GuildDungeon:
                OrbitFollowCameraCtrl.inst.destDistance = DungeonDefine.Instance.MediumCameraDistance;
                break;
            case DungeonType.Teach:
                OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<GeneralDefine>.Instance.TeachCameraSide;
                OrbitFollowCameraCtrl.inst.destDistance = DungeonDefine.Instance.MediumCameraDistance;
                OrbitFollowCameraCtrl.inst.start = false;
                OrbitFollowCameraCtrl.inst.SetTourCamera("roam");
                LifeBarMgr.ToggleLifeBar(false);
                break;
            case DungeonType.WorldBoss:
                OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.WorldBossDistance;
                OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.WorldBossRotUp;
                OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<GeneralDefine>.Instance.WorldBossRotSide;
                break;
            // For Boss, the current up and side angles and MaxCameraDistance are saved as the
            // BossDungeon defaults before the boss-focused values overwrite them. The camera then
            // follows the boss object found by its sid, and ResetDefaultCamera is called last.
            case DungeonType.Boss:
                (Singleton<DungeonMgr>.Instance.CurDungeon as BossDungeon).defaultCameraUp =
                    OrbitFollowCameraCtrl.inst.destCameraRotUp;
                (Singleton<DungeonMgr>.Instance.CurDungeon as BossDungeon).defaultCameraSide =
                    OrbitFollowCameraCtrl.inst.destCameraRotSide;
                (Singleton<DungeonMgr>.Instance.CurDungeon as BossDungeon).defaultCameraDistance =
                    DungeonDefine.Instance.MaxCameraDistance;
                BaseObject baseObj =
                    Singleton<ObjectViewMgr>.Instance.GetObject((Singleton<DungeonMgr>.Instance.CurDungeon as BossDungeon).bossObj.sid);
                OrbitFollowCameraCtrl.inst.traceTarget = baseObj.transform;
                OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.BossCameraDistance;
                OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.BossCameraUp;
                OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<GeneralDefine>.Instance.BossCameraSide;

                (Singleton<DungeonMgr>.Instance.CurDungeon as BossDungeon).ResetDefaultCamera();
                break;
            case DungeonType.Arena:
                OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.ArenaStartCameraDistance;
                OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.ArenaStartCameraUp;
                OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<GeneralDefine>.Instance.ArenaStartCameraSide;
                break;
            // When isEndlessBoss is false, the side angle stays as it is if isEndLessSingular is
            // true; otherwise it switches to EndlessSecondCameraSide.
            case DungeonType.Endless:
                OrbitFollowCameraCtrl.inst.destDistance = DungeonDefine.Instance.MediumCameraDistance;
                if (!Singleton<CombatMgr>.Instance.isEndlessBoss)
                {
                    OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<CombatMgr>.Instance.isEndLessSingular ?
                            OrbitFollowCameraCtrl.inst.destCameraRotSide : Singleton<GeneralDefine>.Instance.EndlessSecondCameraSide;
                }
                break;
            case DungeonType.TDDefense:
                OrbitFollowCameraCtrl.inst.destDistance = Singleton<GeneralDefine>.Instance.TDFocusCameraDistance;
                OrbitFollowCameraCtrl.inst.destCameraRotSide = Singleton<GeneralDefine>.Instance.TDFocusCameraSideOne;
                OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.TDFocusCameraUp;
                // TD dungeons that need a tour clear start, as Teach does.
                if ((Singleton<DungeonMgr>.Instance.CurDungeon as DefenseTDDungeon).NeedTour)
                {
                    OrbitFollowCameraCtrl.inst.start = false;
                }
                break;
            case DungeonType.TDAttack:
                OrbitFollowCameraCtrl.inst.destDistance = DungeonDefine.Instance.MediumCameraDistance;
                if ((Singleton<DungeonMgr>.Instance.CurDungeon as AttackTDDungeon).NeedTour)
                {
                    OrbitFollowCameraCtrl.inst.start = false;
                }
                break;
            // An unknown type only logs an error; the finger zoom limits below are still applied.
            default:
                Debug.LogError("未知的副本类型");
                break;
        }
        // The pinch-zoom range is set for every type after the switch.
        OrbitFollowCameraCtrl.inst.maxDistance = Singleton<GeneralDefine>.Instance.MaxFingerCameraDest;
        OrbitFollowCameraCtrl.inst.minDistance = Singleton<GeneralDefine>.Instance.MinFingerCameraDest;
    }

    /// <summary>
    /// 调整镜头运动速度
    /// </summary>
    private void InitCameraSpeed()
    {
        // TDDefense keeps its focus up angle; every other type gets the shared CameraRotUp. Field
        // of view and damping durations are then applied.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDDefense)
            OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.TDFocusCameraUp;
        else
            OrbitFollowCameraCtrl.inst.destCameraRotUp = Singleton<GeneralDefine>.Instance.CameraRotUp;

        Camera.main.fieldOfView = Singleton<GeneralDefine>.Instance.FieldOfView;

        OrbitFollowCameraCtrl.inst.moveDampingDuration = DungeonDefine.Instance.MoveDampingDuration;
        OrbitFollowCameraCtrl.inst.rotDampingDuration = DungeonDefine.Instance.RotDampingDuration;
        OrbitFollowCameraCtrl.inst.zoomDampingDuration = DungeonDefine.Instance.ZoomDampingDuration;
        OrbitFollowCameraCtrl.inst.Apply();
    }

    /// <summary>
    /// 预加载战斗表现
    /// </summary>
    private void PreLoadEffect()
    {
        // For each object's skill IDs, looks up the skill info, then its effect, skipping IDs with
        // either lookup missing. Each of the six phase names is preloaded unless it is null or
        // empty.
        foreach (var value in Singleton<ObjectControlMgr>.Instance.allObjList.Values)
        {
            foreach (var id in value.skillIdList)
            {
                RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(id);
                if (skillInfo == null)
                    continue;

                RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillInfo.EffectId);
                if (skillEffect == null)
                    continue;

                string[] effect = { skillEffect.AttackPhase, skillEffect.CritAttackPhase, skillEffect.FlyPhase, skillEffect.CritFlyPhase, skillEffect.HitTargetPhase, skillEffect.HitPhase };

                foreach (var str in effect)
                {
                    if (str != string.Empty && str != null)
                        Singleton<LocalAssetMgr>.Instance.PreLoadEffect(str);
                }
            }
        }
    }

    protected void Update()
    {
        base.Update();

        // Advances dungeon logic once per frame after the base stage update.
        Singleton<DungeonMgr>.Instance.Process();
    }

    protected override void OnDestroy()
    {
        // Tears down what OnPreRun set up: the gold sound object, then the dungeon, actor, object
        // and floating-text managers.
        base.OnDestroy();

        SoundManager.instance.ClearGoldSoundGo();

        Singleton<DungeonMgr>.Instance.Clear();
        Singleton<ActorMgr>.Instance.Clear();
        Singleton<ObjectControlMgr>.Instance.Clear();
        Singleton<ObjectViewMgr>.Instance.Clear();
        Singleton<ConvergeFightMgr>.Instance.Release();

        if (qualityLevelMgr != null)
            qualityLevelMgr.Clear();
    }

    private void OnApplicationPause()
    {
        // Pauses only when a dungeon exists, has not ended, no guide group is running, and the
        // type is neither Teach nor GuildDungeon. For example, backgrounding during a Teach
        // dungeon does not pause.
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null &&
                !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd() &&
                !Singleton<GameGuideMgr>.Instance.inGuideGroup &&
                Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Teach &&
                Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.GuildDungeon)
            PauseControl.PauseGame();
    }

    private void OnApplicationQuit()
    {
        // Drops all effects held by LocalAssetMgr, including those preloaded by PreLoadEffect.
        Singleton<LocalAssetMgr>.Instance.ClearAllEffect();
    }
}
