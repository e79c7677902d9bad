using System.Collections.Generic;
using RenreVio;

public class make_C0a3a_GuildWar_SortTeam : NetworkPacket
{
	public make_C0a3a_GuildWar_SortTeam() {}

	public static NetworkPacket Make(int id, List<int> cidList)
	{
		c2g.C_GuildWar_SortTeam.data data = new c2g.C_GuildWar_SortTeam.data();
		data.id = id;
		data.cidList.AddRange(cidList);
		NetworkPacket packet = new make_C0a3a_GuildWar_SortTeam();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x3a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_SortTeam.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_SortTeam.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
