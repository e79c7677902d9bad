/*
 * Spawns an indicator prefab at a world position, loading it from Resources once and caching it;
 * each copy is handed to Destroy with 2.5f.
 */
using UnityEngine;

public class IndicatorMgr : Singleton<IndicatorMgr>
{

    GameObject prefab;

    public void Play(Vector3 _pos)
    {
        if (prefab == null)
        {
            prefab = Resources.Load("Prefab/indicator/prefab/Indicator") as GameObject;
        }

        if (prefab == null)
        {
            Debug.LogWarning("Indicator 鼠标光圈资源不存在..");
            return;
        }

        GameObject go = NGUITools.AddChild(null, prefab);
        go.transform.position = _pos;
        go.Destroy(2.5f);
    }

}
