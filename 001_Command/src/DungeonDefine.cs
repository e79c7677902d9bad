/*
 * Holds camera, skill, floating-number and notice tuning values for dungeon scenes as a
 * MonoBehaviour. Each field is initialised from RefGeneral by the key matching its name, with the
 * literal shown passed as the second argument. Awake stores the component in the static Instance,
 * so readers need a DungeonDefine in the scene that has already awoken.
 */
using UnityEngine;

public class DungeonDefine : MonoBehaviour
{
    /// <summary>
    /// These are public fields of a MonoBehaviour, so values serialised on the component in a scene
    /// or prefab can replace the initialisers.
    /// </summary>
    public float SkillDistance = RefGeneral.GetFloatValue("SkillDistance", 0f);
    public float SkillRotUp = RefGeneral.GetFloatValue("SkillRotUp", 36f);
    public float SkillOffsetY = RefGeneral.GetFloatValue("SkillOffsetY", 3f);
    public float KillBossDistance = RefGeneral.GetFloatValue("KillBossDistance", 0f);
    public float MediumCameraDistance = RefGeneral.GetFloatValue("MediumCameraDistance", 0f);
    public float MaxCameraDistance = RefGeneral.GetFloatValue("MaxCameraDistance", 0f);
    public float CameraOffsetRate = RefGeneral.GetFloatValue("CameraOffsetRate", 0f);
    public float ArenaRandomSide = RefGeneral.GetFloatValue("ArenaRandomSide", 0f);
    public float ArenaRandomUp = RefGeneral.GetFloatValue("ArenaRandomUp", 0f);
    public float ArenaCameraSpeed = RefGeneral.GetFloatValue("ArenaCameraSpeed", 0f);
    public float MoveDampingDuration = RefGeneral.GetFloatValue("MoveDampingDuration", 0f);
    public float SkillMoveDampingDuration = RefGeneral.GetFloatValue("SkillMoveDampingDuration", 0f);
    public float RotDampingDuration = RefGeneral.GetFloatValue("RotDampingDuration", 0f);
    public float ZoomDampingDuration = RefGeneral.GetFloatValue("ZoomDampingDuration", 0f);
    /// <summary>
    /// The size and offset values are read as ints, and each of them is passed 20.
    /// </summary>
    public int BloodSize = RefGeneral.GetIntValue("BloodSize", 20);
    public int EnemyBloodSize = RefGeneral.GetIntValue("EnemyBloodSize", 20);
    public int CritSize = RefGeneral.GetIntValue("CritSize", 20);
    public int AddBloodSize = RefGeneral.GetIntValue("AddBloodSize", 20);
    public int BloodOffset = RefGeneral.GetIntValue("BloodOffset", 20);
    public int BloodFadeHeight = RefGeneral.GetIntValue("BloodFadeHeight", 20);
    public float BloodDuration = RefGeneral.GetFloatValue("BloodDuration", 1f);
    public float BloodMaxScale = RefGeneral.GetFloatValue("BloodMaxScale", 1f);

    public float NoticeScale = RefGeneral.GetFloatValue("NoticeScale", 1f);
    public float NoticeTime = RefGeneral.GetFloatValue("NoticeTime", 1f);

    public float GuideHeight = RefGeneral.GetFloatValue("GuideHeight", 1.2f);

    /// <summary>
    /// Read as an int, with 2000 passed as the second argument.
    /// </summary>
    public int SkillPublicCD = RefGeneral.GetIntValue("SkillPublicCD", 2000);

    /// <summary>
    /// Null until a DungeonDefine awakes; if several exist, the last one to awake is kept.
    /// </summary>
    public static DungeonDefine Instance = null;

    void Awake()
    {
        Instance = this;
    }
}
