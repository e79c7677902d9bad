using System.Collections.Generic;
using RenreVio;

public class make_C1019_QueryGuildLogList : NetworkPacket
{
	public make_C1019_QueryGuildLogList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryGuildLogList.data data = new c2g.C_QueryGuildLogList.data();
		NetworkPacket packet = new make_C1019_QueryGuildLogList();
		packet.Opcode = 0x10;
		packet.Subcode = 0x19;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildLogList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildLogList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
