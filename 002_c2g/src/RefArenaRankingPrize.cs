/*
 * Holds one arena ranking prize row: a Ranking key, a MaxRanking bound and the MailID to send. The
 * static arenaRankingPrize dictionary is keyed by Ranking.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefArenaRankingPrize: RefBase
{
	public int Ranking;
	public int MaxRanking;
    public int MailID;

	public static Dictionary <int, RefArenaRankingPrize> arenaRankingPrize = new Dictionary <int, RefArenaRankingPrize>();

	public override string GetFirstKeyName ()
	{
		return "Ranking";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	Ranking = GetInt ("Ranking");
	MaxRanking = GetInt ("MaxRanking");
    MailID = GetInt("MailID");
	}
}
