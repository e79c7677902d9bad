using System.Collections.Generic;
using RenreVio;

public class make_C0a34_GuildWar_PlayerRankList : NetworkPacket
{
	public make_C0a34_GuildWar_PlayerRankList() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_PlayerRankList.data data = new c2g.C_GuildWar_PlayerRankList.data();
		NetworkPacket packet = new make_C0a34_GuildWar_PlayerRankList();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x34;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_PlayerRankList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_PlayerRankList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
