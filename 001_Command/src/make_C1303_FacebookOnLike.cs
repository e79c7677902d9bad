using System.Collections.Generic;
using RenreVio;

public class make_C1303_FacebookOnLike : NetworkPacket
{
	public make_C1303_FacebookOnLike() {}

	public static NetworkPacket Make()
	{
		c2g.C_FacebookOnLike.data data = new c2g.C_FacebookOnLike.data();
		NetworkPacket packet = new make_C1303_FacebookOnLike();
		packet.Opcode = 0x13;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookOnLike.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookOnLike.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
