/*
 * Draws a debug panel, while isOpen is set, for hardware overrides and the game's quality level.
 * The two hardware flags live in LocalSave and are rewritten from their toggles on every call.
 * Quality levels come from Unity's QualitySettings.names and are matched by name to
 * QualitySetting.QualityLevel, so each listed name must parse as a member of that enum.
 */
using System;
using UnityEngine;

public class DebugQuality : MonoBehaviour
{ 
    public static bool isOpen = false;
    public static bool Force_HighHardware
    {
        get
        {
            return LocalSave.GetBool("Force_HighHardware");
        }
        set
        {
            LocalSave.SetBool("Force_HighHardware", value);
        }
    }

    public static bool Force_LowHardware
    {
        get { return LocalSave.GetBool("Force_LowHardware"); }
        set
        {
            LocalSave.SetBool("Force_LowHardware", value);
        }
    }

    private void OnGUI()
    {
        if (!isOpen)
        {
            return;
        }
        Show_Open();
    }

    private void Show_Open()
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

        // The two flags are independent toggles, and both can be set at once.
        Force_HighHardware = GUI.Toggle(new Rect(posX, posY, width, height), Force_HighHardware, "ForceHighHardware");
        posY += height;
        Force_LowHardware = GUI.Toggle(new Rect(posX, posY, width, height), Force_LowHardware, "Force_LowHardware");
        posY += height;

        // The quality list uses GUILayout, with blank space pushing it into the same column below
        // the fixed-position toggles. Each Begin call must stay paired with its End.
        GUILayout.BeginHorizontal();
        GUILayout.Space(posX);
        GUILayout.BeginVertical();
        GUILayout.Space(posY);
        String[] names = QualitySettings.names;
        foreach (String quality in names)
        {
            GUILayout.Space(height);
            // A toggle shows as checked when the current level's enum name equals its quality
            // name. GUILayout.Toggle returns true for the checked entry on every call, so
            // SetQualityLevel and the settings-window refresh run for the current level each time,
            // not only on a click.
            if (GUILayout.Toggle(Singleton<QualitySetting>.Instance.GetQualityLevel().ToString().Equals(quality), quality))
            {
                // Enum.Parse throws if a QualitySettings name has no matching QualityLevel member.
                Singleton<QualitySetting>.Instance.SetQualityLevel((QualitySetting.QualityLevel)Enum.Parse(typeof(QualitySetting.QualityLevel), quality));
                // Refreshes the settings window only when it exists and is open, so it shows the
                // level just set.
                if (BaseWindowWrapper<SettingWindow>.instance != null && BaseWindowWrapper<SettingWindow>.instance.hasOpen)
                {
                    BaseWindowWrapper<SettingWindow>.instance.FreshSettingInfo();
                }
            }
        }
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
    }
}
