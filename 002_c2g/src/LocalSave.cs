using System.IO;
using UnityEngine;

/// <summary>
/// The client's saved settings, kept in PlayerPrefs (a bool as the int 1 or 0), and its files in
/// the persistent data folder. A key never set reads as false, 0 or an empty string.
/// </summary>
public static class LocalSave
{
    public static bool HasKey(string _key)
    {
        return PlayerPrefs.HasKey(_key);
    }

    public static void DeleteKey(string _key)
    {
        PlayerPrefs.DeleteKey(_key);
    }

    public static bool GetBool(string _key)
    {
        return PlayerPrefs.GetInt(_key, 0) != 0;
    }

    public static void SetBool(string _key, bool _value)
    {
        SetInt(_key, _value ? 1 : 0);
    }

    public static int GetInt(string _key)
    {
        return PlayerPrefs.GetInt(_key, 0);
    }

    public static void SetInt(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
    }

    public static float GetFloat(string _key)
    {
        return PlayerPrefs.GetFloat(_key, 0f);
    }

    public static void SetFloat(string _key, float _value)
    {
        PlayerPrefs.SetFloat(_key, _value);
    }

    public static string GetString(string _key)
    {
        return PlayerPrefs.GetString(_key, string.Empty);
    }

    public static void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
    }

    /// <summary>
    /// The persistent data folder, ending with '/'.
    /// </summary>
    public static string GetLocalPath()
    {
        return Application.persistentDataPath + "/";
    }

    /// <summary>
    /// The persistent data folder as a WWW url.
    /// </summary>
    public static string GetWWWLoadLocalPath()
    {
        return "file://" + GetLocalPath();
    }

    public static void SaveFile(string _path, string _content)
    {
        string dir = Path.GetDirectoryName(_path);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);
        File.WriteAllText(_path, _content);
    }

    public static byte[] GetFileByBytes(string _path)
    {
        return File.Exists(_path) ? File.ReadAllBytes(_path) : null;
    }

    public static void SaveFilePersist(string _name, string _content)
    {
        SaveFile(GetLocalPath() + _name, _content);
    }

    /// <summary>
    /// The text of a file in the persistent data folder; empty when there is none.
    /// </summary>
    public static string GetFilePersist(string _name)
    {
        string path = GetLocalPath() + _name;
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }
}
