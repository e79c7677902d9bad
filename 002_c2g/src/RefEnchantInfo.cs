/*
 * Describes one enchant slot per ID: its card quality, the item it needs and the level it unlocks
 * at. EnchantInfo looks a row up by ID in the static chantInfo map.
 */
using System.Collections.Generic;
using UnityEngine;
public class RefEnchantInfo : RefBase
{
    public CardQuality_Type cardQuality_Type;
    public int ID;
    public int item;
    public int unlockLevel;
    public static Dictionary<int, RefEnchantInfo> chantInfo = new Dictionary<int, RefEnchantInfo>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        cardQuality_Type = (CardQuality_Type) GetEnum("Quality", typeof(CardQuality_Type));
        ID = GetInt("ID");
        item = GetInt("Item");
        // The field unlockLevel comes from the OpenLv column and item from the Item column, so
        // field and column names differ here.
        unlockLevel = GetInt("OpenLv");
    }

    public static RefEnchantInfo EnchantInfo(int index)
    {
        RefEnchantInfo info = null;
        // An unknown index logs an error and returns null.
        if (!chantInfo.TryGetValue(index, out info))
        {
            Debug.LogError("RefEnchantInfo 没有配置ID：" + index);
        }
        return info;
    }
}
