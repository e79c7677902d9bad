using System.Collections.Generic;
using RenreVio;

public class make_C0a3f_GuildWar_QueryRecordDetail : NetworkPacket
{
	public make_C0a3f_GuildWar_QueryRecordDetail() {}

	public static NetworkPacket Make(long fightId)
	{
		c2g.C_GuildWar_QueryRecordDetail.data data = new c2g.C_GuildWar_QueryRecordDetail.data();
		data.fightId = fightId;
		NetworkPacket packet = new make_C0a3f_GuildWar_QueryRecordDetail();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x3f;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_QueryRecordDetail.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_QueryRecordDetail.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
