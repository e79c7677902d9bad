using System.Collections.Generic;
using RenreVio;

public class make_CFFFE_HeartBeat : NetworkPacket
{
	public make_CFFFE_HeartBeat() {}

	public static NetworkPacket Make()
	{
		c2g.C_HeartBeat.data data = new c2g.C_HeartBeat.data();
		NetworkPacket packet = new make_CFFFE_HeartBeat();
		packet.Opcode = 0xFF;
		packet.Subcode = 0xFE;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_HeartBeat.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_HeartBeat.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
