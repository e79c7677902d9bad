/// <summary>
/// GBType_None is 0 and means no building.
/// </summary>
public enum GuildBuildingType
{
    GBType_None,
    GBType_CopySchool, // 副本挑战
    GBType_ArenaSchool, // 竞技场
    GBType_WelfareHouse, // 福利设施
    GBType_Shop, // 公会商店
}
