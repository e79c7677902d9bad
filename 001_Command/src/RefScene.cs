/*
 * One chapter scene row keyed by SceneID. It holds star reward thresholds, reward IDs, the normal
 * and difficult level lists, and background and effect asset names. GetScene reads
 * RefDataMgr.scene. Name and SectionNum are language keys resolved through GameMessage.GetLang.
 */
using UnityEngine;
using System.Collections.Generic;

//================表格说明=====================
//1.唯一ID SceneID
//2.该章节编号 SectionNum
//3.场景名称 Name
//4.星级奖励条件表(星数小于该数值即可领取) LevelPrizeStar
//5.星级奖励物品表(用物品ID索引)  LevelPrize
//6.类型为普通的关卡列表  NormalLevelList
//7.类型为困难的关卡列表  DifficultLevelList

public class RefScene : RefBase {

    public int SceneID;

    public string SectionNum;

    public string Name;

    public List<int> LevelPrizeStar;

    public List<int> LevelPrize;

    public List<int> NormalLevelList;

    public List<int> DifficultLevelList;

    public string SceneBg;

    public string SceneEffect;

    public RefScene()
        {
        }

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

    public static RefScene GetScene(int _sceneId)
    {
        RefScene refScene = null;

        // On a miss this logs and returns null.
        if (!Singleton<RefDataMgr>.Instance.scene.TryGetValue(_sceneId, out refScene))
        {
            Debug.LogError("doesn't exsit scene id : " + _sceneId);
        }

        return refScene;
    }

    public string GetName()
    {
        return GameMessage.GetLang(Name);
    }

    public string GetSection()
    {
        // SectionNum is kept as a string key for translation, not parsed as a number.
        return GameMessage.GetLang(SectionNum);
    }
}
