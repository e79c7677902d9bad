using System.Collections.Generic;
using RenreVio;

public class make_C0632_ResetArenaDailyFightCount : NetworkPacket
{
	public make_C0632_ResetArenaDailyFightCount() {}

	public static NetworkPacket Make()
	{
		c2g.C_ResetArenaDailyFightCount.data data = new c2g.C_ResetArenaDailyFightCount.data();
		NetworkPacket packet = new make_C0632_ResetArenaDailyFightCount();
		packet.Opcode = 0x06;
		packet.Subcode = 0x32;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ResetArenaDailyFightCount.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ResetArenaDailyFightCount.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
