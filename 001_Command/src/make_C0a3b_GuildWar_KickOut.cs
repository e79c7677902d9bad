using System.Collections.Generic;
using RenreVio;

public class make_C0a3b_GuildWar_KickOut : NetworkPacket
{
	public make_C0a3b_GuildWar_KickOut() {}

	public static NetworkPacket Make(int id, int cid)
	{
		c2g.C_GuildWar_KickOut.data data = new c2g.C_GuildWar_KickOut.data();
		data.id = id;
		data.cid = cid;
		NetworkPacket packet = new make_C0a3b_GuildWar_KickOut();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x3b;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_KickOut.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_KickOut.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
