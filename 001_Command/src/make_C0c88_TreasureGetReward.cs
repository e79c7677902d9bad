using System.Collections.Generic;
using RenreVio;

public class make_C0c88_TreasureGetReward : NetworkPacket
{
	public make_C0c88_TreasureGetReward() {}

	public static NetworkPacket Make()
	{
		c2g.C_TreasureGetReward.data data = new c2g.C_TreasureGetReward.data();
		NetworkPacket packet = new make_C0c88_TreasureGetReward();
		packet.Opcode = 0x0c;
		packet.Subcode = 0x88;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TreasureGetReward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TreasureGetReward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
