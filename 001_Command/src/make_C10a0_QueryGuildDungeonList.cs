using System.Collections.Generic;
using RenreVio;

public class make_C10a0_QueryGuildDungeonList : NetworkPacket
{
	public make_C10a0_QueryGuildDungeonList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryGuildDungeonList.data data = new c2g.C_QueryGuildDungeonList.data();
		NetworkPacket packet = new make_C10a0_QueryGuildDungeonList();
		packet.Opcode = 0x10;
		packet.Subcode = 0xa0;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildDungeonList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildDungeonList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
