using System.Collections.Generic;
using RenreVio;

public class make_C1016_QueryRequestInfo : NetworkPacket
{
	public make_C1016_QueryRequestInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryRequestInfo.data data = new c2g.C_QueryRequestInfo.data();
		NetworkPacket packet = new make_C1016_QueryRequestInfo();
		packet.Opcode = 0x10;
		packet.Subcode = 0x16;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryRequestInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryRequestInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
