using System.Collections.Generic;
using RenreVio;

public class make_C0515_BuySweepTimes : NetworkPacket
{
	public make_C0515_BuySweepTimes() {}

	public static NetworkPacket Make(int times)
	{
		c2g.C_BuySweepTimes.data data = new c2g.C_BuySweepTimes.data();
		data.times = times;
		NetworkPacket packet = new make_C0515_BuySweepTimes();
		packet.Opcode = 0x05;
		packet.Subcode = 0x15;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuySweepTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuySweepTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
