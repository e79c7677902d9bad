using System.Collections.Generic;
using RenreVio;

public class make_C1002_QueryGuildShortInfo : NetworkPacket
{
	public make_C1002_QueryGuildShortInfo() {}

	public static NetworkPacket Make(string name)
	{
		c2g.C_QueryGuildShortInfo.data data = new c2g.C_QueryGuildShortInfo.data();
		data.name = name;
		NetworkPacket packet = new make_C1002_QueryGuildShortInfo();
		packet.Opcode = 0x10;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildShortInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildShortInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
