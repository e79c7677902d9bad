using System.Collections.Generic;
using RenreVio;

public class make_C0a31_GuildWar_ExitPlunderPrepare : NetworkPacket
{
	public make_C0a31_GuildWar_ExitPlunderPrepare() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_ExitPlunderPrepare.data data = new c2g.C_GuildWar_ExitPlunderPrepare.data();
		data.id = id;
		NetworkPacket packet = new make_C0a31_GuildWar_ExitPlunderPrepare();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x31;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_ExitPlunderPrepare.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_ExitPlunderPrepare.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
