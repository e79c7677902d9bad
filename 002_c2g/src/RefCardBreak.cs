/*
 * Holds break rows keyed by BreakTypeID and maps a value onto a quality step using the row's
 * ascending QualityValue thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCardBreak : RefBase
{
    public static Dictionary<int, RefCardBreak> cardBreaks = new Dictionary<int, RefCardBreak>();
    public override string GetFirstKeyName() { return "BreakTypeID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        BreakTypeID = GetInt("BreakTypeID");
        QualityValue = GetList<int>("QualityValue", typeof(int));
    }

    /// <summary>
    /// An unknown ID logs an error and returns null.
    /// </summary>
    public static RefCardBreak GetRef(int _id)
    {
        RefCardBreak breakRef = null;
        if(!cardBreaks.TryGetValue(_id,out breakRef))
        {
            Debug.LogError("卡牌觉醒突破表不存在这个ID: "+_id);
            return breakRef;
        }

        return breakRef;
    }

    //数值质变
    public CardQuality_Type GetQuality(int _proValue)
    {
        // Finds i with QualityValue[i] < value <= QualityValue[i+1] and returns i+1. With
        // [0,100,200,300], 150 gives 2 and 300 gives 3. A value above 300 is held at 3, and 0 or
        // less gives 1.
        int _proID = 0;

        if(QualityValue.Count > 1 && _proValue > QualityValue[QualityValue.Count - 1])
        {
            _proID = QualityValue.Count - 2;
        }

        for(int i =0 ; i < QualityValue.Count - 1;++i)
        {
            if(_proValue > (QualityValue[i]) && _proValue <= QualityValue[i+1])
            {
                _proID = i;
                break;
            }
        }

        return (CardQuality_Type)(_proID + 1);
    }

    public int BreakTypeID;
    public List<int> QualityValue;
}
