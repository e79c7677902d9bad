using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's assets by name from Resources: interface prefabs and their assets, effects,
/// models, music and the table data. Prefabs come back as templates (Load_UI, Load_UIAsset,
/// Load_UIEffect) or as instances in the scene (Load_Mob, Load_Effect).
/// </summary>
public class LocalAssetMgr : Singleton<LocalAssetMgr>
{
    public const string UIPath = "UIPrefab/";
    public const string EffectPath = "Effect/";
    public const string MobPath = "Mob/";
    public const string MusicPath = "Music/";
    public const string RefDataPath = "RefData/";

    /// <summary>Name of the table-data package in the asset version list.</summary>
    public static string ab_refdata = "refdata.assetbundle";
    /// <summary>Version of the table data that the game wants; set from the version list.</summary>
    public static int version_refdata;

    public bool Inited { get; private set; }

    private readonly Dictionary<string, UnityEngine.Object> cache = new Dictionary<string, UnityEngine.Object>();
    private readonly List<GameObject> mobList = new List<GameObject>();
    private readonly List<GameObject> effectList = new List<GameObject>();

    public IEnumerator Init()
    {
        cache.Clear();
        Inited = true;
        yield break;
    }

    private T Load<T>(string _path, bool _logError = true) where T : UnityEngine.Object
    {
        UnityEngine.Object obj;
        if (!cache.TryGetValue(_path, out obj) || obj == null)
        {
            obj = Resources.Load<T>(_path);
            if (obj != null)
            {
                cache[_path] = obj;
            }
            else if (_logError)
            {
                Debug.LogError("LocalAssetMgr: no asset " + _path);
            }
        }
        return obj as T;
    }

    /// <summary>
    /// An interface prefab such as "Win_MainWindow" or "Prefab_Reward"; _logError is false for a
    /// lookup that may miss, such as a window's resolution-specific layout.
    /// </summary>
    public GameObject Load_UI(string _name, bool _fromLocal = false, bool _logError = true)
    {
        GameObject prefab = Load<GameObject>(UIPath + _name, _logError);
        // Art that is not shipped loads as an empty object; an empty object is no interface
        // prefab, so the caller can fall back to another layout.
        if (prefab != null && prefab.transform.childCount == 0 && prefab.GetComponents<Component>().Length <= 1)
        {
            if (_logError)
            {
                Debug.LogError("LocalAssetMgr: no layout " + UIPath + _name);
            }
            return null;
        }
        return prefab;
    }

    /// <summary>
    /// An asset that interface code names with its file extension ("ItemTips.prefab",
    /// "LoadingBg_1.mat").
    /// </summary>
    public T Load_UIAsset<T>(string _fileName) where T : UnityEngine.Object
    {
        int dot = _fileName.LastIndexOf('.');
        return Load<T>(UIPath + (dot > 0 ? _fileName.Substring(0, dot) : _fileName));
    }

    public GameObject Load_UIEffect(string _name)
    {
        return Load<GameObject>(EffectPath + _name);
    }

    public IEnumerator CO_LoadUIEffect(Action<GameObject> _callback, string _name)
    {
        GameObject prefab = Load_UIEffect(_name);
        yield return null;
        if (prefab != null && _callback != null)
        {
            _callback(prefab);
        }
    }

    public void PreLoadEffect(string _name)
    {
        Load<GameObject>(EffectPath + _name, false);
    }

    /// <summary>
    /// A battle effect placed in the scene; ClearAllEffect removes those still there.
    /// </summary>
    public GameObject Load_Effect(string _name)
    {
        GameObject prefab = Load<GameObject>(EffectPath + _name);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        go.name = _name;
        effectList.Add(go);
        return go;
    }

    public void ClearAllEffect()
    {
        foreach (GameObject go in effectList)
        {
            if (go != null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        effectList.Clear();
    }

    /// <summary>
    /// A model placed in the scene; with _record it is kept in the list that UnloadMob clears when
    /// the stage changes.
    /// </summary>
    public GameObject Load_Mob(string _name, bool _record = false)
    {
        GameObject prefab = Load<GameObject>(MobPath + _name);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        go.name = _name;
        if (_record)
        {
            mobList.Add(go);
        }
        return go;
    }

    public IEnumerator CO_LoadMob(Action<GameObject> _callback, string _name, bool _record = false)
    {
        yield return null;
        GameObject go = Load_Mob(_name, _record);
        if (go != null && _callback != null)
        {
            _callback(go);
        }
    }

    public void UnloadMob()
    {
        foreach (GameObject go in mobList)
        {
            if (go != null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        mobList.Clear();
    }

    /// <summary>
    /// Drops the models that were destroyed with their scene.
    /// </summary>
    public void CheckMobList()
    {
        mobList.RemoveAll(go => go == null);
    }

    public AudioClip Load_Music(string _name, bool _fromLocal)
    {
        return Load<AudioClip>(MusicPath + _name);
    }

    public AudioClip Load_Music_Bg(string _name, bool _fromLocal)
    {
        return Load<AudioClip>(MusicPath + _name);
    }

    /// <summary>
    /// The scene's own assets; the scene itself is loaded by the stage.
    /// </summary>
    public IEnumerator Load_Scene(string _sceneName)
    {
        yield return null;
    }

    public void UnloadScene()
    {
    }

    /// <summary>
    /// A table-data file ("client" for the client tables) handed to _callback.
    /// </summary>
    public void Load_RefData(string _name, Action<TextAsset> _callback, bool _fromLocal)
    {
        TextAsset data = Load<TextAsset>(RefDataPath + _name);
        if (data != null && _callback != null)
        {
            _callback(data);
        }
    }
}
