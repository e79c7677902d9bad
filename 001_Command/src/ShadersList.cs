/*
 * Holds an array of shaders assigned to this component.
 */
using UnityEngine;

public class ShadersList : MonoBehaviour
{
    public Shader[] list;
}
