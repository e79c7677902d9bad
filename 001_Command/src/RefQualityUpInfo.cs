/*
 * Holds the cost of one quality upgrade step, in gold and evolution stones, with its star level
 * and target quality. GetQualityUpInfo finds the step by ID in the shared table.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefQualityUpInfo : RefBase
{
    public int ID;
    public int GoldCount;
    public int EvolutionStoneCount;
    public int StarLevel;
    public CardQuality_NewType QualityLevel;

    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.GoldCount = this.GetInt("GoldCount");
        this.EvolutionStoneCount = this.GetInt("EvolutionStoneCount");
        this.StarLevel = this.GetInt("StarLevel");
        this.QualityLevel = (CardQuality_NewType)this.GetEnum("QualityLevel", typeof(CardQuality_NewType));
    }

    public static RefQualityUpInfo GetQualityUpInfo(int _id)
    {
        RefQualityUpInfo refQualityUpInfo = null;
        // A missing ID is logged as an error and leaves the result null, and that null is returned
        // to the caller.
        if (!RefDataMgr.Instance.qualityUpInfo.TryGetValue(_id, out refQualityUpInfo))
        {
            Debug.LogError("品质升级ID不存在：" + _id);
        }
        return refQualityUpInfo;
    }
}
