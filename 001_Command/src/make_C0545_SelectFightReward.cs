using System.Collections.Generic;
using RenreVio;

public class make_C0545_SelectFightReward : NetworkPacket
{
	public make_C0545_SelectFightReward() {}

	public static NetworkPacket Make(int levelId, int skillId)
	{
		c2g.C_SelectFightReward.data data = new c2g.C_SelectFightReward.data();
		data.levelId = levelId;
		data.skillId = skillId;
		NetworkPacket packet = new make_C0545_SelectFightReward();
		packet.Opcode = 0x05;
		packet.Subcode = 0x45;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SelectFightReward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SelectFightReward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
