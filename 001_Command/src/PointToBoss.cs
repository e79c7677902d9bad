/*
 * Each frame, places this object on followTarget and turns it toward pointTarget using horizontal
 * positions only, so it never tilts.
 */
using UnityEngine;

public class PointToBoss : MonoBehaviour 
{
	public GameObject followTarget;
	public GameObject pointTarget;

	void Update () 
	{
		if(followTarget != null && pointTarget != null)
		{
			gameObject.transform.position = followTarget.transform.position;
			gameObject.transform.rotation = Quaternion.LookRotation(pointTarget.transform.position.SetY(0) - followTarget.transform.position.SetY(0));	
		}
	}
}
