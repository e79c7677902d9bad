using System.Collections.Generic;
using RenreVio;

public class make_C0a3e_GuildWar_CommitFightRecord : NetworkPacket
{
	public make_C0a3e_GuildWar_CommitFightRecord() {}

	public static NetworkPacket Make(long fightId, core.ProtoEnum.FightResult result, core.FightReviewInfo.data review, List<core.FightCheck.data> checks, List<core.TDMineInfo.tdCardInfo> cards)
	{
		c2g.C_GuildWar_CommitFightRecord.data data = new c2g.C_GuildWar_CommitFightRecord.data();
		data.fightId = fightId;
		data.result = result;
		data.review = review;
		data.checks.AddRange(checks);
		data.cards.AddRange(cards);
		NetworkPacket packet = new make_C0a3e_GuildWar_CommitFightRecord();
		packet.Opcode = 0x0a;
		packet.Subcode = 0x3e;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWar_CommitFightRecord.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWar_CommitFightRecord.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
