using System.Collections.Generic;
using System.Text;

/// <summary>
/// Banned-word filter over the keywords table: CheckInvaild rejects a name or text that holds a
/// banned word, FilterContent masks the banned words of a chat line.
/// </summary>
public class FilterWord : Singleton<FilterWord>
{
    private List<string> words = new List<string>();

    public void Init()
    {
        words.Clear();
        foreach (string word in Singleton<RefDataMgr>.Instance.keywords.Keys)
        {
            if (!string.IsNullOrEmpty(word))
                words.Add(word);
        }
    }

    public void Clear()
    {
        words.Clear();
    }

    /// <summary>
    /// True when the text holds a banned word; _ignoreCase also matches words written in another
    /// case (account names).
    /// </summary>
    public bool CheckInvaild(string _text, bool _ignoreCase = false)
    {
        if (string.IsNullOrEmpty(_text))
            return false;
        string text = _ignoreCase ? _text.ToLowerInvariant() : _text;
        foreach (string word in words)
        {
            if (text.Contains(_ignoreCase ? word.ToLowerInvariant() : word))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces each banned word of the text with as many mask characters as it has letters.
    /// </summary>
    public string FilterContent(string _text, char _mask)
    {
        if (string.IsNullOrEmpty(_text))
            return _text;
        StringBuilder result = new StringBuilder(_text);
        string text = _text;
        foreach (string word in words)
        {
            int index = text.IndexOf(word, System.StringComparison.Ordinal);
            while (index >= 0)
            {
                for (int i = 0; i < word.Length; i++)
                    result[index + i] = _mask;
                index = text.IndexOf(word, index + word.Length, System.StringComparison.Ordinal);
            }
        }
        return result.ToString();
    }
}
