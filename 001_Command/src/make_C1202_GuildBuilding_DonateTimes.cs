using System.Collections.Generic;
using RenreVio;

public class make_C1202_GuildBuilding_DonateTimes : NetworkPacket
{
	public make_C1202_GuildBuilding_DonateTimes() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildBuilding_DonateTimes.data data = new c2g.C_GuildBuilding_DonateTimes.data();
		NetworkPacket packet = new make_C1202_GuildBuilding_DonateTimes();
		packet.Opcode = 0x12;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildBuilding_DonateTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildBuilding_DonateTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
