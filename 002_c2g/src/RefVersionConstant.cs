/*
 * Holds one constant table row: a string Id and its integer Value, both read in LoadByLine.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefVersionConstant : RefBase
{
	public string Id;
	public int Value;

	public override string GetFirstKeyName()
	{
		return "Id";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		Id = GetString("Id");
		Value = GetInt("Value");
	}


}
