/*
 * Describes rank ranges for guild war rankings, each mapped to a mail ID. The static table is
 * keyed by ID and read directly, since there is no lookup helper.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildWarRankPrize : RefBase
{
    public int ID;
    public int RankLowerLimit;
    public int RankUpperLimit;
    public int MailID;

    public static Dictionary<int, RefGuildWarRankPrize> guildWarRankPrize = new Dictionary<int, RefGuildWarRankPrize>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        RankLowerLimit = GetInt("RankLowerLimit");
        RankUpperLimit = GetInt("RankUpperLimit");
        MailID = GetInt("MailID");
    }
}
