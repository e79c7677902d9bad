/*
 * Hosts coroutines and per-frame callbacks for static callers: Awake stores the instance, the
 * static helpers start and stop coroutines on it, and LateUpdate runs the onUpdate delegates.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CoDelegator : MonoBehaviour
{
	[System.NonSerialized][HideInInspector] public
		List<EventDelegate> onUpdate = new List<EventDelegate>();

     static CoDelegator _instance = null;
     public static CoDelegator Instance
     {
         get
         {
             return _instance;
         }
         set
         {
             _instance = value;
         }
     }

    // The first scene's object holds this component; nothing else sets Instance.
    void Awake()
    {
        // Each Awake overwrites the static, so the most recently awakened instance wins.
        _instance = this;
    }

    public static Coroutine Coroutine(IEnumerator routine)
    {
        // Instance stays null until Awake runs, so calling this earlier throws.
        return CoDelegator.Instance.StartCoroutine(routine);
    }

    public static void StopCoroutineEx(IEnumerator _routine)
    {
        // Stops only the same IEnumerator object that was started on this instance.
        CoDelegator.Instance.StopCoroutine(_routine);
    }
	
	void LateUpdate ()
    {
		EventDelegate.Execute(onUpdate);
	}

    

}
