/*
 * Describes rank ranges for individual guild rankings, each pointing at a mail ID. Rows are keyed
 * by ID, and there is no lookup helper, so callers read the static table directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildSingleRankPrize : RefBase
{
    public int ID;
    public int RankLowerLimit;
    public int RankUpperLimit;
    public int MailID;

    public static Dictionary<int, RefGuildSingleRankPrize> guildSingleRankPrize = new Dictionary<int, RefGuildSingleRankPrize>();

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
