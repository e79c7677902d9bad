/*
 * Creates a GameObject named PortalObj and gets its T component through the Unity helper.
 */
using UnityEngine;

public class PortalObj : MonoBehaviour
{
    public static T Create<T>() where T : PortalObj
    {
        return Unity.GetComponent<T>(new GameObject() { name = "PortalObj" }, true);
    }
}
