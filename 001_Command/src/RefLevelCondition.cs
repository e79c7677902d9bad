/*
 * Describes one level condition row and builds its display text. GetComment fills the localized
 * Comment template with the first three entries of ArgumentList. GetRef finds a row by ID in the
 * shared table, logging and returning null when the ID is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefLevelCondition : RefBase
{
    public int ID;
    public LevelCondition Condition;
    public List<string> ArgumentList;
    public string Comment = string.Empty;
    public bool GiveStar;
    public bool IsShow;
    public bool FailCondition;

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.ID = this.GetInt("ID");
        this.Condition = (LevelCondition)this.GetEnum("Condition", typeof(LevelCondition));
        this.ArgumentList = this.GetList<string>("ArgumentList", typeof(string));
        this.Comment = this.GetString("Comment");
        this.GiveStar = this.GetBool("GiveStar");
        this.IsShow = this.GetBool("IsShow");
        this.FailCondition = this.GetBool("FailCondition");
    }

    public string GetComment()
    {
        // An empty Comment returns at once, so no localization lookup or formatting runs.
        if (this.Comment == string.Empty)
            return this.Comment;

        // Up to three arguments fill {0} to {2}, and missing ones become empty strings. For
        // example, ArgumentList ["30"] gives {0}=30 with {1} and {2} blank; any entries past the
        // third are ignored.
        int arg_Length = this.ArgumentList.Count;
        string arg1 = arg_Length >= 1 ? this.ArgumentList[0] : string.Empty;
        string arg2 = arg_Length >= 2 ? this.ArgumentList[1] : string.Empty;
        string arg3 = arg_Length >= 3 ? this.ArgumentList[2] : string.Empty;
        return string.Format(GameMessage.GetLang(this.Comment),arg1,arg2,arg3);
    }
    public static RefLevelCondition GetRef(int _id)
    {
        RefLevelCondition reflevelcondition = null;
        RefDataMgr.Instance.levelcondition.TryGetValue(_id, out reflevelcondition);
        if (reflevelcondition == null)
        {
            Debug.LogError("error RefLevelCondition key:" + _id);
        }
        return reflevelcondition;
    }
}
