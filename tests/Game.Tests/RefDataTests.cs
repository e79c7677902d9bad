using System;
using System.IO;
using Xunit;

public class RefDataTests
{
    // Captions, column names, then rows, tab-separated: the table text format the loader reads.
    const string UniformItemTable =
        "编号\t类型\t物品\t价格\t图标\t产出\t捐献\r\n" +
        "UniformID\tItemType\tItemID\tPrice\tIconID\tProduceIdList\tConvertGuildDonate\r\n" +
        "101\tEquip\t5\t20\ticon_sword\t3;7\t0\r\n" +
        "102\t4\t0\t1\ticon_crystal\t\t0\r\n";

    [Fact]
    public void TableTextLoadsThroughRefDataMgrIntoTypedRows()
    {
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "RefData");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "uniformitem.txt"), UniformItemTable);

        var init = Singleton<RefDataMgr>.Instance.Init();
        while (init.MoveNext()) { }

        RefUniformItem sword = RefUniformItem.GetRef(101);
        Assert.Same(sword, Singleton<RefDataMgr>.Instance.uniformItem[101]);
        Assert.Equal(PrizeType.Equip, sword.ItemType);
        Assert.Equal(20, sword.Price);
        Assert.Equal("icon_sword", sword.IconID);
        Assert.Equal(new[] { 3, 7 }, sword.ProduceIdList);
        RefUniformItem crystal = RefUniformItem.GetRef(102);
        Assert.Equal(PrizeType.Crystal, crystal.ItemType);
        Assert.Empty(crystal.ProduceIdList);
        Assert.Null(RefUniformItem.GetRef(103));
    }
}
