/*
 * Moves this object onto the follow target each frame and turns it toward the point target with
 * heights zeroed, so it only yaws.
 */
using UnityEngine;

public class PointToBoss : MonoBehaviour
{
    public GameObject followTarget;
    public GameObject pointTarget;

    void Update()
    {
        if (followTarget != null && pointTarget != null)
        {

            gameObject.transform.position = followTarget.transform.position;
            gameObject.transform.rotation = Quaternion.LookRotation(pointTarget.transform.position.SetY(0f) - followTarget.transform.position.SetY(0f));
        }
    }
}
