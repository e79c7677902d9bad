using System.Collections.Generic;
using RenreVio;

public class make_C0563_SelectElemLevelReward : NetworkPacket
{
	public make_C0563_SelectElemLevelReward() {}

	public static NetworkPacket Make(int rewardId)
	{
		c2g.C_SelectElemLevelReward.data data = new c2g.C_SelectElemLevelReward.data();
		data.rewardId = rewardId;
		NetworkPacket packet = new make_C0563_SelectElemLevelReward();
		packet.Opcode = 0x05;
		packet.Subcode = 0x63;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SelectElemLevelReward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SelectElemLevelReward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
