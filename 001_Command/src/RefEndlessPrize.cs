/*
 * Loads endless tower ranking rewards, where each row maps a rank range between lower and upper
 * limits to a mail ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEndlessPrize : RefBase
{
    public int ID;
    public int RankLowerLimit;
    public int RankUpperLimit;
    public int MailID;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        RankLowerLimit = GetInt("RankLowerLimit");
        RankUpperLimit = GetInt("RankUpperLimit");
        MailID = GetInt("MailID");
    }

    
}
