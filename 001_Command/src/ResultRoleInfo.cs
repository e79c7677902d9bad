/// <summary>
/// Holds a card together with its old and current level and experience values.
/// </summary>
public struct ResultRoleInfo
{
    public CardInfo cardInfo;
    public int oldLv;
    public int curLv;
    public int oldExp;
    public int curExp;
}
