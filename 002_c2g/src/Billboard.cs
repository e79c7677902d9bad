/*
 * Each frame copies the target's rotation so this object faces the same way.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

public class Billboard : MonoBehaviour
{
    public Transform target;
    void Update()
    {
        transform.rotation = this.target.rotation;
    }
}
