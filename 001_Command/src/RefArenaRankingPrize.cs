/// <summary>
/// Holds one arena ranking-prize row: a Ranking key, a MaxRanking and a MailID, loaded by
/// LoadByLine and fetched by GetRef.
/// </summary>
public class RefArenaRankingPrize : RefBase
{
    public int Ranking;

    public int MaxRanking;

    public int MailID;

    public RefArenaRankingPrize()
    {
    }

    public override string GetFirstKeyName()
    {
        // The Ranking column, not an ID, is the row key, so GetRef expects a ranking value.
        return "Ranking";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Ranking = this.GetInt("Ranking");
        this.MaxRanking = this.GetInt("MaxRanking");
        this.MailID = this.GetInt("MailID");
    }

    /// <summary>
    /// The ranking-prize row keyed by _ranking; null on a miss, logged unless the key is 0.
    /// </summary>
    public static RefArenaRankingPrize GetRef(int _ranking)
    {
        RefArenaRankingPrize result = null;
        Singleton<RefDataMgr>.Instance.arenaRankingPrize.TryGetValue(_ranking, out result);
        if (result == null && _ranking != 0)
        {
            UnityEngine.Debug.LogError("RefArenaRankingPrize error key:" + _ranking);
        }

        return result;
    }
}
