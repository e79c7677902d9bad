using Xunit;

public class RefDataTests
{
    // Column notes, column names, then rows, tab-separated: the table text the loader reads.
    const string UniformItemTable =
        "int\tenum\tint\tint\tstring\tlist\tint\r\n" +
        "UniformID\tItemType\tItemID\tPrice\tIconID\tProduceIdList\tConvertGuildDonate\r\n" +
        "990101\tEquip\t5\t20\ticon_sword\t3;7\t0\r\n" +
        "990102\t4\t0\t1\ticon_crystal\t\t0\r\n";

    [Fact]
    public void TableTextLoadsIntoRefDataMgrAsTypedRows()
    {
        RefDataMgr mgr = Singleton<RefDataMgr>.Instance;
        BaseRefDataMgr<RefDataMgr>.LoadByTable(mgr.uniformItem, D2TableMgr.LoadTableByText("uniformitem", UniformItemTable, 2, 3));

        RefUniformItem sword = RefUniformItem.GetRef(990101);
        Assert.Same(sword, mgr.uniformItem[990101]);
        Assert.Equal(PrizeType.Equip, sword.ItemType);
        Assert.Equal(20, sword.Price);
        Assert.Equal("icon_sword", sword.IconID);
        Assert.Equal(new[] { 3, 7 }, sword.ProduceIdList);
        RefUniformItem crystal = RefUniformItem.GetRef(990102);
        Assert.Equal(PrizeType.Crystal, crystal.ItemType);
        Assert.Empty(crystal.ProduceIdList);
        Assert.Null(RefUniformItem.GetRef(990103));
    }
}
