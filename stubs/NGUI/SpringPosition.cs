// Replacement for the NGUI interface library, written for this project: SpringPosition moves a
// GameObject to a target local position over a few frames.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = NGUITools.AddMissingComponent<SpringPosition>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    protected void Update()
    {
        Vector3 p = Vector3.Lerp(transform.localPosition, target, NGUIMath.SpringFactor(strength, RealTime.deltaTime));
        if ((p - target).sqrMagnitude < 0.01f)
        {
            p = target;
            enabled = false;
        }
        transform.localPosition = p;
    }
}
