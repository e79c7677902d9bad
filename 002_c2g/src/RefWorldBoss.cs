/*
 * Describes one world-boss row keyed by ID: scene and spawn positions kept as raw strings, the
 * boss id, reward id lists, and hero lists with their bonus skills. LoadByLine merges four weekly
 * hero columns into one list. The static worldBoss dictionary backs the lookups, which give null
 * or 0 when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefWorldBoss : RefBase {
	public static Dictionary<int, RefWorldBoss> worldBoss = new Dictionary<int, RefWorldBoss>();
	public int ID;
	public string SceneName;
	public string StaticPos;
	public string BirthPos;
	public int BOSSID;
	public string BossBirthPos;
	public List<int> RankingRange;
	public List<int> RankingRewards;
	public List<int> KillRewards;
	//======\u5468\u4e00\u81f3\u5468\u4e09\u82f1\u96c4\u5217\u8868========
	public List<int> WeeklyHeroList;
	//======\u5468\u4e00\u81f3\u5468\u4e09\u82f1\u96c4\u6280\u80fd========
	public int WeeklyHeroSkill;
	//======\u5468\u56db\u81f3\u5468\u5929\u82f1\u96c4\u5217\u8868========
	public List<int> DailyHeroList;
	//======\u5468\u56db\u81f3\u5468\u5929\u82f1\u96c4\u6280\u80fd========
	public int DailyHeroSkill;

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		SceneName = GetString("SceneName");
		StaticPos = GetString("StaticPos");
		BirthPos = GetString("BirthPos");
		BOSSID = GetInt("BOSSID");
		BossBirthPos = GetString("BossBirthPos");
		RankingRange = GetList<int>("RankingRange", typeof(int));
		RankingRewards = GetList<int>("RankingRewards", typeof(int));
		KillRewards = GetList<int>("KillRewards", typeof(int));
		WeeklyHeroList = GetList<int>("WeeklyHeroList_1", typeof(int));
		// Columns _2 to _4 are appended after _1, so WeeklyHeroList holds the ids of all four
		// columns in column order.
		WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_2", typeof(int)));
		WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_3", typeof(int)));
		WeeklyHeroList.AddRange(GetList<int>("WeeklyHeroList_4", typeof(int)));
		// The skill comes from a column named ...SkillList but is read as a single int.
		WeeklyHeroSkill = GetInt("WeeklyHeroSkillList");
		DailyHeroList = GetList<int>("DailyHeroList", typeof(int));
		DailyHeroSkill = GetInt("DailyHeroSkillList");
	}

	public static RefWorldBoss GetWorldBoss(int _id) {
		RefWorldBoss _instance = null;
		// A missing id logs an error and returns null.
		if(!worldBoss.TryGetValue(_id , out _instance)) {
			Debug.LogError("世界Boss不存在:" + _id);
		}
		return _instance;
	}

	public static int GetWeeklySkillId(int cardId) {
		// Finds the weekly bonus skill for a card listed in a boss entry's weekly hero list,
		// skipping null entries, and returns 0 when the card is not matched.
		foreach (RefWorldBoss refWorldBoss in worldBoss.Values) {
			if (refWorldBoss == null) {
				continue;
			}
			if (refWorldBoss.WeeklyHeroList.Contains(cardId)) {
				return refWorldBoss.WeeklyHeroSkill;
			}
			break;
		}
		return 0;
	}
	
	public static int GetDailySkillId(int cardId) {
		// Does the same lookup against the daily hero list, returning DailyHeroSkill or 0.
		foreach (RefWorldBoss refWorldBoss in worldBoss.Values) {
			if (refWorldBoss == null) {
				continue;
			}
			if (refWorldBoss.DailyHeroList.Contains(cardId)) {
				return refWorldBoss.DailyHeroSkill;
			}
			break;
		}
		return 0;
	}
}
