/*
 * Lets other code register callback lists, which Pause and PlayEffect run on demand.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlChests : MonoBehaviour
{
	public void Pause()
	{
		EventDelegate.Execute(pauseCall);
	}

	public void PlayEffect()
	{
		EventDelegate.Execute(effectCall);
	}

	[System.NonSerialized]public Animation anim;
	/// <summary>
	/// Not serialized, so entries must be added at runtime.
	/// </summary>
	[System.NonSerialized]public List<EventDelegate> pauseCall = new List<EventDelegate>();
	[System.NonSerialized]public List<EventDelegate> effectCall = new List<EventDelegate>();

}
