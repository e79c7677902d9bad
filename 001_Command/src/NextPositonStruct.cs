using UnityEngine;

/// <summary>
/// A place that a teammate is already walking to, so that a second one does not pick it too.
/// </summary>
public class NextPositonStruct
{
    public BaseObject obj;
    public Vector3 nextPosition;
}
