using System.Collections.Generic;
using RenreVio;

public class make_C0605_QueryArenaRankingList : NetworkPacket
{
	public make_C0605_QueryArenaRankingList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryArenaRankingList.data data = new c2g.C_QueryArenaRankingList.data();
		NetworkPacket packet = new make_C0605_QueryArenaRankingList();
		packet.Opcode = 0x06;
		packet.Subcode = 0x05;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryArenaRankingList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryArenaRankingList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
