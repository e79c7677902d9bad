using System.Collections.Generic;
using RenreVio;

public class make_C0a33_GuildWar_GuildRankList : NetworkPacket
{
	public make_C0a33_GuildWar_GuildRankList() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_GuildRankList.data data = new c2g.C_GuildWar_GuildRankList.data();
		NetworkPacket packet = new make_C0a33_GuildWar_GuildRankList();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x33;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_GuildRankList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_GuildRankList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
