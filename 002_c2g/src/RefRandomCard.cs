/*
 * One row of the random card table, with CostItemID, FreeTimes, FreeInterval, OneCost, TenCost and
 * ExtraExpDust. GetRandomCardInfo finds the row for a RandomCard_Type by scanning the static
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefRandomCard: RefBase
{
    public int ID;
    public RandomCard_Type Type;
    public int CostItemID;
    public int FreeTimes;
    public int FreeInterval;
    public int OneCost;
    public int TenCost;
    public int ExtraExpDust;
    public static Dictionary<int,RefRandomCard> randomCard = new Dictionary<int, RefRandomCard>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value,_line);
        // Both ID and Type come from the Type column: ID parsed as an int and Type as the enum.
        ID = GetInt("Type");
        Type = (RandomCard_Type) GetEnum("Type", typeof (RandomCard_Type));
        CostItemID = GetInt("CostItemID");
        FreeTimes = GetInt("FreeTimes");
        FreeInterval = GetInt("FreeInterval");
        OneCost = GetInt("OneCost");
        TenCost = GetInt("TenCost");
        ExtraExpDust = GetInt("ExtraExpDust");
    }

    public static RefRandomCard GetRandomCardInfo(RandomCard_Type _type)
    {
        foreach (RefRandomCard refrandom in randomCard.Values)
        {
            if (refrandom.Type == _type)
            {
                return refrandom;
            }
        }

        // With no matching row, a fresh instance is returned instead of null, so every numeric
        // field reads as 0 and Type holds its default.
        return new RefRandomCard();
    } 
}
