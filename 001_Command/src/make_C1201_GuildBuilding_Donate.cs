using System.Collections.Generic;
using RenreVio;

public class make_C1201_GuildBuilding_Donate : NetworkPacket
{
	public make_C1201_GuildBuilding_Donate() {}

	public static NetworkPacket Make(int buildingType, int itemType, List<core.UniformItem.data> itemList)
	{
		c2g.C_GuildBuilding_Donate.data data = new c2g.C_GuildBuilding_Donate.data();
		data.buildingType = buildingType;
		data.itemType = itemType;
		data.itemList.AddRange(itemList);
		NetworkPacket packet = new make_C1201_GuildBuilding_Donate();
		packet.Opcode = 0x12;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildBuilding_Donate.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildBuilding_Donate.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
