/*
 * Describes a world boss row: scene and position strings, ranking and kill reward lists, and the
 * hero cards that get a weekly or daily skill. LoadByLine reads the columns, GetWorldBoss fetches
 * a row by ID from the RefDataMgr worldBoss dictionary, and the two skill lookups scan that
 * dictionary's values for a card id.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefWorldBoss : RefBase {
    public int ID;
    public string SceneName;
    public string StaticPos;
    public string BirthPos;
    public int BOSSID;
    public string BossBirthPos;
    public List<int> RankingRange;
    public List<int> RankingRewards;
    public List<int> KillRewards;
    public List<int> WeeklyHeroList;
    public int WeeklyHeroSkill;
    public List<int> DailyHeroList;
    public int DailyHeroSkill;


    public override string GetFirstKeyName() {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line) {
        base.LoadByLine(_value, _line);

        //Key
        ID = GetInt("ID");
        SceneName = GetString("SceneName");
        StaticPos = GetString("StaticPos");
        BirthPos = GetString("BirthPos");
        BOSSID = GetInt("BOSSID");
        BossBirthPos = GetString("BossBirthPos");
        RankingRange = GetList<int>("RankingRange", typeof(int));
        RankingRewards = GetList<int>("RankingRewards", typeof(int));
        KillRewards = GetList<int>("KillRewards", typeof(int));

        // The weekly list joins the four WeeklyHeroList columns in order 1 to 4, so a card in any
        // of them counts as a weekly hero.
        WeeklyHeroList = GetList<int>("WeeklyHeroList_1", typeof(int));
        WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_2", typeof(int)));
        WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_3", typeof(int)));
        WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_4", typeof(int)));

        // The column is named as a list but is read as a single skill id.
        WeeklyHeroSkill = GetInt("WeeklyHeroSkillList");
        DailyHeroList = GetList<int>("DailyHeroList", typeof(int));
        DailyHeroSkill = GetInt("DailyHeroSkillList");
    }


    public static RefWorldBoss GetWorldBoss(int _id) {
        RefWorldBoss _ref = null;

        // A missing ID logs an error and returns null.
        if (!Singleton<RefDataMgr>.Instance.worldBoss.TryGetValue(_id, out _ref)) {
            Debug.LogError("世界Boss不存在:" + _id);

        }

        return _ref;
    }

    public static int GetWeeklySkillId(int cardId) {
        // Null rows are skipped, then only the first non-null row is checked: if its weekly list
        // holds cardId its skill id is returned, otherwise the loop stops and 0 is returned.
        foreach (var _ref in Singleton<RefDataMgr>.Instance.worldBoss.Values) {
            if (_ref == null) continue;

            if (_ref.WeeklyHeroList.Contains(cardId)) {
                return _ref.WeeklyHeroSkill;
            }

            break;  // 每个副本的每周卡牌都相同; 找一个就可以了
        }

        return 0;
    }

    public static int GetDailySkillId(int cardId) {
        // Same single-row scan as GetWeeklySkillId, using the daily list and daily skill.
        foreach (var _ref in Singleton<RefDataMgr>.Instance.worldBoss.Values) {
            if (_ref == null) continue;

            if (_ref.DailyHeroList.Contains(cardId)) {
                return _ref.DailyHeroSkill;
            }

            break;  // 每个副本的每日卡牌都相同; 找一个就可以了
        }

        return 0;
    }
}
