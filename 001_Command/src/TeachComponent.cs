/*
 * Runs every callback in CallBack on the first click of its object, then destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeachComponent : MonoBehaviour
{
    public List<EventDelegate> CallBack = new List<EventDelegate>();

    private void OnClick()
    {
        EventDelegate.Execute(CallBack);
        Destroy(this);
    }
}
