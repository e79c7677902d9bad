using System.Collections.Generic;

/// <summary>
/// 一组单词
/// </summary>
class WordGroup
{
    /// <summary>
    /// Keeps words in insertion order; duplicates and null are kept.
    /// </summary>
    private List<string> groupList;

    public WordGroup()
    {
        groupList = new List<string>();
    }

    /// <summary>
    /// 添加单词
    /// </summary>
    public void Add(string word)
    {
        groupList.Add(word);
    }

    /// <summary>
    /// 获取单词个数
    /// </summary>
    public int Count()
    {
        return groupList.Count;
    }

    /// <summary>
    /// 获取指定序号的单词
    /// </summary>
    public string GetWord(int index)
    {
        // Throws for an index outside 0 to Count() - 1.
        return groupList[index];
    }

}
