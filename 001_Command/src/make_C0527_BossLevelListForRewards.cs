using System.Collections.Generic;
using RenreVio;

public class make_C0527_BossLevelListForRewards : NetworkPacket
{
	public make_C0527_BossLevelListForRewards() {}

	public static NetworkPacket Make()
	{
		c2g.C_BossLevelListForRewards.data data = new c2g.C_BossLevelListForRewards.data();
		NetworkPacket packet = new make_C0527_BossLevelListForRewards();
		packet.Opcode = 0x05;
		packet.Subcode = 0x27;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BossLevelListForRewards.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BossLevelListForRewards.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
