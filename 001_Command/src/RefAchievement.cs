/// <summary>
/// Holds one row of the achievement table, read column by column in LoadByLine and looked up by
/// integer ID through GetRef from the shared RefDataMgr achivement dictionary. GetFirstKeyName
/// names ID as the row key. Title and Description hold text keys, and GetTitle and GetDescription
/// pass them to GameMessage.GetLang to get the displayed strings.
/// </summary>
public class RefAchievement : RefBase
{
    public int ID;

    public System.Collections.Generic.List<int> ConditionList;

    public AchieveType AchieveType;

    public Achievement AchieveName;

    public string Icon;

    public System.Collections.Generic.List<int> PrizeIDList;

    public string Title;

    public string Description;

    public System.Collections.Generic.List<int> FirstArgsList;

    public System.Collections.Generic.List<int> SecondArgsList;

    public System.Collections.Generic.List<int> ThreeArgsList;

    public System.Collections.Generic.List<int> Process;

    public TaskType TaskType;

    public System.Collections.Generic.List<int> ConditionPreLevelId;

    public int SortID;

    public int Days;

    public RefAchievement()
    {
        // Starts as an empty list; LoadByLine later replaces it with whatever GetList returns for
        // the ConditionPreLevelId column.
        this.ConditionPreLevelId = new System.Collections.Generic.List<int>();
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        // The base loader runs before any typed getter reads a column, the same order every table
        // class here uses.
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        // The column is named Condition, not ConditionList.
        this.ConditionList = this.GetList<int>("Condition", typeof(int));
        this.AchieveType = (AchieveType)this.GetEnum("AchieveType", typeof(AchieveType));
        this.AchieveName = (Achievement)this.GetEnum("AchieveName", typeof(Achievement));
        this.Icon = this.GetString("Icon");
        this.PrizeIDList = this.GetList<int>("PrizeIDList", typeof(int));
        this.Title = this.GetString("Title");
        this.Description = this.GetString("Description");
        this.FirstArgsList = this.GetList<int>("FirstArgsList", typeof(int));
        this.SecondArgsList = this.GetList<int>("SecondArgsList", typeof(int));
        this.ThreeArgsList = this.GetList<int>("ThreeArgsList", typeof(int));
        this.Process = this.GetList<int>("Process", typeof(int));
        this.TaskType = (TaskType)this.GetEnum("TaskType", typeof(TaskType));
        this.ConditionPreLevelId = this.GetList<int>("ConditionPreLevelId", typeof(int));
        this.SortID = this.GetInt("SortID");
        this.Days = this.GetInt("Days");
    }

    public static RefAchievement GetRef(int _id)
    {
        RefAchievement result = null;
        Singleton<RefDataMgr>.Instance.achivement.TryGetValue(_id, out result);
        // An ID of 0 stands for no achievement: the miss still returns null but is not logged.
        if (result == null && _id != 0)
        {
            UnityEngine.Debug.LogError("RefAchivement error key:" + _id);
        }

        return result;
    }

    public string GetTitle()
    {
        return GameMessage.GetLang(this.Title);
    }

    public string GetDescription()
    {
        return GameMessage.GetLang(this.Description);
    }
}
