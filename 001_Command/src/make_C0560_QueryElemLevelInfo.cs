using System.Collections.Generic;
using RenreVio;

public class make_C0560_QueryElemLevelInfo : NetworkPacket
{
	public make_C0560_QueryElemLevelInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryElemLevelInfo.data data = new c2g.C_QueryElemLevelInfo.data();
		NetworkPacket packet = new make_C0560_QueryElemLevelInfo();
		packet.Opcode = 0x05;
		packet.Subcode = 0x60;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryElemLevelInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryElemLevelInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
