/*
 * Hides its game object after stopTime seconds of enabled time, restarting the count on each
 * enable and pausing it while a current dungeon exists but has not started.
 */
using UnityEngine;

//一个特效的简单生命周期控制脚本.
public class EffectCtrl : MonoBehaviour {

    private float curTime = 0;
    //对应的效果的生命周期, default=5s
    public float stopTime = 5f;

    private void OnEnable()
    {
        curTime = 0f;
    }

	// Update is called once per frame
	void Update ()
    {
        //副本未开始时不计时
        if (Singleton < DungeonMgr >.Instance.CurDungeon != null && !Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
        {
            return;
        }

        // A negative stopTime turns the timer off, so the effect stays active until something else
        // deactivates it.
        if (stopTime >= 0f)
        {
            curTime += UnityEngine.Time.deltaTime;
            if (curTime >= stopTime)
            {
                StopEffect();
            }
        }
    }

    private void StopEffect()
    {
        gameObject.SetActive(false);
    }
}
