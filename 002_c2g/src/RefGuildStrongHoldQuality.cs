/*
 * Holds per-quality stronghold settings, such as score, reward, defender and signup counts and the
 * signup cost. The table is keyed by the StrongHoldQuality enum rather than an int.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildStrongHoldQuality : RefBase
{
    public StrongHoldQuality Quality;
    public string Icon;
    public int Score;
    public int RewardID;
    public int DefenderCount;
    public int SignupCount;
    public int SignupCostDonate;
    public static Dictionary<StrongHoldQuality, RefGuildStrongHoldQuality> strongHoldQuality = new Dictionary<StrongHoldQuality, RefGuildStrongHoldQuality>();
    
    public override string GetFirstKeyName(){ return "Quality"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Quality = (StrongHoldQuality)GetEnum("Quality", typeof(StrongHoldQuality));
        Icon = GetString("Icon");
        Score = GetInt("Score");
        RewardID = GetInt("RewardID");
        DefenderCount = GetInt("DefenderCount");
        SignupCount = GetInt("SignupCount");
        SignupCostDonate = GetInt("SignupCostDonate");
    }

    /// <summary>
    /// Looks up by enum value and returns the quality row, not a RefGuildStrongHold. A missing
    /// quality is logged as an error and null is returned.
    /// </summary>
    public static RefGuildStrongHoldQuality GetStrongHold(StrongHoldQuality _quality)
    {
        RefGuildStrongHoldQuality res = null;
        if (!strongHoldQuality.TryGetValue(_quality, out res))
        {
            Debug.LogError("特么的据点ID不存在, Mika 你搞什么鬼 ID:" + _quality);
        }

        return res;
    }
}
