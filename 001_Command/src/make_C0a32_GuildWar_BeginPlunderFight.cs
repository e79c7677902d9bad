using System.Collections.Generic;
using RenreVio;

public class make_C0a32_GuildWar_BeginPlunderFight : NetworkPacket
{
	public make_C0a32_GuildWar_BeginPlunderFight() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_BeginPlunderFight.data data = new c2g.C_GuildWar_BeginPlunderFight.data();
		data.id = id;
		NetworkPacket packet = new make_C0a32_GuildWar_BeginPlunderFight();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x32;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_BeginPlunderFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_BeginPlunderFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
