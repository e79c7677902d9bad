using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One squad guarding a tower in the tower-defence fight. Each step it picks the monster nearest
/// to its tower within the tower's range, and its members fight that one; a tap within the range
/// moves the squad (DefenseTDDungeon).
/// </summary>
public class TowerTeamAI
{
    // 塔的位置名和坐标
    public string pos;
    public Vector3 towerPos;
    public float towerRange;
    public List<BaseFightObj> teamPlayerList = new List<BaseFightObj>();

    // 小队当前的攻击目标
    public BaseFightObj target;

    private GameObject rangeGo;

    public TowerTeamAI(string _pos, Vector3 _towerPos)
    {
        pos = _pos;
        towerPos = _towerPos;
        towerRange = Singleton<GeneralDefine>.Instance.TDTowerRange;

        // The range marker is ten units across at scale 1, as the warning range is.
        rangeGo = new GameObject("TowerRange_" + _pos);
        rangeGo.transform.position = towerPos;
        rangeGo.transform.localScale = new Vector3(towerRange / 10f, towerRange / 10f, towerRange / 10f);
    }

    public void AddOnePlayer(BaseFightObj _obj)
    {
        if (!teamPlayerList.Contains(_obj))
        {
            teamPlayerList.Add(_obj);
        }
    }

    public void Process()
    {
        if (target != null && !target.IsDeath() && InRange(target))
        {
            return;
        }
        target = null;
        float minDis = float.MaxValue;
        foreach (BaseFightObj enemy in Singleton<ObjectControlMgr>.Instance.defendObjList.Values)
        {
            if (enemy == null || enemy.IsDeath() || !InRange(enemy))
            {
                continue;
            }
            float dis = Vector3.Distance(Unity.SetY(enemy.position, 0), Unity.SetY(towerPos, 0));
            if (dis < minDis)
            {
                minDis = dis;
                target = enemy;
            }
        }
    }

    public bool InRange(BaseFightObj _obj)
    {
        return Vector3.Distance(Unity.SetY(_obj.position, 0), Unity.SetY(towerPos, 0)) <= towerRange;
    }

    public void HideRangeGo()
    {
        if (rangeGo != null)
        {
            Object.Destroy(rangeGo);
            rangeGo = null;
        }
    }
}
