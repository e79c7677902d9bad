/*
 * Empty MonoBehaviour; attaching it only marks a GameObject with this component type.
 */
using UnityEngine;

public class DungeonPosIcon : MonoBehaviour {
}
