/*
 * Describes battle levels: scene data, map position, prerequisites, repeat and energy values,
 * monsters, rewards and type. Levels are stored in a static table keyed by LevelID. GetRefLevel
 * reads that table, and GetName and GetIntro localize the stored keys through RefLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefLevel : RefBase
{
    public int LevelID;
    public string Name;
    public string SceneName;

    /// <summary>
    /// 静态场景路径,用于战斗显示
    /// </summary>
    public string StaticPos;

    /// <summary>
    /// 角色出生坐标,测试场景需要
    /// </summary>
    public string BirthPos;

    /// <summary>
    /// 场景ID, 用于生成副本地图
    /// </summary>
    public int SceneID;

    public float LevelPosX;
    public float LevelPosY;
    public List<int> PreLevelID;    // 为0，没有前置关卡. 不为0，是否开启由玩家的完成度来控制
    public int OpenLevel; // 是否需要先解锁, 配0 就不用解锁
    public bool Repeated; // 是否是多次战斗的关卡 - 对应 [开启条件]:每日可重复次数大于0
    public ElementType ElementType;
    public int DayRepeat;
    public int Energy;
    public int BossID;

    /// <summary>
    /// 怪物ID, 这里的怪物ID是指MonsterTeam.tab的ID而不是Creature.tab的ID.
    /// MonsterTeam.tab中存储的是增益比例，实际的怪物从中读取
    /// </summary>
    public List<int> Monsters;

    public int Reward;
    public string Intro;
    public LevelType LevelType;

    public List<int> MobSkillList; // 小兵的技能
    public CampType UseCampType;

    public static Dictionary<int, RefLevel> level = new Dictionary<int, RefLevel>();

    public override string GetFirstKeyName() { return "LevelID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        LevelID = GetInt("LevelID");
        Name = GetString("Name");
        SceneName = GetString("SceneName");
        StaticPos = GetString("StaticPos");
        BirthPos = GetString("BirthPos");
        SceneID = GetInt("SceneID");
        LevelPosX = GetFloat("LevelPosX");
        LevelPosY = GetFloat("LevelPosY");
        PreLevelID = GetList<int>("PreLevelID", typeof(int));
        OpenLevel = GetInt("OpenLevel");
        // Repeated is read from its own column and is not derived from DayRepeat, so the two can
        // disagree if the table data does.
        Repeated = GetBool("Repeated");
        ElementType = (ElementType)GetEnum("ElementType", typeof(ElementType));
        DayRepeat = GetInt("DayRepeat");
        Energy = GetInt("Energy");
        BossID = GetInt("BossID");
        // Monsters, PreLevelID and MobSkillList are each parsed from a list column into ints,
        // while Reward and BossID hold a single int.
        Monsters = GetList<int>("Monsters", typeof(int));
        Reward = GetInt("Reward");
        Intro = GetString("Intro");
        LevelType = (LevelType)GetEnum("LevelType", typeof(LevelType));
        MobSkillList = GetList<int>("MobSkillList", typeof(int));
        UseCampType = (CampType)GetEnum("UseCampType", typeof(CampType));
    }

    /// <summary>
    /// A missing LevelID is logged as an error and null is returned, so callers must check before
    /// reading fields.
    /// </summary>
    public static RefLevel GetRefLevel(int _levelId)
    {
        RefLevel rl = null;
        level.TryGetValue(_levelId, out rl);
        if (rl == null)
        {
            Debug.LogError("reflevel : " + _levelId + "不存在这个key");
        }

        return rl;
    }

    /// <summary>
    /// Both this getter and GetIntro return the raw key when RefLanguage has no matching entry.
    /// </summary>
    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public string GetIntro()
    {
        return RefLanguage.GetLang(Intro);
    }
}
