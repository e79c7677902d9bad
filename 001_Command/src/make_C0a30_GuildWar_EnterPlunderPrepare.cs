using System.Collections.Generic;
using RenreVio;

public class make_C0a30_GuildWar_EnterPlunderPrepare : NetworkPacket
{
	public make_C0a30_GuildWar_EnterPlunderPrepare() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_EnterPlunderPrepare.data data = new c2g.C_GuildWar_EnterPlunderPrepare.data();
		data.id = id;
		NetworkPacket packet = new make_C0a30_GuildWar_EnterPlunderPrepare();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x30;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_EnterPlunderPrepare.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_EnterPlunderPrepare.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
