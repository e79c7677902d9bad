/*
 * Holds one row of the level table and finds levels by id in the shared RefDataMgr table.
 * LoadByLine copies each column into a field through the RefBase readers: list columns become int
 * lists, and enum columns become casts of what GetEnum returns. GetRefLevel is how callers reach a
 * row, and GetName and GetIntro turn the stored text keys into display strings through
 * GameMessage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefLevel : RefBase
{
    public int LevelID;
    public string Name;
    public string SceneName;
    public string StaticPos;
    public string BirthPos;
    public int SceneID;
    public float LevelPosX;
    public float LevelPosY;
    public List<int> PreLevelID;
    public int OpenLevel;
    public bool Repeated;
    public ElementType ElementType;
    public int DayRepeat;
    public int Energy;
    public int BossID;
    public List<int> Monsters;
    public int Reward;
    public string Intro;
    public LevelType LevelType;
    public List<int> MobSkillList;
    public CampType UseCampType;

    public override string GetFirstKeyName() { return "LevelID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // The base call must run first. The GetInt, GetString and similar readers take only a
        // column name, so they read the row that RefBase keeps from this call.
        base.LoadByLine(_value, _line);

        this.LevelID = this.GetInt("LevelID");
        this.Name = this.GetString("Name");
        this.SceneName = this.GetString("SceneName");
        this.StaticPos = this.GetString("StaticPos");
        this.BirthPos = this.GetString("BirthPos");
        this.SceneID = this.GetInt("SceneID");
        this.LevelPosX = this.GetFloat("LevelPosX");
        this.LevelPosY = this.GetFloat("LevelPosY");
        this.PreLevelID = this.GetList<int>("PreLevelID", typeof(int));
        this.OpenLevel = this.GetInt("OpenLevel");
        this.Repeated = this.GetBool("Repeated");
        this.ElementType = (ElementType)this.GetEnum("ElementType", typeof(ElementType));
        this.DayRepeat = this.GetInt("DayRepeat");
        this.Energy = this.GetInt("Energy");
        this.BossID = this.GetInt("BossID");
        this.Monsters = this.GetList<int>("Monsters", typeof(int));
        this.Reward = this.GetInt("Reward");
        this.Intro = this.GetString("Intro");
        this.LevelType = (LevelType)this.GetEnum("LevelType", typeof(LevelType));
        this.MobSkillList = this.GetList<int>("MobSkillList", typeof(int));
        this.UseCampType = (CampType)this.GetEnum("UseCampType", typeof(CampType));
    }

    /// <summary>
    /// On a miss, TryGetValue leaves reflevel null, so the method logs an error and returns null;
    /// callers must check the result.
    /// </summary>
    public static RefLevel GetRefLevel(int _levelId)
    {
        RefLevel reflevel = null;
        RefDataMgr.Instance.level.TryGetValue(_levelId, out reflevel);
        if (reflevel == null)
        {
            Debug.LogError("reflevel : " + _levelId + "不存在这个key");
        }
        return reflevel;
    }

    /// <summary>
    /// Name and Intro hold localization keys rather than display text, and each call resolves them
    /// through GameMessage.GetLang.
    /// </summary>
    public string GetName()
    {
        return GameMessage.GetLang(this.Name);
    }
    public string GetIntro()
    {
        return GameMessage.GetLang(this.Intro);
    }
}
