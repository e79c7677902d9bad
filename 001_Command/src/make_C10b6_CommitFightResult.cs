using System.Collections.Generic;
using RenreVio;

public class make_C10b6_CommitFightResult : NetworkPacket
{
	public make_C10b6_CommitFightResult() {}

	public static NetworkPacket Make(int levelId, int mercenarySID, List<int> teamMembers, List<core.FightCheck.data> checks, List<core.GuildLevelInfo.mobInfo> mobHpList)
	{
		c2g.C_CommitFightResult.data data = new c2g.C_CommitFightResult.data();
		data.levelId = levelId;
		data.mercenarySID = mercenarySID;
		data.teamMembers.AddRange(teamMembers);
		data.checks.AddRange(checks);
		data.mobHpList.AddRange(mobHpList);
		NetworkPacket packet = new make_C10b6_CommitFightResult();
		packet.Opcode = 0x10;
		packet.Subcode = 0xb6;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitFightResult.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitFightResult.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
