/*
 * Defines redeem-code gift packs with a prize, localized name and description, a required VIP
 * level and a claim count. GetRef fetches a pack from the static entertaincodeprize map. The two
 * limit methods scan all packs to find the highest claim count within a VIP level band.
 */
using System.Collections.Generic;
using UnityEngine;
public class RefEntertainCodePrize : RefBase
{
    public static Dictionary<int, RefEntertainCodePrize> entertaincodeprize = new Dictionary<int, RefEntertainCodePrize>();
    public int ID;                            //礼包ID
    public int PrizeId;                        //奖励Id,大于2000000的为服务端特殊使用的特殊奖励。
    public string Name;                        //“礼包名字”，
    public string Desc;                        //“礼包描述”，
    public string IconId;                        //“图标链接”，
    public int Level;                        //“所需VIP等级”，
    public int Count;                        //“时间内能领取次数”
	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		this.ID                         = GetInt("ID");
		this.PrizeId                    = GetInt("PrizeId");
		this.Name                       = GetString("Name");
		this.Desc                       = GetString("Desc");
		this.IconId                     = GetString("IconId");
		this.Level                      = GetInt("Level");
		this.Count                      = GetInt("Count");

	}

    /// <summary>
    /// Name and Desc are passed to RefLanguage.GetLang, so they hold lookup keys rather than
    /// display text.
    /// </summary>
    public string GetName()
    {
        return RefLanguage.GetLang(this.Name);
    }
    public string GetDesc()
    {
        return RefLanguage.GetLang(this.Desc);
    }
	public static RefEntertainCodePrize GetRef(int _id)
	{
		RefEntertainCodePrize _entity = null;
	    if (!entertaincodeprize.TryGetValue(_id, out _entity))
	    {
	        Debug.LogError("RefEntertainCodePrize error key:" + _id);
	    }
		
		return _entity;
	}

    //普通
    public static int GetNormalLimit()
    {
        // Takes the largest Count among packs that need level 1 or less, and 0 when there are
        // none. Example: packs (Level 0, Count 3), (Level 1, Count 5) and (Level 10, Count 8) give
        // 5 here and 8 from GetLevelTenLimit. Packs at levels 2 to 9 count toward neither limit.
        int _count = 0;
        foreach (var _ref in entertaincodeprize.Values)
        {
            if(_ref == null) continue;
            if (_ref.Level <= 1)
            {
                _count = Mathf.Max(_ref.Count, _count);
            }
        }

        return _count;
    }
    //精英和贵族
    public static int GetLevelTenLimit()
    {
        // Same scan as GetNormalLimit, but for packs that need level 10 or more.
        int _count = 0;
        foreach (var _ref in entertaincodeprize.Values)
        {
            if (_ref == null) continue;
            if (_ref.Level >= 10)
            {
                _count = Mathf.Max(_ref.Count, _count);
            }
        }

        return _count;
    }
}
