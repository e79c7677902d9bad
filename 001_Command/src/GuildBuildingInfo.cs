/*
 * Client-side holders for guild building data. Each SetData copies a server record and turns the
 * raw building type into GuildBuildingType. GuildBuildingInfo also resolves its level record from
 * the building type and level through RefGuildBuildingLevel.
 */
using core;

//建筑相关数据 

public class GuildBuildingInfo
{
    public RefGuildBuildingLevel buildingLevel;
    public int donate;

    public GuildBuildingInfo()
    {
    }

    public void SetData(core.GuildBuildingInfo.data _data)
    {
        //这里需要特殊转换
        buildingLevel = RefGuildBuildingLevel.GetBuildingLevelData((GuildBuildingType)_data.buildingType, _data.buildingLevel);
        donate = _data.donate;
    }
}

public class BuildingDonateTimes
{
    public GuildBuildingType buildingType;

    public int donateCrystalCount;

    public int donateGoldCount;

    public int donateItemCount;

    public BuildingDonateTimes()
    {
    }

    public void SetData(core.GuildBuildingDonateTimes.data _data)
    {
        buildingType = (GuildBuildingType)_data.buildingType;
        donateCrystalCount = _data.donateCrystalCount;
        donateGoldCount = _data.donateGoldCount;
        donateItemCount = _data.donateItemCount;
    }
}
