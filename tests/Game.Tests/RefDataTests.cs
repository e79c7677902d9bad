using System.Collections.Generic;
using Xunit;

public class RefDataTests
{
    // The shipped card table (Resources/RefData/card.txt) read as RefDataMgr reads its tables, into
    // a dictionary of its own: the rows come typed by column (int, string, enum by name or number,
    // list), an empty cell as the type's default.
    [Fact]
    public void ShippedTableLoadsAsTypedRows()
    {
        Dictionary<int, RefCard> cards = new Dictionary<int, RefCard>();
        BaseRefDataMgr<RefDataMgr>.LoadGeneric(cards, true);

        RefCard hero = cards[70001];
        Assert.Equal("Hero", hero.Name);
        Assert.Equal(ElementType.Fire, hero.ElementID);
        Assert.Equal(new List<int> { 1, 5 }, hero.StarLevel);
        Assert.Equal(300, hero.Attack);
        Assert.Equal(0, hero.Defense);
        Assert.Equal(ElementType.Wind, cards[3401].ElementID);
        Assert.False(cards.ContainsKey(70000));
    }
}
