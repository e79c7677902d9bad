using System.Collections.Generic;

/// <summary>
/// Loads reference tables into dictionaries. A table is the text asset that
/// LocalAssetMgr.Load_RefData gives for the row class's name without its "Ref" prefix, in lower
/// case (RefCard reads "card").
/// </summary>
public class BaseRefDataMgr<T> : Singleton<T> where T : ISingleton, new()
{
    public static string GetTableName<V>() where V : RefBase
    {
        string name = typeof(V).Name;
        return (name.StartsWith("Ref") ? name.Substring(3) : name).ToLowerInvariant();
    }

    /// <summary>
    /// Replaces the rows of _dict with the table of V, read from the local copy of the tables when
    /// _fromLocal is set. A table with no text leaves _dict as it was.
    /// </summary>
    public static void LoadGeneric<K, V>(Dictionary<K, V> _dict, bool _fromLocal) where V : RefBase, new()
    {
        string name = GetTableName<V>();
        Singleton<LocalAssetMgr>.Instance.Load_RefData(name, (text) =>
        {
            _dict.Clear();
            LoadByTable(_dict, D2TableMgr.LoadTableByText(name, text.text, 2, 3));
        }, _fromLocal);
    }

    public static void LoadByTable<K, V>(Dictionary<K, V> _dict, Dictionary<string, Dictionary<string, string>> _table) where V : RefBase, new()
    {
        D2TableMgr.LoadByTable(_dict, _table);
    }
}
