/*
 * Holds one reward row keyed by ID, with a type string, a level and a reward value. GetRef looks
 * the row up in RefDataMgr.facebookreward.
 */
using System.Text;
using System.Collections.Generic;

public class RefFaceBookReward : RefBase 
{
    public int ID;
    public string Type;
    public int Level;
    public int Reward;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetInt("ID");
        Type = GetString("Type");
        Level = GetInt("Level");
        Reward = GetInt("Reward");
    }

    public static RefFaceBookReward GetRef(int _id)
    {
        RefFaceBookReward data = null;
        // A miss is logged at normal level, not as an error, and returns null. Debug.Log prints
        // the StringBuilder through its ToString.
        if (!Singleton<RefDataMgr>.Instance.facebookreward.TryGetValue(_id, out data))
        {
            UnityEngine.Debug.Log(new StringBuilder("RefFaceBookReward -> RefFaceBookReward on id: -> ").Append(_id));
            return null;
        }

        return data;
    }
}
