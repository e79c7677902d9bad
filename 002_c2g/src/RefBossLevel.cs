/*
 * Holds one boss level row: scene and spawn position strings, the boss ID, stat growth values,
 * element, energy cost, single-challenge reward and recommended fight power. LoadByLine fills the
 * fields from a parsed row. GetRefBossLevel looks rows up by ID in the static bossLevel
 * dictionary, and BossLevelName localizes the Name.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefBossLevel: RefBase
{
	public int ID;
	public string Name;
	public string SceneName;
	public string StaticPos;
	public string BirthPos;
	public int BOSSID;
    public int GrowDodge;
    public int GrowPercision;
    public int GrowParry;
    public int GrowBreakParry;
    public int GrowCritResistRate;
    public int GrowCritRate;
    public string BossBirthPos;
    public ElementType ElementType;
    public int Energy;
    public int SingleReward;//单次挑战奖励
    public int RecommendFightPower;//推荐战力


    public static Dictionary<int, RefBossLevel> bossLevel = new Dictionary<int, RefBossLevel>();

    public override string GetFirstKeyName ()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		// Positions are kept as raw strings here. Nothing in this class parses them.
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	Name = GetString ("Name");
	SceneName = GetString ("SceneName");
	StaticPos = GetString ("StaticPos");
	BirthPos = GetString ("BirthPos");
	BOSSID = GetInt ("BOSSID");
    GrowDodge=GetInt("GrowDodge");
        GrowPercision=GetInt("GrowPercision");
        GrowParry=GetInt("GrowParry");
        GrowBreakParry=GetInt("GrowBreakParry");
        GrowCritResistRate=GetInt("GrowCritResistRate");
        GrowCritRate=GetInt("GrowCritRate");
        BossBirthPos=GetString("BossBirthPos");
        ElementType=(ElementType)GetEnum("ElementType", typeof(ElementType));
        Energy=GetInt("Energy");
        SingleReward =GetInt("SingleReward");
        RecommendFightPower=GetInt("RecommendFightPower");
	}

	/// <summary>
	/// Logs an error and returns null when the ID is missing, including ID 0. Callers must
	/// null-check the result.
	/// </summary>
	public static RefBossLevel GetRefBossLevel (int _id)
	{
		RefBossLevel re = null;
        if (!bossLevel.TryGetValue(_id, out re))
        {
            Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));
        }
		return re;
	}

	/// <summary>
	/// Name is used as a key for RefLanguage.GetLang.
	/// </summary>
	public string BossLevelName ()
	{
		return RefLanguage.GetLang (Name);
	}
}
