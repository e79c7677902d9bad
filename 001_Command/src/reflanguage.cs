/*
 * Holds one language row keyed by a string ID, with a list of MessageWindowType values and the
 * text in the CN column. The row only stores this data; it has no lookup method.
 */
using System.Collections.Generic;

public class RefLanguage : RefBase
{
	public string ID;
	public List<MessageWindowType> Windows;
	public string CN;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetString("ID");
	    // Windows is read as a typed list of MessageWindowType values from one column.
	    Windows = GetList<MessageWindowType>("Windows",typeof(MessageWindowType));
	    CN = GetString("CN");
	}
}
