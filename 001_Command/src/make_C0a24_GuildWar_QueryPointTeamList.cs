using System.Collections.Generic;
using RenreVio;

public class make_C0a24_GuildWar_QueryPointTeamList : NetworkPacket
{
	public make_C0a24_GuildWar_QueryPointTeamList() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_GuildWar_QueryPointTeamList.data data = new c2g.C_GuildWar_QueryPointTeamList.data();
		data.id = id;
		NetworkPacket packet = new make_C0a24_GuildWar_QueryPointTeamList();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x24;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryPointTeamList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryPointTeamList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
