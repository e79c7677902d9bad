/*
 * Holds endless-mode rank prize rows: a rank span from RankLowerLimit to RankUpperLimit and the
 * mail ID sent for it, stored by ID in the static endlessPrizes map.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEndlessPrize : RefBase
{
	public static Dictionary<int, RefEndlessPrize> endlessPrizes = new Dictionary<int, RefEndlessPrize>();
	public int       ID;                  //编号
	public int       RankLowerLimit;      //名次下限
	public int       RankUpperLimit;      //名次上限
	public int       MailID;              //奖励邮件ID
	
	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		this.ID                         = GetInt("ID");
		this.RankLowerLimit             = GetInt("RankLowerLimit");
		this.RankUpperLimit             = GetInt("RankUpperLimit");
		this.MailID                     = GetInt("MailID");
	}
}
