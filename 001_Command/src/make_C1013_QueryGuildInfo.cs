using System.Collections.Generic;
using RenreVio;

public class make_C1013_QueryGuildInfo : NetworkPacket
{
	public make_C1013_QueryGuildInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryGuildInfo.data data = new c2g.C_QueryGuildInfo.data();
		NetworkPacket packet = new make_C1013_QueryGuildInfo();
		packet.Opcode = 0x10;
		packet.Subcode = 0x13;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
