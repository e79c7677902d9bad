/*
 * Loads endless tower star buffs, each giving a star count, a skill ID and a quality, and exposes
 * display data taken from the linked skill and quality.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.GeneralSkill;

public class RefEndlessStarSkill : RefBase
{
    public int ID;
    public int Star;
    public int SkillId;
    public CardQuality_Type Quality;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Star = GetInt("Star");
        SkillId = GetInt("SkillId");
        Quality = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));
    }

    public static RefEndlessStarSkill GetRef(int _id)
    {
        RefEndlessStarSkill refData = null;
        Singleton<RefDataMgr>.Instance.endlessstarskill.TryGetValue(_id, out refData);
        // ID 0 returns null without logging, so an unset buff slot stays quiet; any other missing
        // ID logs an error.
        if (refData == null && 0 != _id)
        {
            Debug.LogError("RefEndlessStarSkill error key:" + _id);
        }
        return refData;
    }

    public string GetIconId()
    {
        // The icon, description and name getters each resolve SkillId through RefSkillInfo and
        // return an empty string when the skill is missing.
        RefSkillInfo refData = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (null == refData)
        {
            return string.Empty;
        }
        
        return refData.IconId;
    }

    public string GetDesc()
    {
        RefSkillInfo refData = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (null == refData)
        {
            return string.Empty;
        }
        // Requests the skill description with argument 1.
        return refData.GetSkillDesc(1);
    }

    public string GetBgIconId()
    {
        // Only purple and orange have their own border sprites; every other quality falls back to
        // the blue border.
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
        RefSkillInfo refData = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (null == refData)
        {
            return string.Empty;
        }

        return refData.GetSkillName();
    }
}
