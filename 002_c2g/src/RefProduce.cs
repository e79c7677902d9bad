/*
 * One row of the dungeon produce table: an ID, a description language key, a background icon name
 * and a DungeonType. GetRef fetches a row by ID, logging and returning null when it is absent.
 */
using System.Collections.Generic;


/// <summary>
/// 关卡出产系统
/// </summary>
public class RefProduce : RefBase
{
    public int ID;
    public string Desc;
    public string BgIcon;
    public DungeonType DungeonType;

    public static Dictionary<int, RefProduce> produce = new Dictionary<int, RefProduce>();
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Desc = GetString("Desc");
        BgIcon = GetString("BgIcon");
        DungeonType = (DungeonType)GetEnum("DungeonType", typeof(DungeonType));
    }

    /// <summary>
    /// Desc holds a language key, and this returns the string RefLanguage gives for it.
    /// </summary>
    public string GetDesc()
    {
        return RefLanguage.GetLang(Desc);
    }

    public static RefProduce GetRef(int _ID)
    {
        RefProduce refInfo = null;
        produce.TryGetValue(_ID, out refInfo);
        if (refInfo == null)
        {
            UnityEngine.Debug.LogError("error RefProduce key:" + _ID);
        }
        return refInfo;
    }
}
