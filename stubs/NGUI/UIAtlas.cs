// Replacement for the NGUI interface library, written for this project: UIAtlas, a named set of
// sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    /// <summary>The names of the sprites the atlas holds.</summary>
    public List<string> spriteList = new List<string>();

    /// <summary>The sprite's name when the atlas holds it, else null.</summary>
    public string GetSprite(string name)
    {
        return spriteList.Contains(name) ? name : null;
    }
}
