using System.Collections.Generic;
using RenreVio;

public class make_C0546_QueryEndlessRankingList : NetworkPacket
{
	public make_C0546_QueryEndlessRankingList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryEndlessRankingList.data data = new c2g.C_QueryEndlessRankingList.data();
		NetworkPacket packet = new make_C0546_QueryEndlessRankingList();
		packet.Opcode = 0x05;
		packet.Subcode = 0x46;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryEndlessRankingList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryEndlessRankingList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
