using System.Collections.Generic;
using RenreVio;

public class make_C0a20_GuildWar_QueryStrongHoldList : NetworkPacket
{
	public make_C0a20_GuildWar_QueryStrongHoldList() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWar_QueryStrongHoldList.data data = new c2g.C_GuildWar_QueryStrongHoldList.data();
		NetworkPacket packet = new make_C0a20_GuildWar_QueryStrongHoldList();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x20;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryStrongHoldList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryStrongHoldList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
