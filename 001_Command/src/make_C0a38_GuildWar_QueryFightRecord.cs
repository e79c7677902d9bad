using System.Collections.Generic;
using RenreVio;

public class make_C0a38_GuildWar_QueryFightRecord : NetworkPacket
{
	public make_C0a38_GuildWar_QueryFightRecord() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_QueryFightRecord.data data = new c2g.C_GuildWar_QueryFightRecord.data();
		data.id = id;
		NetworkPacket packet = new make_C0a38_GuildWar_QueryFightRecord();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x38;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryFightRecord.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryFightRecord.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
