using System.Collections.Generic;
using RenreVio;

public class make_C0525_CommitBossFight : NetworkPacket
{
	public make_C0525_CommitBossFight() {}

	public static NetworkPacket Make(int sId, int damage, List<core.FightCheck.data> checks, int bossId, int bossHp)
	{
		c2g.C_CommitBossFight.data data = new c2g.C_CommitBossFight.data();
		data.sId = sId;
		data.damage = damage;
		data.checks.AddRange(checks);
		data.bossId = bossId;
		data.bossHp = bossHp;
		NetworkPacket packet = new make_C0525_CommitBossFight();
		packet.Opcode = 0x05;
		packet.Subcode = 0x25;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitBossFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitBossFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
