using System.Collections.Generic;
using RenreVio;

public class make_AFFFD_HeartBeat : NetworkPacket
{
	public make_AFFFD_HeartBeat() {}

	public static NetworkPacket Make()
	{
		c2a.A_HeartBeat.data data = new c2a.A_HeartBeat.data();
		NetworkPacket packet = new make_AFFFD_HeartBeat();
		packet.Opcode = 0xFF;
		packet.Subcode = 0xFD;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_HeartBeat.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_HeartBeat.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
