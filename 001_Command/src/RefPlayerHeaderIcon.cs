/*
 * Describes header icons by ID, a type byte and a card id. Its helpers scan the whole shared
 * table, either to group icons by type or to find the type a card belongs to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefPlayerHeaderIcon : RefBase
{
    public int ID;
    public byte Type;
    public int CardId;

    /// <summary>
    /// Returns a new list of every row whose Type equals _type, in dictionary enumeration order;
    /// with no match the list is empty.
    /// </summary>
    public static List<RefPlayerHeaderIcon> GetHeaderIconList(byte _type)
    {
        List<RefPlayerHeaderIcon> iconList = new List<RefPlayerHeaderIcon>();

        foreach (KeyValuePair<int, RefPlayerHeaderIcon> iter in RefDataMgr.Instance.playerheadericon)
        {
            if (_type == iter.Value.Type)
            {
                iconList.Add(iter.Value);
            }
        }

        return iconList;
    }

    /// <summary>
    /// Defaults to 1 when no row has the card. The loop does not stop at a match, so if several
    /// rows share a CardId, the last one enumerated decides the result.
    /// </summary>
    public static int GetIconBelongType(int _cardId)
    {
        int result = 1;

        foreach (KeyValuePair<int, RefPlayerHeaderIcon> iter in RefDataMgr.Instance.playerheadericon)
        {
            if (_cardId == iter.Value.CardId)
            {
                result = iter.Value.Type;
            }
        }

        return result;
    }

    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Type = (byte)GetInt("Type");
        CardId = GetInt("CardId");
    }
}
