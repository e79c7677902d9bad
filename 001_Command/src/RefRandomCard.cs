/*
 * Holds the settings for one random card draw type: cost item, free draws and their interval,
 * single and ten-draw costs, and extra dust. GetRandomCardInfo finds a row by scanning for its
 * draw type rather than by key lookup.
 */
using System;
using System.Collections.Generic;

public class RefRandomCard : RefBase
{
    public int ID;
    public RandomCard_Type Type;
    public int CostItemID;
    public int FreeTimes;
    public int FreeInterval;
    public int OneCost;
    public int TenCost;
    public int ExtraExpDust;

    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        // ID is read as an int from the Type column, the same column Type is parsed from below.
        this.ID = this.GetInt("Type");
        this.Type = (RandomCard_Type)this.GetEnum("Type", typeof(RandomCard_Type));
        this.CostItemID = this.GetInt("CostItemID");
        this.FreeTimes = this.GetInt("FreeTimes");
        this.FreeInterval = this.GetInt("FreeInterval");
        this.OneCost = this.GetInt("OneCost");
        this.TenCost = this.GetInt("TenCost");
        this.ExtraExpDust = this.GetInt("ExtraExpDust");
    }

    /// <summary>
    /// Returns the first row whose Type matches. With no match it returns a new blank RefRandomCard
    /// instead of null, so the caller sees zero costs and counts.
    /// </summary>
    public static RefRandomCard GetRandomCardInfo(RandomCard_Type _type)
    {
        foreach (RefRandomCard refRandomCard in RefDataMgr.Instance.randomCard.Values)
        {
            if (refRandomCard.Type == _type)
            {
                return refRandomCard;
            }
        }

        return new RefRandomCard();
    }
}
