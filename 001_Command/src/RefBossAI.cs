/// <summary>
/// Holds one boss AI command row: a command type with two parameters, effect and audio names, alert
/// placement and scale, and timing values. Rows that share an AIId form one set, which
/// GetBossAIList collects from RefDataMgr's bossAI table.
/// </summary>
public class RefBossAI : RefBase
{
    public int Id;

    public int AIId;

    public CommmandType commandType;

    public float paramOne;

    public string paramTwo;

    public string EffectName;

    public string AlertEffectName;

    public string SkillAudio;

    public AlertEffectPos AlertEffectPos;

    public int AlertEffectScale;

    public float Duration;

    public float nextCommandDelay;

    public RefBossAI()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Id";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Id = this.GetInt("Id");
        this.AIId = this.GetInt("AIId");
        this.commandType = (CommmandType)this.GetEnum("commandType", typeof(CommmandType));
        // paramOne is parsed as a float; paramTwo is kept as the raw string.
        this.paramOne = this.GetFloat("paramOne");
        this.paramTwo = this.GetString("paramTwo");
        this.EffectName = this.GetString("EffectName");
        this.AlertEffectName = this.GetString("AlertEffectName");
        this.SkillAudio = this.GetString("SkillAudio");
        this.AlertEffectPos = (AlertEffectPos)this.GetEnum("AlertEffectPos", typeof(AlertEffectPos));
        this.AlertEffectScale = this.GetInt("AlertEffectScale");
        this.Duration = this.GetFloat("Duration");
        this.nextCommandDelay = this.GetFloat("nextCommandDelay");
    }

    public static System.Collections.Generic.List<RefBossAI> GetBossAIList(int _AIId)
    {
        // Always returns a new list, empty when no row has the AIId, so changing it leaves the
        // table untouched.
        System.Collections.Generic.List<RefBossAI> result = new System.Collections.Generic.List<RefBossAI>();
        foreach (RefBossAI current in Singleton<RefDataMgr>.Instance.bossAI.Values)
        {
            // Rows come out in the dictionary's enumeration order; nothing here sorts them by Id.
            if (current.AIId == _AIId)
            {
                result.Add(current);
            }
        }

        return result;
    }
}
