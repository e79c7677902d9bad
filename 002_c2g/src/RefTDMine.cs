/*
 * Holds mine definition rows keyed by ID and offers a lookup that reports unknown positive IDs.
 */
using System.Collections.Generic;

public class RefTDMine : RefBase
{
	public int ID;
	public MineType Type;
	public string Icon;
	public int UniformId;
	public int OutputNumber;
	public int Time;
	public int Level;
	public int Gate;

    public static Dictionary<int, RefTDMine> tdMines = new Dictionary<int, RefTDMine>();

    public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		Type = (MineType)GetEnum("Type", typeof(MineType));
		Icon = GetString("Icon");
		UniformId = GetInt("UniformId");
		OutputNumber = GetInt("OutputNumber");
		Time = GetInt("Time");
		Level = GetInt("Level");
        Gate = GetInt("Gate");
	}

    public static RefTDMine GetRef(int _id)
	{
        RefTDMine mineRef = null;
        // A miss always yields null, but only IDs above zero log an error; zero or negative IDs
        // return null silently.
        if (!tdMines.TryGetValue(_id, out mineRef) && _id > 0)
		{
            UnityEngine.Debug.LogError("TD里面没有这个矿ID, 你是在搞笑吗, RefTDMine表ID ： " + _id);
		}

		return mineRef;
	}
}
