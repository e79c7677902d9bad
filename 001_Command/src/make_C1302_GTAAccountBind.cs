using System.Collections.Generic;
using RenreVio;

public class make_C1302_GTAAccountBind : NetworkPacket
{
	public make_C1302_GTAAccountBind() {}

	public static NetworkPacket Make()
	{
		c2g.C_GTAAccountBind.data data = new c2g.C_GTAAccountBind.data();
		NetworkPacket packet = new make_C1302_GTAAccountBind();
		packet.Opcode = 0x13;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GTAAccountBind.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GTAAccountBind.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
