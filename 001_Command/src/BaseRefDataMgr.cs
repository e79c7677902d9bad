using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads reference tables into dictionaries. A table's text is the text asset
/// Resources/refdata/&lt;name&gt;, where the name is the row class's name without its "Ref" prefix,
/// in lower case (RefCard reads refdata/card).
/// </summary>
public class BaseRefDataMgr<T> : Singleton<T> where T : ISingleton, new()
{
    public const string RefDataPath = "refdata/";

    public static string GetTableName<V>() where V : RefBase
    {
        string name = typeof(V).Name;
        return (name.StartsWith("Ref") ? name.Substring(3) : name).ToLowerInvariant();
    }

    /// <summary>
    /// Loads the table of V into _dict, emptying it first when _clear is set. A table with no text
    /// asset leaves _dict as it was.
    /// </summary>
    public static void LoadGeneric<K, V>(Dictionary<K, V> _dict, bool _clear) where V : RefBase, new()
    {
        string name = GetTableName<V>();
        TextAsset text = Resources.Load<TextAsset>(RefDataPath + name);
        if (text == null)
        {
            Debug.LogWarning("RefData table not found: " + name);
            return;
        }
        if (_clear)
            _dict.Clear();
        LoadByTable(_dict, D2TableMgr.LoadTableByText(name, text.text, 2, 3));
    }

    public static void LoadByTable<K, V>(Dictionary<K, V> _dict, Dictionary<string, Dictionary<string, string>> _table) where V : RefBase, new()
    {
        D2TableMgr.LoadByTable(_dict, _table);
    }
}
