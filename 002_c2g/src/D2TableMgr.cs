using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the two-dimensional text tables: one row a line, cells separated by tabs. The line
/// numbered headerLine (counting from 1) names the columns; rows start at the line numbered
/// dataLine. The lines before the header (column notes) are skipped, and so are empty lines.
/// </summary>
public static class D2TableMgr
{
    /// <summary>
    /// Each row as column name to cell text, keyed by its line number.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> LoadTableByText(string _name, string _text, int _headerLine, int _dataLine)
    {
        Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>>();
        if (string.IsNullOrEmpty(_text))
            return table;

        string[] lines = _text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
        if (lines.Length < _headerLine)
        {
            Debug.LogError(string.Format("table {0} has no header line {1}", _name, _headerLine));
            return table;
        }
        string[] header = lines[_headerLine - 1].Split('\t');
        for (int i = _dataLine - 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
                continue;
            string[] cells = lines[i].Split('\t');
            Dictionary<string, string> row = new Dictionary<string, string>();
            for (int c = 0; c < header.Length; c++)
            {
                string column = header[c].Trim();
                if (column.Length > 0 && !row.ContainsKey(column))
                    row.Add(column, c < cells.Length ? cells[c] : string.Empty);
            }
            table.Add((i + 1).ToString(), row);
        }
        return table;
    }

    /// <summary>
    /// Makes a T from each row and stores it under the value of its key column; a later row with
    /// the same key replaces the earlier one.
    /// </summary>
    public static void LoadByTable<K, T>(Dictionary<K, T> _dict, Dictionary<string, Dictionary<string, string>> _table) where T : RefBase, new()
    {
        foreach (KeyValuePair<string, Dictionary<string, string>> row in _table)
        {
            T item = new T();
            item.LoadByLine(row.Value, int.Parse(row.Key));
            string key = item.GetString(item.GetFirstKeyName());
            try
            {
                _dict[typeof(K).IsEnum ? (K)Enum.Parse(typeof(K), key, true) : (K)Convert.ChangeType(key, typeof(K), System.Globalization.CultureInfo.InvariantCulture)] = item;
            }
            catch (Exception)
            {
                Debug.LogError(string.Format("{0} line {1}: bad key \"{2}\"", typeof(T).Name, row.Key, key));
            }
        }
    }
}
