/// <summary>
/// Holds one boss level row: scene and position strings, the boss ID, Grow values for several
/// combat stats, an element, and Energy, SingleReward and RecommendFightPower values.
/// GetRefBossLevel fetches a row from RefDataMgr's bossLevel table, and BossLevelName localizes
/// Name through GameMessage.GetLang.
/// </summary>
public class RefBossLevel : RefBase
{
    public int ID;

    public string Name;

    public string SceneName;

    public string StaticPos;

    public string BirthPos;

    public int BOSSID;

    public int GrowDodge;

    public int GrowPercision;

    public int GrowParry;

    public int GrowBreakParry;

    public int GrowCritResistRate;

    public int GrowCritRate;

    public string BossBirthPos;

    public ElementType ElementType;

    public int Energy;

    public int SingleReward;

    public int RecommendFightPower;

    public RefBossLevel()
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
        this.Name = this.GetString("Name");
        this.SceneName = this.GetString("SceneName");
        // Positions are kept as raw strings; any parsing happens wherever the field is read.
        this.StaticPos = this.GetString("StaticPos");
        this.BirthPos = this.GetString("BirthPos");
        this.BOSSID = this.GetInt("BOSSID");
        this.GrowDodge = this.GetInt("GrowDodge");
        this.GrowPercision = this.GetInt("GrowPercision");
        this.GrowParry = this.GetInt("GrowParry");
        this.GrowBreakParry = this.GetInt("GrowBreakParry");
        this.GrowCritResistRate = this.GetInt("GrowCritResistRate");
        this.GrowCritRate = this.GetInt("GrowCritRate");
        this.BossBirthPos = this.GetString("BossBirthPos");
        this.ElementType = (ElementType)this.GetEnum("ElementType", typeof(ElementType));
        this.Energy = this.GetInt("Energy");
        this.SingleReward = this.GetInt("SingleReward");
        this.RecommendFightPower = this.GetInt("RecommendFightPower");
    }

    public static RefBossLevel GetRefBossLevel(int _id)
    {
        RefBossLevel result = null;
        // A hit returns at once; a miss falls through to the error log and returns null. Unlike
        // the GetRef methods elsewhere, ID 0 is logged too.
        if (Singleton<RefDataMgr>.Instance.bossLevel.TryGetValue(_id, out result))
        {
            return result;
        }

        UnityEngine.Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));
        return result;
    }

    public string BossLevelName()
    {
        // Returns whatever GetLang gives for the Name key; Name itself stays untranslated.
        return GameMessage.GetLang(this.Name);
    }
}
