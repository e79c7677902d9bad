/*
 * Describes guild strongholds: quality, name key, icons, map position and two level IDs, stored in
 * a static table keyed by ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildStrongHold : RefBase
{
    public int ID;
    /// <summary>
    /// Quality has the same enum type as the key of RefGuildStrongHoldQuality's table, so it can be
    /// used to look up that row.
    /// </summary>
    public StrongHoldQuality Quality;
    public string Name;
    public string Icon;
    public string UnderIcon;
    public int XPos;
    public int YPos;
    public int EmptyLevelID;
    public int PlunderLevelID;

    public static Dictionary<int, RefGuildStrongHold> strongHold = new Dictionary<int, RefGuildStrongHold>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Quality = (StrongHoldQuality)GetEnum("Quality", typeof(StrongHoldQuality));
        Name = GetString("Name");
        Icon = GetString("Icon");
        UnderIcon = GetString("UnderIcon");
        XPos = GetInt("XPos");
        YPos = GetInt("YPos");
        EmptyLevelID = GetInt("EmptyLevelID");
        PlunderLevelID = GetInt("PlunderLevelID");
    }

    /// <summary>
    /// Unlike the guild dungeon lookups, a missing ID here is logged and null is returned, so
    /// callers must check the result.
    /// </summary>
    public static RefGuildStrongHold GetStrongHold(int _id)
    {
        RefGuildStrongHold sh = null;
        if (!strongHold.TryGetValue(_id, out sh))
        {
            Debug.LogError("特么的据点ID不存在, Mika 你搞什么鬼 ID:" + _id);
        }

        return sh;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }
}
