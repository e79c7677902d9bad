/*
 * Maps player header icons to a byte Type and a CardId. GetHeaderIconList gathers the icons of one
 * type, and GetIconBelongType finds the type of the icon tied to a card; both scan the whole
 * static dictionary.
 */
using System.Collections.Generic;


public class RefPlayerHeaderIcon : RefBase
{
    public static Dictionary<int, RefPlayerHeaderIcon> playerheadericon = new Dictionary<int, RefPlayerHeaderIcon>();
    public static List<RefPlayerHeaderIcon> GetHeaderIconList(byte _type)
    {
        List<RefPlayerHeaderIcon> iconList = new List<RefPlayerHeaderIcon>();
        foreach (KeyValuePair<int, RefPlayerHeaderIcon> pair in playerheadericon)
        {
            if (_type == pair.Value.Type)
            {
                iconList.Add(pair.Value);
            }
        }
        return iconList;
    }

    public static int GetIconBelongType(int _cardId)
    {
        // Defaults to type 1 when no icon has this CardId. With no break, the last match in
        // enumeration order wins when several icons share the card.
        int iconType = 1;
        foreach (KeyValuePair<int, RefPlayerHeaderIcon> pair in playerheadericon)
        {
            if (_cardId == pair.Value.CardId)
            {
                iconType = pair.Value.Type;
            }
        }
        return iconType;
    }

    public int ID;
    public byte Type;
    public int CardId;
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        // The int is cast to byte, so values above 255 wrap; for example, 256 becomes 0.
        Type = (byte)GetInt("Type");
        CardId = GetInt("CardId");
    }
}
