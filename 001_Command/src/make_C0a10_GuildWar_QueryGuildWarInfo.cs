using System.Collections.Generic;
using RenreVio;

public class make_C0a10_GuildWar_QueryGuildWarInfo : NetworkPacket
{
	public make_C0a10_GuildWar_QueryGuildWarInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_QueryGuildWarInfo.data data = new c2g.C_GuildWar_QueryGuildWarInfo.data();
		NetworkPacket packet = new make_C0a10_GuildWar_QueryGuildWarInfo();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x10;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryGuildWarInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryGuildWarInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
