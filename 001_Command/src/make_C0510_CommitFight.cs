using System.Collections.Generic;
using RenreVio;

public class make_C0510_CommitFight : NetworkPacket
{
	public make_C0510_CommitFight() {}

	public static NetworkPacket Make(int levelID, int res, int star, int useTime, List<int> placeholder, List<core.FightCheck.data> checks, List<int> teamMembers, int bossId, int bossHp)
	{
		c2g.C_CommitFight.data data = new c2g.C_CommitFight.data();
		data.levelID = levelID;
		data.res = res;
		data.star = star;
		data.useTime = useTime;
		data.placeholder.AddRange(placeholder);
		data.checks.AddRange(checks);
		data.teamMembers.AddRange(teamMembers);
		data.bossId = bossId;
		data.bossHp = bossHp;
		NetworkPacket packet = new make_C0510_CommitFight();
		packet.Opcode = 0x05;
		packet.Subcode = 0x10;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
