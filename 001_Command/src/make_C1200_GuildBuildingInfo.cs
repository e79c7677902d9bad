using System.Collections.Generic;
using RenreVio;

public class make_C1200_GuildBuildingInfo : NetworkPacket
{
	public make_C1200_GuildBuildingInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildBuildingInfo.data data = new c2g.C_GuildBuildingInfo.data();
		NetworkPacket packet = new make_C1200_GuildBuildingInfo();
		packet.Opcode = 0x12;
		packet.Subcode = 0x00;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildBuildingInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildBuildingInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
