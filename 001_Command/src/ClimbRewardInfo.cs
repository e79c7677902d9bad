/*
 * Pairs a tower layer number with its own list holding the given rewards; a null list leaves it
 * empty.
 */
using System.Collections.Generic;

public class ClimbRewardInfo
{
    public int layer;                                           //奖励所属层级
    public List<RewardStruct> rsList = new List<RewardStruct>();//奖励列表

    public ClimbRewardInfo(int _layer, List<RewardStruct> _rsList)
    {
        layer = _layer;
        rsList.Clear();
        if(_rsList != null)
        {
            rsList.AddRange(_rsList);
        }
    }
}
