using System.Collections.Generic;
using RenreVio;

public class make_C0544_CommitEndlessFight : NetworkPacket
{
	public make_C0544_CommitEndlessFight() {}

	public static NetworkPacket Make(int res, int level, int useTime, List<long> sidList, List<int> hpList, List<int> rageList, List<int> isDeadList, int star, List<core.FightCheck.data> checks, int bossId, int bossHp)
	{
		c2g.C_CommitEndlessFight.data data = new c2g.C_CommitEndlessFight.data();
		data.res = res;
		data.level = level;
		data.useTime = useTime;
		data.sidList.AddRange(sidList);
		data.hpList.AddRange(hpList);
		data.rageList.AddRange(rageList);
		data.isDeadList.AddRange(isDeadList);
		data.star = star;
		data.checks.AddRange(checks);
		data.bossId = bossId;
		data.bossHp = bossHp;
		NetworkPacket packet = new make_C0544_CommitEndlessFight();
		packet.Opcode = 0x05;
		packet.Subcode = 0x44;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitEndlessFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitEndlessFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
