using System.Collections.Generic;
using RenreVio;

public class make_C0a37_GuildWar_Signup : NetworkPacket
{
	public make_C0a37_GuildWar_Signup() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_Signup.data data = new c2g.C_GuildWar_Signup.data();
		data.id = id;
		NetworkPacket packet = new make_C0a37_GuildWar_Signup();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x37;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_Signup.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_Signup.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
