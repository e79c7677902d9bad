/*
 * Draws defenders onto the gate. On each Process call, every live defender without a selectTarget
 * that stands within twice the gate's radius on the ground plane is given the gate as its target.
 * ProcessEveryTime does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Command;

public class TowerGateAI : BaseAI
{
    public TowerGateAI(TowerGateFightObj _obj) : base(_obj)
    {
    }

    public override void Process()
    {
        CheckWarningRange();
    }

    public override void ProcessEveryTime()
    {
    }

    protected override void CheckWarningRange()
    {
        List<BaseFightObj> normalList = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.defendObjList.Values);

        for (int i = normalList.Count, j = 0; j < i; j++)
        {
            BaseFightObj target = normalList[j];
            if (target == null || target.IsDeath())
            {
                continue;
            }

            if (target.ai.selectTarget != null)
            {
                continue;
            }

            // The distance ignores height, and each defender in range is cast to TowerMobFightObj.
            if (Vector3.Distance(Unity.SetY(target.position, 0), Unity.SetY(obj.position, 0)) <= obj.radius*2)
            {
                ((TowerMobAI) ((TowerMobFightObj) target).ai).SetTarget(obj);
            }
        }
    }
}
