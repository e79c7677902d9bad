/// <summary>
/// Holds camp skill tiers: each row ties a camp to a skill and to the ObtainedCount at which that
/// tier applies. GetCampSkill picks the tier that matches a given obtained count for a camp. The
/// icon, description and name helpers read through to the linked RefSkillInfo and return an empty
/// string when it is missing.
/// </summary>
public class RefCampSkill : RefBase
{
    public int ID;

    public CampType Camp;

    public int BuffLevel;

    public int SkillId;

    public int ObtainedCount;

    public RefCampSkill()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.Camp = (CampType)this.GetEnum("Camp", typeof(CampType));
        this.BuffLevel = this.GetInt("BuffLevel");
        this.SkillId = this.GetInt("SkillId");
        this.ObtainedCount = this.GetInt("ObtainedCount");
    }

    public static RefCampSkill GetRef(int _id)
    {
        RefCampSkill result = null;
        Singleton<RefDataMgr>.Instance.campskills.TryGetValue(_id, out result);
        // ID 0 returns null quietly; any other miss is logged.
        if (result == null && _id != 0)
        {
            UnityEngine.Debug.LogError("RefCampSkill error key:" + _id);
        }

        return result;
    }

    private static System.Collections.Generic.List<RefCampSkill> GetCampskillList(CampType _Camp)
    {
        // Builds a new list on each call, so the sort in GetCampSkill never reorders the shared
        // table.
        System.Collections.Generic.List<RefCampSkill> list = new System.Collections.Generic.List<RefCampSkill>();
        foreach (RefCampSkill current in Singleton<RefDataMgr>.Instance.campskills.Values)
        {
            if (current.Camp == _Camp)
            {
                list.Add(current);
            }
        }

        return list;
    }

    public static RefCampSkill GetCampSkill(CampType _camp, int _obtainedCount)
    {
        // CampType.None returns null without logging.
        if (_camp == CampType.None)
        {
            return null;
        }

        System.Collections.Generic.List<RefCampSkill> campskillList = RefCampSkill.GetCampskillList(_camp);
        int count = campskillList.Count;
        if (count == 0)
        {
            UnityEngine.Debug.LogError("没有阵营类型" + _camp + "对应的阵营bufff数据");
            return null;
        }

        // Sorted ascending by ObtainedCount so the threshold checks below can walk it in order.
        campskillList.Sort(new System.Comparison<RefCampSkill>(RefCampSkill.Sort));
        if (_obtainedCount < campskillList[0].ObtainedCount)
        {
            return campskillList[0];
        }

        if (_obtainedCount >= campskillList[count - 1].ObtainedCount)
        {
            return campskillList[count - 1];
        }

        // Picks the tier above the bracket the count falls in. With thresholds 2, 4 and 6, a count
        // of 1 returns the 2 row, a count of 2 or 3 returns the 4 row, 5 returns the 6 row, and 6
        // or more returns the 6 row. The loop always returns before i + 1 reaches count, because
        // values at or above the last threshold were handled above.
        for (int i = 0; i < count; i++)
        {
            if (_obtainedCount >= campskillList[i].ObtainedCount && _obtainedCount < campskillList[i + 1].ObtainedCount)
            {
                return campskillList[i + 1];
            }
        }

        return null;
    }

    private static int Sort(RefCampSkill x, RefCampSkill y)
    {
        return x.ObtainedCount.CompareTo(y.ObtainedCount);
    }

    public string GetIconId()
    {
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.SkillId);
        if (refSkillInfo == null)
        {
            return string.Empty;
        }

        return refSkillInfo.IconId;
    }

    public string GetDesc()
    {
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.SkillId);
        if (refSkillInfo == null)
        {
            return string.Empty;
        }

        return refSkillInfo.GetSkillDesc(1);
    }

    public string GetName()
    {
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.SkillId);
        if (refSkillInfo == null)
        {
            return string.Empty;
        }

        return refSkillInfo.GetSkillName();
    }
}
