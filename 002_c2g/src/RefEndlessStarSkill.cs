/*
 * Defines the star bonuses offered in endless mode, each tied to a skill and a quality. GetRef
 * resolves an ID from the static endlessstarskill map. The icon, name and description getters go
 * through RefSkillInfo by SkillId, and GetBgIconId picks a border sprite by quality.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEndlessStarSkill : RefBase
{
	public static Dictionary<int, RefEndlessStarSkill> endlessstarskill = new Dictionary<int, RefEndlessStarSkill>();
	public int ID;                              //编号
	public int Star;                            //加成类型 1,2,3层
	public int SkillId;                         //技能ID
	public CardQuality_Type Quality;            //品质

	public override string GetFirstKeyName()
	{
		return "ID";
	}
	

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		this.ID                         = GetInt("ID");
		this.Star                       = GetInt("Star");
		this.SkillId                    = GetInt("SkillId");
		this.Quality                    = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));

	}
	public static RefEndlessStarSkill GetRef(int _id)
	{
		RefEndlessStarSkill _entity = null;
	    endlessstarskill.TryGetValue(_id, out _entity);
		// An ID of 0 is treated as empty and returns null without logging; any other missing ID
		// logs an error and also returns null.
		if(_entity == null && _id != 0)
		{
			Debug.LogError("RefEndlessStarSkill error key:" + _id);
		}
		return _entity;
	}

    public string GetIconId()
    {
        // A missing skill row yields an empty string rather than null, here and in GetDesc and
        // GetName.
        RefSkillInfo _info = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (_info == null)
        {
            return string.Empty;
        }

        return _info.IconId;
    }

    public string GetDesc()
    {
        RefSkillInfo _info = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (_info == null)
        {
            return string.Empty;
        }

        return _info.GetSkillDesc(1);
    }

    /// <summary>
    /// 获取背景UI图片
    /// </summary>
    /// <returns></returns>
    public string GetBgIconId()
    {
        // Only purple and orange have their own borders; every other quality falls back to the
        // blue border.
        switch (Quality)
        {
            case CardQuality_Type.Quality_Purple:
                return "BuffPurpleBorder";
            case CardQuality_Type.Quality_Orange:
                return "BuffOrangeBorder";
            default:
                return "BuffBlueBorder";
        }
    }

    public string GetName()
    {
        RefSkillInfo _info = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (_info == null)
        {
            return string.Empty;
        }

        return _info.GetSkillName();
    }
}
