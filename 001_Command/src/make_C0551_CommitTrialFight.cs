using System.Collections.Generic;
using RenreVio;

public class make_C0551_CommitTrialFight : NetworkPacket
{
	public make_C0551_CommitTrialFight() {}

	public static NetworkPacket Make(int curTrailType, int curTrailDiffculty, int result, int useTime, int score, List<core.FightCheck.data> checks)
	{
		c2g.C_CommitTrialFight.data data = new c2g.C_CommitTrialFight.data();
		data.curTrailType = curTrailType;
		data.curTrailDiffculty = curTrailDiffculty;
		data.result = result;
		data.useTime = useTime;
		data.score = score;
		data.checks.AddRange(checks);
		NetworkPacket packet = new make_C0551_CommitTrialFight();
		packet.Opcode = 0x05;
		packet.Subcode = 0x51;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitTrialFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitTrialFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
