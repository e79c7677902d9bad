/*
 * Spawns a GameObject named NoEntryObj and returns its T component from Unity.GetComponent.
 */
using UnityEngine;


public class NoEntryObj : MonoBehaviour
{
  public NoEntryObj() { }

  public static T Create<T>() where T : NoEntryObj
  {
    GameObject obj = new GameObject() { name = "NoEntryObj" };
    T component = Unity.GetComponent<T>(obj, true);
    return component;
  }
}
