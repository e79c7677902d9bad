using System.Collections.Generic;
using RenreVio;

public class make_C1203_GuildBuilding_ReceiveWelfare : NetworkPacket
{
	public make_C1203_GuildBuilding_ReceiveWelfare() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildBuilding_ReceiveWelfare.data data = new c2g.C_GuildBuilding_ReceiveWelfare.data();
		NetworkPacket packet = new make_C1203_GuildBuilding_ReceiveWelfare();
		packet.Opcode = 0x12;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildBuilding_ReceiveWelfare.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildBuilding_ReceiveWelfare.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
