/*
 * Lists enchant buff types with their value lists and quality; GetEnchantValue returns every row
 * in ID order from the static chantValue map.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEnchantValue : RefBase
{
    public BuffType enchantBufferType;
    public int id;
    public static Dictionary<int, RefEnchantValue> chantValue = new Dictionary<int, RefEnchantValue>();
    public List<int> valueList;
    public CardQuality_Type cardQuality_Type;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        id = GetInt("ID");
        enchantBufferType = (BuffType) GetEnum("BufType", typeof(BuffType));
        valueList = GetList<int>("ValueList", typeof (int));
        cardQuality_Type = (CardQuality_Type) GetEnum("Quality", typeof(CardQuality_Type));
    }

    public static List<RefEnchantValue> GetEnchantValue()
    {
        List<RefEnchantValue> values = new List<RefEnchantValue>();
        // Reads keys 1 through Count, so IDs must run from 1 with no gaps. With rows 1, 2, 3 it
        // returns them in that order; with rows 1, 2, 5, chantValue[3] throws
        // KeyNotFoundException.
        for (int i = 1; i < chantValue.Count+1; i++)
        {
            values.Add(chantValue[i]);
        }
        return values;
    }

}
