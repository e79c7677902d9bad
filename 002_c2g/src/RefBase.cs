using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One row of a reference table. LoadByLine hands the row's cells (column name to cell text) to
/// the row, and the typed getters read them. A list cell holds its entries separated by ';'; an
/// enum cell holds a member name or its number; a bool cell holds 1/0 or true/false. An empty or
/// missing cell reads as 0, false, an empty string or an empty list.
/// </summary>
public abstract class RefBase
{
    public const char ListSeparator = ';';

    private Dictionary<string, string> values;
    private int line;

    /// <summary>
    /// The column that keys the table.
    /// </summary>
    public abstract string GetFirstKeyName();

    public virtual void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        values = _value;
        line = _line;
    }

    public string GetString(string _name)
    {
        string cell;
        if (values == null || !values.TryGetValue(_name, out cell) || cell == null)
            return string.Empty;
        return cell.Trim();
    }

    public int GetInt(string _name)
    {
        return (int)Parse(_name, GetString(_name), typeof(int));
    }

    public float GetFloat(string _name)
    {
        return (float)Parse(_name, GetString(_name), typeof(float));
    }

    public bool GetBool(string _name)
    {
        return (bool)Parse(_name, GetString(_name), typeof(bool));
    }

    public object GetEnum(string _name, Type _type)
    {
        return Parse(_name, GetString(_name), _type);
    }

    public List<T> GetList<T>(string _name, Type _type)
    {
        List<T> list = new List<T>();
        foreach (string item in GetString(_name).Split(ListSeparator))
        {
            if (item.Trim().Length > 0)
                list.Add((T)Parse(_name, item.Trim(), _type));
        }
        return list;
    }

    private object Parse(string _name, string _cell, Type _type)
    {
        try
        {
            if (_type == typeof(string))
                return _cell;
            if (_cell.Length == 0)
                return _type.IsEnum ? Enum.ToObject(_type, 0) : Activator.CreateInstance(_type);
            if (_type.IsEnum)
                return Enum.Parse(_type, _cell, true);
            if (_type == typeof(bool))
                return _cell == "1" || string.Equals(_cell, "true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(_cell, _type, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            Debug.LogError(string.Format("{0} line {1}: column {2} can not read \"{3}\" as {4}", GetType().Name, line, _name, _cell, _type.Name));
            return _type.IsEnum ? Enum.ToObject(_type, 0) : Activator.CreateInstance(_type);
        }
    }
}
