/*
 * Holds a produce row with a description key, a background icon name and a dungeon type. GetDesc
 * localizes the description through GameMessage, and GetRef finds a row by ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefProduce : RefBase
{
    public int ID;
    public string Desc;
    public string BgIcon;
    public DungeonType DungeonType;

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetInt("ID");
        Desc = GetString("Desc");
        BgIcon = GetString("BgIcon");
        DungeonType = (DungeonType)GetEnum("DungeonType", typeof(DungeonType));
    }

    public string GetDesc()
    {
        return GameMessage.GetLang(Desc);
    }

    /// <summary>
    /// TryGetValue leaves refProduce null for an unknown ID, so the method logs an error and
    /// returns null; callers must handle that.
    /// </summary>
    public static RefProduce GetRef(int _ID)
    {
        RefProduce refProduce = null;
        RefDataMgr.Instance.produce.TryGetValue(_ID, out refProduce);
        if (refProduce == null)
        {
            Debug.LogError("error RefProduce key:" + _ID);
        }
        return refProduce;
    }
}
