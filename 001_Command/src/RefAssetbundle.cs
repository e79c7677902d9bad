/// <summary>
/// Maps a string Key to an asset bundle name. There are two lookups: GetRef reads RefDataMgr's
/// shared assetbundle table, while GetEditorRef reads a private static dictionary that only Init
/// fills, through LoadGeneric.
/// </summary>
public class RefAssetbundle : RefBase
{
    /// <summary>
    /// Stays empty until Init runs, so GetEditorRef returns null for every key before then.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, RefAssetbundle> assetbundlesEditor = new System.Collections.Generic.Dictionary<string, RefAssetbundle>();

    public string Key;

    public string Assetbundle;

    public RefAssetbundle()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Key";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Key = this.GetString("Key");
        this.Assetbundle = this.GetString("Assetbundle");
    }

    public static RefAssetbundle GetRef(string _key)
    {
        RefAssetbundle result = null;
        // A null _key makes the dictionary throw ArgumentNullException.
        Singleton<RefDataMgr>.Instance.assetbundle.TryGetValue(_key, out result);
        // A miss returns null quietly; no error is logged for bundle keys.
        if (result == null)
        {
            return null;
        }

        return result;
    }

    public static void Init()
    {
        BaseRefDataMgr<RefDataMgr>.LoadGeneric<string, RefAssetbundle>(RefAssetbundle.assetbundlesEditor, true);
    }

    public static RefAssetbundle GetEditorRef(string _key)
    {
        RefAssetbundle result = null;
        RefAssetbundle.assetbundlesEditor.TryGetValue(_key, out result);
        if (result == null)
        {
            return null;
        }

        return result;
    }
}
