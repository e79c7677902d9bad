/*
 * Holds one row of the version constant table, which is an integer Value stored under the string
 * key in the Id column.
 */
using System.Collections.Generic;
/// RefVersionConstant.cs
///Interface section
///版本控制
public class RefVersionConstant : RefBase
{
	//KEY ID
	public string Id;
	//KEY VALUE
	public int Value;

	public RefVersionConstant()
	{
	}

	public override string GetFirstKeyName()
	{
		return "Id";
	}

	public override void LoadByLine(Dictionary<string, string> _value,int _line)
	{
		base.LoadByLine(_value,_line);
        Id = GetString("Id");

        Value = GetInt("Value");

	}
}
