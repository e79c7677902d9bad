// Replacement for the NGUI interface library, written for this project: NGUITools, helpers to add
// children and components, set active state and layers, and find things above a GameObject.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>The volume of interface sounds, 0 to 1.</summary>
    public static float soundVolume = 1f;

    /// <summary>Text copied by the game; there is no system clipboard here.</summary>
    public static string clipboard { get; set; }

    /// <summary>A new empty child of parent, at its origin and on its layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    /// <summary>A copy of prefab added as a child of parent, at its origin and on its
    /// layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    /// <summary>A new child of parent holding a component of type T.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    private static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new child of go holding a widget of type T, drawn above go's other
    /// widgets.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        GameObject child = AddChild(go);
        child.name = typeof(T).Name;
        T widget = child.AddComponent<T>();
        widget.depth = depth;
        return widget;
    }

    /// <summary>One more than the highest depth of the widgets under go (0 when none).</summary>
    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    /// <summary>go's component of type T, added when it has none.</summary>
    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }

    /// <summary>The component of type T on c's GameObject, added when it has none.</summary>
    public static T AddMissingComponent<T>(this Component c) where T : Component
    {
        return AddMissingComponent<T>(c.gameObject);
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    /// <summary>The active and enabled components of type T.</summary>
    public static T[] FindActive<T>() where T : Component
    {
        List<T> list = new List<T>();
        foreach (T comp in Object.FindObjectsOfType<T>())
        {
            Behaviour b = comp as Behaviour;
            if (comp.gameObject.activeInHierarchy && (b == null || b.enabled)) list.Add(comp);
        }
        return list.ToArray();
    }

    /// <summary>The camera that draws the given layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in FindActive<Camera>())
        {
            if ((cam.cullingMask & mask) != 0) return cam;
        }
        return null;
    }

    /// <summary>The nearest component of type T at or above go.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    /// <summary>The top GameObject of go's tree.</summary>
    public static GameObject GetRoot(GameObject go)
    {
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>Puts go and everything under it on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }
}
