/*
 * Holds one scene row, kept in the static scene dictionary keyed by SceneID, with its reward-star
 * and reward lists, normal and difficult level lists, background name and effect name. GetScene
 * logs and returns null for an unknown ID. GetName and GetSection pass the stored strings to
 * RefLanguage.GetLang as keys and return the result.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景表
/// </summary>
public class RefScene : RefBase
{
    public int SceneID;                         //场景编号
    /// <summary>
    /// This is a string that GetSection passes to RefLanguage.GetLang; it is not read as a number.
    /// </summary>
    public string SectionNum;                   //章节编号
    public string Name;                         //场景名
    public List<int> LevelPrizeStar;            //场景关卡奖励星级需求
    public List<int> LevelPrize;                //奖励
    public List<int> NormalLevelList;            //关卡列表
    public List<int> DifficultLevelList;         //关卡列表
    public string SceneBg;                      //场景背景
    public string SceneEffect;                  //场景环境特效

    public RefScene()
    {
    }

    public static Dictionary<int, RefScene> scene = new Dictionary<int, RefScene>();

    public override string GetFirstKeyName()
    {
        return "SceneID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        SceneID = GetInt("SceneID");
        SectionNum = GetString("SectionNum");
        Name = GetString("Name");
        LevelPrizeStar = GetList<int>("LevelPrizeStar", typeof(int));
        LevelPrize = GetList<int>("LevelPrize", typeof(int));
        NormalLevelList = GetList<int>("NormalLevelList", typeof(int));
        DifficultLevelList = GetList<int>("DifficultLevelList", typeof(int));
        SceneBg = GetString("SceneBg");
        SceneEffect = GetString("SceneEffect");
    }

    /// <summary>
    /// 根据场景编号获得相应条目
    /// </summary>
    /// <param name="_sceneId"></param>
    /// <returns></returns>
    public static RefScene GetScene(int _sceneId)
    {
        RefScene result = null;
        if (!scene.TryGetValue(_sceneId, out result))
        {
            Debug.LogError("doesn't exsit scene id : " + _sceneId);
        }
        return result;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public string GetSection()
    {
        return RefLanguage.GetLang(SectionNum);
    }
}
