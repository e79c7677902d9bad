using System.Collections.Generic;
using RenreVio;

public class make_C1132_GuildMercenaryGarrisonReturn : NetworkPacket
{
	public make_C1132_GuildMercenaryGarrisonReturn() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_GuildMercenaryGarrisonReturn.data data = new c2g.C_GuildMercenaryGarrisonReturn.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1132_GuildMercenaryGarrisonReturn();
		packet.Opcode = 0x11;
		packet.Subcode = 0x32;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildMercenaryGarrisonReturn.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildMercenaryGarrisonReturn.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
