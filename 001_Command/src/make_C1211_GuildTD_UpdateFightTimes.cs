using System.Collections.Generic;
using RenreVio;

public class make_C1211_GuildTD_UpdateFightTimes : NetworkPacket
{
	public make_C1211_GuildTD_UpdateFightTimes() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildTD_UpdateFightTimes.data data = new c2g.C_GuildTD_UpdateFightTimes.data();
		NetworkPacket packet = new make_C1211_GuildTD_UpdateFightTimes();
		packet.Opcode = 0x12;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildTD_UpdateFightTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildTD_UpdateFightTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
