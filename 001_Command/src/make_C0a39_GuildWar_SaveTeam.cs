using System.Collections.Generic;
using RenreVio;

public class make_C0a39_GuildWar_SaveTeam : NetworkPacket
{
	public make_C0a39_GuildWar_SaveTeam() {}

	public static NetworkPacket Make(int id, List<int> battles, List<int> reserves, List<core.CheerCard.data> cheers, int order)
	{
		c2g.C_GuildWar_SaveTeam.data data = new c2g.C_GuildWar_SaveTeam.data();
		data.id = id;
		data.battles.AddRange(battles);
		data.reserves.AddRange(reserves);
		data.cheers.AddRange(cheers);
		data.order = order;
		NetworkPacket packet = new make_C0a39_GuildWar_SaveTeam();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x39;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_SaveTeam.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_SaveTeam.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
