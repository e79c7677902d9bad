using System.Collections.Generic;
using RenreVio;

public class make_C1025_GuildLvUp : NetworkPacket
{
	public make_C1025_GuildLvUp() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildLvUp.data data = new c2g.C_GuildLvUp.data();
		NetworkPacket packet = new make_C1025_GuildLvUp();
		packet.Opcode = 0x10;
		packet.Subcode = 0x25;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildLvUp.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildLvUp.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
