// Replacement for the NGUI interface library, written for this project: UICamera, the interface's
// input. Click(path) is the one way in: it delivers a touch to the GameObject at that path as the
// messages a tap sends (OnSelect, OnPress true, OnPress false, OnClick), which the GameObject's
// components (UIButton, UIToggle, UIEventTrigger, UIEventListener, the game's own) answer.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    private static readonly List<UICamera> list = new List<UICamera>();
    private static GameObject mSelected;

    /// <summary>What the last touch hit in the 3D scene; touches here only hit the interface, so
    /// its collider stays null.</summary>
    public static RaycastHit lastHit;

    /// <summary>The first interface camera.</summary>
    public static UICamera eventHandler { get { return list.Count > 0 ? list[0] : null; } }

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    protected void Awake()
    {
        list.Add(this);
    }

    protected void OnDestroy()
    {
        list.Remove(this);
    }

    /// <summary>Clicks the GameObject at path ("Root/Child/Grandchild", as GameObject.Find takes
    /// it). False when nothing active is there, or its collider or button is disabled.</summary>
    public static bool Click(string path)
    {
        return Click(GameObject.Find(path));
    }

    /// <summary>Clicks go, as Click(path) does.</summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        foreach (UIButton button in go.GetComponents<UIButton>())
        {
            if (!button.isEnabled) return false;
        }
        if (mSelected != go)
        {
            GameObject previous = mSelected;
            mSelected = go;
            if (previous != null) previous.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
