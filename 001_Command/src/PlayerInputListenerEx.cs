/*
 * Adds nothing of its own and inherits all of PlayerInputListener's input handling unchanged.
 */
using UnityEngine;

public class PlayerInputListenerEx : PlayerInputListener
{

}
