/// <summary>
/// Maps a table Id to an APPId; GetAPPId looks the row up in RefDataMgr's appStoreId dictionary.
/// </summary>
public class RefAppStoreId : RefBase
{
    public int Id;

    public int APPId;

    public RefAppStoreId()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Id";
    }

    public static int GetAPPId(int _Id)
    {
        RefAppStoreId refAppStoreId;
        if (!Singleton<RefDataMgr>.Instance.appStoreId.TryGetValue(_Id, out refAppStoreId))
        {
            // Unlike the other lookups here, every miss is logged, Id 0 included, and the caller
            // gets 0 rather than null.
            UnityEngine.Debug.LogError("该表不存在这个ID ： " + _Id);
            return 0;
        }

        return refAppStoreId.APPId;
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Id = this.GetInt("Id");
        this.APPId = this.GetInt("APPId");
    }
}
