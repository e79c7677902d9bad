using System.Collections.Generic;
using RenreVio;

public class make_C0a35_GuildWar_Logs : NetworkPacket
{
	public make_C0a35_GuildWar_Logs() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_Logs.data data = new c2g.C_GuildWar_Logs.data();
		NetworkPacket packet = new make_C0a35_GuildWar_Logs();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x35;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_Logs.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_Logs.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
