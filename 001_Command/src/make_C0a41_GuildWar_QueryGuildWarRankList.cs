using System.Collections.Generic;
using RenreVio;

public class make_C0a41_GuildWar_QueryGuildWarRankList : NetworkPacket
{
	public make_C0a41_GuildWar_QueryGuildWarRankList() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_QueryGuildWarRankList.data data = new c2g.C_GuildWar_QueryGuildWarRankList.data();
		NetworkPacket packet = new make_C0a41_GuildWar_QueryGuildWarRankList();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x41;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryGuildWarRankList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryGuildWarRankList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
