using System.Collections.Generic;
using RenreVio;

public class make_C1130_GuildMercenaryList : NetworkPacket
{
	public make_C1130_GuildMercenaryList() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildMercenaryList.data data = new c2g.C_GuildMercenaryList.data();
		NetworkPacket packet = new make_C1130_GuildMercenaryList();
		packet.Opcode = 0x11;
		packet.Subcode = 0x30;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildMercenaryList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildMercenaryList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
