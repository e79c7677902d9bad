/*
 * One row of the quality upgrade table, holding a gold count, an evolution stone count, a star
 * level and a quality level for one ID. GetQualityUpInfo fetches a row by ID from the static
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefQualityUpInfo : RefBase
{
    public int ID;
    public int GoldCount;
    public int EvolutionStoneCount;
    public int StarLevel;
    public CardQuality_NewType QualityLevel;

    public static Dictionary<int, RefQualityUpInfo> qualityUpInfo = new Dictionary<int, RefQualityUpInfo>();
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        GoldCount = GetInt("GoldCount");
        EvolutionStoneCount = GetInt("EvolutionStoneCount");
        StarLevel = GetInt("StarLevel");
        QualityLevel = (CardQuality_NewType)GetEnum("QualityLevel", typeof(CardQuality_NewType));
    }

    public static RefQualityUpInfo GetQualityUpInfo(int _id)
    {
        RefQualityUpInfo refInfo = null;
        // When the id is missing, the error is logged and null is returned, so callers check for
        // null before reading the counts.
        if (!qualityUpInfo.TryGetValue(_id, out refInfo))
        {
            UnityEngine.Debug.LogError("品质升级ID不存在：" + _id);
        }

        return refInfo;
    }
}
