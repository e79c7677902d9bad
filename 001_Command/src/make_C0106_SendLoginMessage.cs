using System.Collections.Generic;
using RenreVio;

public class make_C0106_SendLoginMessage : NetworkPacket
{
	public make_C0106_SendLoginMessage() {}

	public static NetworkPacket Make()
	{
		c2g.C_SendLoginMessage.data data = new c2g.C_SendLoginMessage.data();
		NetworkPacket packet = new make_C0106_SendLoginMessage();
		packet.Opcode = 0x01;
		packet.Subcode = 0x06;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SendLoginMessage.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SendLoginMessage.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
