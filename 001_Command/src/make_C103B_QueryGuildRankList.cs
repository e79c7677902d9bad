using System.Collections.Generic;
using RenreVio;

public class make_C103B_QueryGuildRankList : NetworkPacket
{
	public make_C103B_QueryGuildRankList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryGuildRankList.data data = new c2g.C_QueryGuildRankList.data();
		NetworkPacket packet = new make_C103B_QueryGuildRankList();
		packet.Opcode = 0x10;
		packet.Subcode = 0x3B;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildRankList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildRankList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
