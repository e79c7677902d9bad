using System.Collections.Generic;
using RenreVio;

public class make_C0a36_GuildWar_SignupInfo : NetworkPacket
{
	public make_C0a36_GuildWar_SignupInfo() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_SignupInfo.data data = new c2g.C_GuildWar_SignupInfo.data();
		data.id = id;
		NetworkPacket packet = new make_C0a36_GuildWar_SignupInfo();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x36;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_SignupInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_SignupInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
