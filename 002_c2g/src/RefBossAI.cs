/*
 * Holds one step of a boss AI script. Each row is keyed by Id and grouped by AIId, and it carries
 * a command type, two parameters, effect and audio names, a duration and the delay before the next
 * command. GetBossAIList gathers every row with a given AIId out of the static bossAI dictionary.
 */
using System.Collections.Generic;
using UnityEngine;


public class RefBossAI: RefBase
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

    /// <summary>
    /// Holds every loaded row keyed by Id. A single AI sequence is spread across many rows that
    /// share an AIId.
    /// </summary>
    public static Dictionary<int, RefBossAI> bossAI = new Dictionary<int, RefBossAI>();

    public override string GetFirstKeyName ()
	{
		return "Id";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		Id = GetInt ("Id");
		AIId = GetInt ("AIId");
		commandType = (CommmandType)GetEnum ("commandType", typeof(CommmandType));
		paramOne = GetFloat ("paramOne");
        paramTwo = GetString("paramTwo");
        EffectName = GetString("EffectName");
        AlertEffectName = GetString("AlertEffectName");
        SkillAudio = GetString("SkillAudio");
        AlertEffectPos = (AlertEffectPos)GetEnum("AlertEffectPos", typeof(AlertEffectPos));
        AlertEffectScale = GetInt("AlertEffectScale");
        Duration = GetFloat("Duration");
        nextCommandDelay = GetFloat("nextCommandDelay");
	}

    /// <summary>
    /// Makes a linear scan over all rows on each call and returns a new list. The list is empty
    /// when no row matches. Order follows the dictionary's enumeration, which Dictionary does not
    /// guarantee, so callers that need a set command order must sort the list themselves.
    /// </summary>
    public static List<RefBossAI> GetBossAIList(int _AIId)
    {
        List<RefBossAI> re = new List<RefBossAI>();
        foreach (RefBossAI refer in RefBossAI.bossAI.Values)
        {
            if (refer.AIId == _AIId)
            {
                re.Add(refer);
            }
        }
        return re;
    }
}
