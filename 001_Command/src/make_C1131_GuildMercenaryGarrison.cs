using System.Collections.Generic;
using RenreVio;

public class make_C1131_GuildMercenaryGarrison : NetworkPacket
{
	public make_C1131_GuildMercenaryGarrison() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_GuildMercenaryGarrison.data data = new c2g.C_GuildMercenaryGarrison.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1131_GuildMercenaryGarrison();
		packet.Opcode = 0x11;
		packet.Subcode = 0x31;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildMercenaryGarrison.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildMercenaryGarrison.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
