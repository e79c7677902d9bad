using System.Collections.Generic;
using RenreVio;

public class make_C1030_ReceiveGuildWorshipReward : NetworkPacket
{
	public make_C1030_ReceiveGuildWorshipReward() {}

	public static NetworkPacket Make()
	{
		c2g.C_ReceiveGuildWorshipReward.data data = new c2g.C_ReceiveGuildWorshipReward.data();
		NetworkPacket packet = new make_C1030_ReceiveGuildWorshipReward();
		packet.Opcode = 0x10;
		packet.Subcode = 0x30;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ReceiveGuildWorshipReward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ReceiveGuildWorshipReward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
