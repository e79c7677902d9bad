/*
 * Holds gift rows, each with a count and a reward ID; GetRef looks one up by ID, logging and
 * returning null when it is absent.
 */
using System.Collections.Generic;

public class RefTJArenaGift : RefBase
{
	public int ID;
	public ushort Num;
	public int Reward;

    public static Dictionary<int, RefTJArenaGift> tjarenagift = new Dictionary<int, RefTJArenaGift>();

    public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		// Num is read as an int and cast to ushort, so values outside 0 to 65535 wrap; for
		// example, 65536 becomes 0.
		Num = (ushort)GetInt("Num");
		Reward = GetInt("Reward");
	}

    public static RefTJArenaGift GetRef(int _id)
	{
        RefTJArenaGift _ref = null;
        if (!tjarenagift.TryGetValue(_id, out _ref))
		{
            UnityEngine.Debug.LogError("RefSkyArena -> GetRef no ref id is: " + _id);
			return null;
		}

		return _ref;
	}
}
