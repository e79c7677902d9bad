/// <summary>
/// Holds one activity row (ID, ActivityType, Name), loaded by LoadByLine and fetched by ID through
/// GetRef from RefDataMgr's activity dictionary.
/// </summary>
public class RefActivity : RefBase
{
    public int ID;

    public ActivityType Type;

    public string Name;

    public RefActivity()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.Type = (ActivityType)this.GetEnum("Type", typeof(ActivityType));
        this.Name = this.GetString("Name");
    }

    public static RefActivity GetRef(int _id)
    {
        RefActivity result = null;
        Singleton<RefDataMgr>.Instance.activity.TryGetValue(_id, out result);
        // Missing IDs return null; only nonzero ones are logged, so 0 can be passed to mean no
        // activity.
        if (result == null && _id != 0)
        {
            UnityEngine.Debug.LogError("RefActivity error key:" + _id);
        }

        return result;
    }
}
