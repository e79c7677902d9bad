using System.Collections.Generic;
using RenreVio;

public class make_C1210_GuildTDInfo : NetworkPacket
{
	public make_C1210_GuildTDInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildTDInfo.data data = new c2g.C_GuildTDInfo.data();
		NetworkPacket packet = new make_C1210_GuildTDInfo();
		packet.Opcode = 0x12;
		packet.Subcode = 0x10;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildTDInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildTDInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
