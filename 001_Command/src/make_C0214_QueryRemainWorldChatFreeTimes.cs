using System.Collections.Generic;
using RenreVio;

public class make_C0214_QueryRemainWorldChatFreeTimes : NetworkPacket
{
	public make_C0214_QueryRemainWorldChatFreeTimes() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryRemainWorldChatFreeTimes.data data = new c2g.C_QueryRemainWorldChatFreeTimes.data();
		NetworkPacket packet = new make_C0214_QueryRemainWorldChatFreeTimes();
		packet.Opcode = 0x02;
		packet.Subcode = 0x14;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryRemainWorldChatFreeTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryRemainWorldChatFreeTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
