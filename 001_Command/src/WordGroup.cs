/*
 * Holds an ordered list of words with append, count and indexed read; GetWord throws outside 0 to
 * Count()-1.
 */
using System.Collections.Generic;

internal class WordGroup
{
    private List<string> groupList;

    public WordGroup()
    {
        groupList = new List<string>();
    }

    public void Add(string word)
    {
        groupList.Add(word);
    }

    public int Count()
    {
        return groupList.Count;
    }

    public string GetWord(int index)
    {
        return groupList[index];
    }
}
