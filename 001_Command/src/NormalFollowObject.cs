using UnityEngine;

/// <summary>
/// Keeps this object on the position of another one every frame, for copies of widgets that must
/// stay over the original.
/// </summary>
public class NormalFollowObject : MonoBehaviour
{
    private GameObject followObj;

    public void SetFollowObject(GameObject _obj)
    {
        followObj = _obj;
        LateUpdate();
    }

    void LateUpdate()
    {
        if (followObj == null)
        {
            return;
        }
        transform.position = followObj.transform.position;
    }
}
