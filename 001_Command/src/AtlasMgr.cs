using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The interface atlases by name, loaded once from Resources (UIPrefab/Atlas/name). The art is not
/// shipped: an atlas with no file is a blank placeholder that holds no sprites.
/// </summary>
public class AtlasMgr : Singleton<AtlasMgr>
{
    private readonly Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

    /// <summary>
    /// The atlas _atlasName; _iconId is the icon that asks for it.
    /// </summary>
    public UIAtlas GetAtlas(string _atlasName, string _iconId)
    {
        UIAtlas atlas;
        if (atlases.TryGetValue(_atlasName, out atlas) && atlas != null)
        {
            return atlas;
        }
        GameObject prefab = Singleton<LocalAssetMgr>.Instance.Load_UI("Atlas/" + _atlasName, false, false);
        if (prefab != null)
        {
            atlas = prefab.GetComponent<UIAtlas>();
        }
        if (atlas == null)
        {
            GameObject go = new GameObject(_atlasName);
            Object.DontDestroyOnLoad(go);
            atlas = go.AddComponent<UIAtlas>();
        }
        atlases[_atlasName] = atlas;
        return atlas;
    }

    /// <summary>
    /// The first loaded atlas that holds _spriteName, or null.
    /// </summary>
    public UIAtlas GetAtlasFromSpriteName(string _spriteName)
    {
        foreach (UIAtlas atlas in atlases.Values)
        {
            if (atlas != null && atlas.GetSprite(_spriteName) != null)
            {
                return atlas;
            }
        }
        return null;
    }
}
