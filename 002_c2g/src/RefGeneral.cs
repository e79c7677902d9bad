using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Named game-wide setting, keyed by Name; Value is the cell text, read as the type the caller
/// asks for. A missing name or a value that does not read as that type gives the caller's default.
/// </summary>
public class RefGeneral : RefBase
{
    public static Dictionary<string, RefGeneral> general = new Dictionary<string, RefGeneral>();

    public string Name;
    public string Value;

    public override string GetFirstKeyName()
    {
        return "Name";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Name = GetString("Name");
        Value = GetString("Value");
    }

    public static string GetStringValue(string _name, string _default = "")
    {
        RefGeneral data;
        if (_name == null || !general.TryGetValue(_name, out data))
            return _default;
        return data.Value;
    }

    public static int GetIntValue(string _name, int _default = 0)
    {
        int value;
        return int.TryParse(GetStringValue(_name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : _default;
    }

    public static float GetFloatValue(string _name, float _default = 0f)
    {
        float value;
        return float.TryParse(GetStringValue(_name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : _default;
    }

    public static bool GetBoolValue(string _name, bool _default = false)
    {
        string value = GetStringValue(_name, null);
        if (value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase))
            return true;
        if (value == "0" || string.Equals(value, "false", System.StringComparison.OrdinalIgnoreCase))
            return false;
        return _default;
    }
}
