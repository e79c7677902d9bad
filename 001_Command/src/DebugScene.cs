/*
 * Draws a debug panel for entering a dungeon level directly and for scene, effect and camera
 * overrides stored in LocalSave. Each property reads or writes LocalSave on every access, so the
 * values persist and other code can read them through these static properties. EnterLevel sets
 * isTestEnter and starts the dungeon whose id is typed in the LevelId field. The two camera
 * properties also push their values into the live OrbitFollowCameraCtrl instance when there is
 * one, so slider moves take effect at once.
 */
using UnityEngine;

public class DebugScene : MonoBehaviour
{
    /// <summary>
    /// Set by EnterLevel just before the dungeon starts; nothing in this class clears it.
    /// </summary>
    public static bool isTestEnter = false;
    public static bool isOpen = false;
    public static string LevelId
    {
        get { return LocalSave.GetString("LevelId"); }
        set { LocalSave.SetString("LevelId", value); }
    }
    public static bool ForceSceneName
    {
        get { return LocalSave.GetBool("ForceSceneName"); }
        set { LocalSave.SetBool("ForceSceneName", value); }
    }
    public static string UseSceneName
    {
        get { return LocalSave.GetString("UseSceneName"); }
        set { LocalSave.SetString("UseSceneName", value); }
    }
    public static bool ForceRaceName
    {
        get { return LocalSave.GetBool("ForceRaceName"); }
        set { LocalSave.SetBool("ForceRaceName", value); }
    }
    public static string UseRaceName
    {
        get { return LocalSave.GetString("UseRaceName"); }
        set { LocalSave.SetString("UseRaceName", value); }
    }
    public static bool StopEffect
    {
        get { return LocalSave.GetBool("StopEffect"); }
        set { LocalSave.SetBool("StopEffect", value); }
    }
    public static bool StopAnima
    {
        get { return LocalSave.GetBool("StopAnima"); }
        set { LocalSave.SetBool("StopAnima", value); }
    }
    public static bool ShowSkillRange
    {
        get { return LocalSave.GetBool("ShowSkillRange"); }
        set { LocalSave.SetBool("ShowSkillRange", value); }
    }
    /// <summary>
    /// The value is saved even when no camera controller exists, but a controller created later
    /// does not get it from this setter.
    /// </summary>
    public static float CameraRotUp
    {
        get { return LocalSave.GetFloat("CameraRotUp"); }
        set
        {
            LocalSave.SetFloat("CameraRotUp", value);
            if (OrbitFollowCameraCtrl.inst != null)
                OrbitFollowCameraCtrl.inst.destCameraRotUp = value;
        }
    }
    public static float DestDistance
    {
        get { return LocalSave.GetFloat("DestDistance"); }
        set
        {
            LocalSave.SetFloat("DestDistance", value);
            if (OrbitFollowCameraCtrl.inst != null)
                OrbitFollowCameraCtrl.inst.destDistance = value;
        }
    }

    public void OnGUI()
    {
        if (!isOpen)
        {
            return;
        }
        Show_Open();
    }

    void Show_Open()
    {
        int posX = Screen.width - 150;
        int posY = 10;
        int width = 100;
        int height = 40 * Screen.height / 640;
        if (GUI.Button(new Rect(posX, posY, width, height), "Close"))
        {
            isOpen = false;
        }
        posY += height;

        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "EnterLevel"))
        {
            isTestEnter = true;
            // int.Parse throws on an empty or non-numeric LevelId, so StartDungeon is not reached,
            // although isTestEnter has already been set.
            Singleton<DungeonMgr>.Instance.StartDungeon(int.Parse(LevelId));
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "TestLevelId"))
        {
            // Stores a known numeric id in LocalSave; EnterLevel must then be pressed to use it.
            LevelId = "1001";
        }
        posY += height;
        GUI.Label(new Rect(posX, posY, width, height), "LevelId:");
        LevelId = GUI.TextField(new Rect(posX + 40, posY, width, height), LevelId);
        // UseSceneName
        posY += height + 10;
        // Toggle rows are height - 15 tall, and the cursor moves down only that much before the
        // text field, so the field sits right under its toggle. The extra 10 pixels separate the
        // groups.
        ForceSceneName = GUI.Toggle(new Rect(posX, posY, width + 10, height - 15), ForceSceneName, "ForceSceneName");
        posY += height - 15;
        UseSceneName = GUI.TextField(new Rect(posX, posY, width, height), UseSceneName);
        // UseRaceName
        posY += height + 10;
        ForceRaceName = GUI.Toggle(new Rect(posX, posY, width + 10, height - 15), ForceRaceName, "ForceRaceName");
        posY += height - 15;
        UseRaceName = GUI.TextField(new Rect(posX, posY, width, height), UseRaceName);
        // StopEffect
        posY += height + 10;
        StopEffect = GUI.Toggle(new Rect(posX, posY, width + 10, height - 15), StopEffect, "StopEffect");
        // StopAnima
        posY += height + 10;
        StopAnima = GUI.Toggle(new Rect(posX, posY, width + 10, height - 15), StopAnima, "StopAnima");
        // ShowSkillRange
        posY += height + 10;
        ShowSkillRange = GUI.Toggle(new Rect(posX, posY, width + 10, height - 15), ShowSkillRange, "ShowSkillRange");
        // Camera
        CameraRotUp = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), CameraRotUp, 100, 0);
        // The sliders and labels are centred on screen and do not use the column cursor.
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 400, 200), "RotUp：" + CameraRotUp);
        // The slider ends are given as 100 then 0, so 100 sits at the left edge. The assignment
        // runs on every call, writing LocalSave and updating the camera each time.
        DestDistance = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 400, 200), DestDistance, 100, 0);
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 150, 400, 200), "Distance：" + DestDistance);
    }
}
