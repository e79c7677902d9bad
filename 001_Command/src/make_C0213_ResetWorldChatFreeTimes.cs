using System.Collections.Generic;
using RenreVio;

public class make_C0213_ResetWorldChatFreeTimes : NetworkPacket
{
	public make_C0213_ResetWorldChatFreeTimes() {}

	public static NetworkPacket Make()
	{
		c2g.C_ResetWorldChatFreeTimes.data data = new c2g.C_ResetWorldChatFreeTimes.data();
		NetworkPacket packet = new make_C0213_ResetWorldChatFreeTimes();
		packet.Opcode = 0x02;
		packet.Subcode = 0x13;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ResetWorldChatFreeTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ResetWorldChatFreeTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
