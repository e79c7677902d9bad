using System.Collections.Generic;
using RenreVio;

public class make_C0620_QueryRefreshAreanDefenderCount : NetworkPacket
{
	public make_C0620_QueryRefreshAreanDefenderCount() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryRefreshAreanDefenderCount.data data = new c2g.C_QueryRefreshAreanDefenderCount.data();
		NetworkPacket packet = new make_C0620_QueryRefreshAreanDefenderCount();
		packet.Opcode = 0x06;
		packet.Subcode = 0x20;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryRefreshAreanDefenderCount.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryRefreshAreanDefenderCount.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
