/// <summary>
/// Holds one card-fragment row that links a chip to its CardID, with a ChipCount and costs. Rows
/// are fetched either by their own ID or by scanning for the card they belong to.
/// </summary>
public class RefCardChip : RefBase
{
    public int ID;

    public string Name;

    public string IconID;

    public int Quality;

    public int CardID;

    public int ChipCount;

    public int CostGold;

    public int SoulStone;

    public string Description;

    public RefCardChip()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.Name = this.GetString("Name");
        this.IconID = this.GetString("IconID");
        this.Quality = this.GetInt("Quality");
        this.CardID = this.GetInt("CardID");
        this.ChipCount = this.GetInt("ChipCount");
        this.CostGold = this.GetInt("CostGold");
        this.SoulStone = this.GetInt("SoulStone");
        this.Description = this.GetString("Description");
    }

    public static RefCardChip GetRefCardChip(int _id)
    {
        RefCardChip result = null;
        // Any miss, ID 0 included, is logged and returns null.
        if (!Singleton<RefDataMgr>.Instance.cardChip.TryGetValue(_id, out result))
        {
            UnityEngine.Debug.LogError("卡牌碎片表不存在这个ID ： " + _id);
        }

        return result;
    }

    public static RefCardChip GetRef(int _cardId)
    {
        // Linear scan that returns the first row whose CardID matches, in dictionary enumeration
        // order; null when no chip belongs to the card.
        foreach (RefCardChip current in Singleton<RefDataMgr>.Instance.cardChip.Values)
        {
            if (current.CardID == _cardId)
            {
                return current;
            }
        }

        return null;
    }

    public string GetName()
    {
        return GameMessage.GetLang(this.Name);
    }

    public string GetDescription()
    {
        // The localized description is a format string whose {0} is filled with ChipCount, so a
        // text of "Collect {0}" with 30 becomes "Collect 30".
        return string.Format(GameMessage.GetLang(this.Description), this.ChipCount);
    }
}
