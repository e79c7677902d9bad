/*
 * Draws a two-column debug panel for display and resource options and for opening, closing and
 * destroying UI windows by name through WindowManager. The option flags are LocalSave-backed
 * properties read on each access. The ND and HD overrides are kept mutually exclusive, while the
 * other flags toggle independently. Window commands drop the first four characters of the typed
 * name and pass the rest on, so Win_MainWindow becomes MainWindow. The right column holds bulk
 * create, close, unload and destroy actions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugWindow : MonoBehaviour {
    public static bool isOpen = false;

    /// <summary>
    /// The default keeps a four-character prefix, since the window commands use only the text after
    /// it.
    /// </summary>
    private String uiName = "Win_xxx";

    public static bool AdjustByWidth {
        get {
            return LocalSave.GetBool("AdjustByWidth");
        }
        set {
            LocalSave.SetBool("AdjustByWidth", value);
        }
    }

    public static bool Force_ND {
        get {
            return LocalSave.GetBool("Force_ND");
        }
        set {
            LocalSave.SetBool("Force_ND", value);
        }
    }

    public static bool Force_HD {
        get {
            return LocalSave.GetBool("Force_HD");
        }
        set {
            LocalSave.SetBool("Force_HD", value);
        }
    }

    public static bool ForceRes_16_9 {
        get {
            return LocalSave.GetBool("ForceRes_16_9");
        }
        set {
            LocalSave.SetBool("ForceRes_16_9", value);
        }
    }

    public static bool ForceRes_3_2 {
        get {
            return LocalSave.GetBool("ForceRes_3_2");
        }
        set {
            LocalSave.SetBool("ForceRes_3_2", value);
        }
    }

    public static bool CloseUnloadRes {
        get {
            return LocalSave.GetBool("CloseUnloadRes");
        }
        set {
            LocalSave.SetBool("CloseUnloadRes", value);
        }
    }

    public static bool RealTimeGC {
        get {
            return LocalSave.GetBool("RealTimeGC");
        }
        set {
            LocalSave.SetBool("RealTimeGC", value);
        }
    }
    public static bool ClosePreview {
        get {
            return LocalSave.GetBool("ClosePreview");
        }
        set {
            LocalSave.SetBool("ClosePreview", value);
        }
    }

    public void OnGUI() {
        if (!isOpen) {
            return;
        }
        Show_Open();
    }

    /// <summary>
    /// Clears both resolution overrides so the caller can then set exactly one.
    /// </summary>
    void ClearAllForce() {
        Force_ND = false;
        Force_HD = false;
    }

    void Show_Open() {
        int posX = Screen.width - 150;
        int posY = 10;
        int width = 100;
        int height = 40 * Screen.height / 640;
        if (GUI.Button(new Rect(posX, posY, width, height), "Close")) {
            isOpen = false;
        }
        posY += height;

        posY += height;
        // Writes only when the toggle result differs from the stored value, which means on a
        // click. The old value is saved, both flags are cleared, then the clicked one is set to
        // its inverse: clicking HD while ND is on leaves ND off and HD on.
        if(Force_ND != GUI.Toggle(new Rect(posX, posY, width * 2, height), Force_ND, "Force_ND")) {
            bool isForce = Force_ND;
            ClearAllForce();
            Force_ND = !isForce;
        }
        posY += height;
        if(Force_HD != GUI.Toggle(new Rect(posX, posY, width * 2, height), Force_HD, "Force_HD")) {
            bool isForce = Force_HD;
            ClearAllForce();
            Force_HD = !isForce;
        }
        posY += height;
        // These two are assigned directly on every call, so both can be on together.
        ForceRes_16_9 = GUI.Toggle(new Rect(posX, posY, width * 2, height), ForceRes_16_9, "ForceRes_16_9");
        posY += height;
        ForceRes_3_2 = GUI.Toggle(new Rect(posX, posY, width * 2, height), ForceRes_3_2, "ForceRes_3_2");
        posY += height;
        // Flips the stored flag only when the toggle changes, which avoids a LocalSave write on
        // every call.
        if (AdjustByWidth != GUI.Toggle(new Rect(posX, posY, width , height), AdjustByWidth, "AdjustByWidth")) {
            AdjustByWidth = !AdjustByWidth;
        }
        posY += height;
        if (CloseUnloadRes != GUI.Toggle(new Rect(posX, posY, width, height), CloseUnloadRes, "CloseUnloadRes")) {
            CloseUnloadRes = !CloseUnloadRes;
        }
        posY += height;
        if (RealTimeGC != GUI.Toggle(new Rect(posX, posY, width, height), RealTimeGC, "RealTimeGC")) {
            RealTimeGC = !RealTimeGC;
        }
        posY += height;
        if (ClosePreview != GUI.Toggle(new Rect(posX, posY, width, height), ClosePreview, "ClosePreview")) {
            ClosePreview = !ClosePreview;
        }
        posY += height;

        //Window Test
        GUI.Label(new Rect(posX, posY, width, height), "UIName: ");
        posY += height;
        uiName = GUI.TextField(new Rect(posX + 40, posY, width , height), uiName);
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Open")) {
            // Substring(4) throws if the typed name is shorter than four characters.
            WindowManager.Instance.OpenWindow(uiName.Substring(4));
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Close")) {
            WindowManager.Instance.CloseWindow(uiName.Substring(4));
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "OpenAnim")) {
            BaseWindow window = WindowManager.Instance.GetWindow(uiName.Substring(4));
            // The animation argument is a bit chosen by the position of ScaleTransform in
            // BaseWindow.animationType: index 2 gives 1 << 2 = 4. The None buttons pass 0, which
            // sets no bit.
            window.DoOpen(1 << Array.IndexOf(BaseWindow.animationType, "ScaleTransform"));
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "CloseAnim")) {
            BaseWindow window = WindowManager.Instance.GetWindow(uiName.Substring(4));
            window.DoClose(1 << Array.IndexOf(BaseWindow.animationType, "ScaleTransform"), false);
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "OpenNone")) {
            BaseWindow window = WindowManager.Instance.GetWindow(uiName.Substring(4));
            window.DoOpen(0);
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "CloseNone")) {
            BaseWindow window = WindowManager.Instance.GetWindow(uiName.Substring(4));
            window.DoClose(0, false);
        }

        // The second column sits 200 pixels left of the first and restarts at the top after one
        // blank row.
        posX = Screen.width - 150 - 200;
        posY = 10;
        width = 100;
        height = 40 * Screen.height / 640;

        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Create")) {
            Singleton<EngineLaunch>.Instance.CreateUI();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "LoadAll")) {
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "CloseAll")) {
            WindowManager.Instance.CloseAllWindow();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "UnloadClose")) {
            WindowManager.Instance.UnloadAllClosedWindow();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "DestoryAll")) {
            // Null means no exceptions; DestoryOther passes a list of window names to keep.
            WindowManager.Instance.DestroyAllWindows(null);
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "DestoryOther")) {
            // The resource bar and the main window are kept while every other window is destroyed.
            List<String> exceptWnds = new List<string>();
            exceptWnds.Add("PlayerResourceBarWindow");
            exceptWnds.Add("MainWindow");
            WindowManager.Instance.DestroyAllWindows(exceptWnds);
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "DestoryRoot")) {
            // Destroys the UI root GameObject itself, not only the windows; Unity carries out the
            // destroy after the current update loop.
            GameObject.Destroy(WindowManager.uiRoot);
        }
    }
}
