/// <summary>
/// Holds one arena score-grade row keyed by Grades, with a MaxScore and a MailID. GetRef fetches
/// rows from RefDataMgr's arenascoregrade dictionary.
/// </summary>
public class RefArenaScoreGrade : RefBase
{
    public int Grades;

    public int MaxScore;

    public int MailID;

    public RefArenaScoreGrade()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Grades";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Grades = this.GetInt("Grades");
        this.MaxScore = this.GetInt("MaxScore");
        this.MailID = this.GetInt("MailID");
    }

    public static RefArenaScoreGrade GetRef(int _id)
    {
        RefArenaScoreGrade refArenaScoreGrade = null;
        Singleton<RefDataMgr>.Instance.arenascoregrade.TryGetValue(_id, out refArenaScoreGrade);
        if (refArenaScoreGrade == null)
        {
            // On a miss a blank row is returned instead of null, so callers can read fields
            // without a null check; its Grades, MaxScore and MailID are all 0.
            refArenaScoreGrade = new RefArenaScoreGrade();
            if (_id != 0)
            {
                UnityEngine.Debug.LogError("RefArenaScoreGrade error key:" + _id);
            }
        }

        return refArenaScoreGrade;
    }
}
