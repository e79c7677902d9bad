/*
 * Shows a marker effect at a world position and loads its prefab only once. While the prefab is
 * missing, each Play retries the load, logs a warning and returns.
 */
using UnityEngine;

public class IndicatorMgr : PluginSingleton<IndicatorMgr>
{
    private GameObject prefab;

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
        GameObject effect = NGUITools.AddChild(null, prefab);
        effect.transform.position = _pos;
        effect.Destroy(2.5f);
    }
	
}
