/*
 * Shows one reward item with its tooltip anchored to the right, and caps the displayed count so
 * that anything above 9999 reads 9999*.
 */
using UnityEngine;
using core;

public class RecyleRewardGroup : ItemGroup
{
    public void SetData(RewardStruct _info)
    {
        SetGroupValue(_info, false);
        UseItemTips(UIWidget.Pivot.Right);
    }

    public override void SetCount(string _count, bool _isShowX = false)
    {
        if (itemNumber != null)
        {
            if (_isShowX)
            {
                // _count must be an integer string for int.Parse. With the prefix shown, 12000
                // displays as the X prefix followed by 9999* and 500 as the prefix followed by
                // 500.
                itemNumber.text = Singleton<GeneralDefine>.Instance.X + (int.Parse(_count) > 9999 ? ("9999" + "*") : _count.ToString());
            }
            else
            {
                itemNumber.text = (int.Parse(_count) > 9999 ? ("9999" + "*") : _count.ToString());
            }
        }
    }
}
