/*
 * Shadow plane that follows a pivot's X and Z each frame while keeping its own height. SetSize
 * writes the vector straight to localScale.
 */
using UnityEngine;

public class PlaneBlobShadow : MonoBehaviour
{
	Transform pivot;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if(pivot != null)
		{
			transform.position = new Vector3(pivot.position.x,transform.position.y,pivot.position.z);
		}
	}
	
	public void SetPivot(Transform _pivot)
	{
		pivot = _pivot;
	}
	
	public void SetSize(Vector3 _size)
	{
		transform.localScale = _size;
	}
}
