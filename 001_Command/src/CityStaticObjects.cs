/*
 * Switches the city between its real objects and a fake background whenever a bottom-group window
 * opens, following that window's useFakeBg flag.
 */
#define MJ_DEBUG
using UnityEngine;

public class CityStaticObjects : MonoBehaviour {

    public static CityStaticObjects instance = null;

    public GameObject fakeBg;
    public GameObject cityObjects;

    void Awake()
    {
        instance = this;
        WinMsg.RegisterMsg(WinMsgType.WindowOpen, OnWindowOpen);
    }

    void OnDestroy()
    {
        WinMsg.UnregisterMsg(WinMsgType.WindowOpen, OnWindowOpen);
    }

    public void ToggleFakeBg(bool _useFakeBg)
    {
        // Exactly one of the two objects is active after each call.
        fakeBg.SetActive(_useFakeBg);
        cityObjects.SetActive(!_useFakeBg);
    }

    private void OnWindowOpen(object[] _window)
    {
        // The message's first argument is taken as the opened window.
        BaseWindow bWindow = (BaseWindow)_window[0];
        if (bWindow.uiWindow.groupType == WindowGroupType.Bottom)
        {
            ToggleFakeBg(bWindow.uiWindow.useFakeBg);
        }
    }
}
