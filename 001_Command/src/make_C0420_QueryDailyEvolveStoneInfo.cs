using System.Collections.Generic;
using RenreVio;

public class make_C0420_QueryDailyEvolveStoneInfo : NetworkPacket
{
	public make_C0420_QueryDailyEvolveStoneInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryDailyEvolveStoneInfo.data data = new c2g.C_QueryDailyEvolveStoneInfo.data();
		NetworkPacket packet = new make_C0420_QueryDailyEvolveStoneInfo();
		packet.Opcode = 0x04;
		packet.Subcode = 0x20;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryDailyEvolveStoneInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryDailyEvolveStoneInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
