/*
 * Exposes the last awakened instance as the point gold coins fly to.
 */
using UnityEngine;

public class GoldEndPos : MonoBehaviour
{	
	public static GoldEndPos instance;

	void Awake()
	{
		instance = this;
	}
}
