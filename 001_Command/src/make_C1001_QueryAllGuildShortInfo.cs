using System.Collections.Generic;
using RenreVio;

public class make_C1001_QueryAllGuildShortInfo : NetworkPacket
{
	public make_C1001_QueryAllGuildShortInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryAllGuildShortInfo.data data = new c2g.C_QueryAllGuildShortInfo.data();
		NetworkPacket packet = new make_C1001_QueryAllGuildShortInfo();
		packet.Opcode = 0x10;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryAllGuildShortInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryAllGuildShortInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
