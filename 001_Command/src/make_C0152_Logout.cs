using System.Collections.Generic;
using RenreVio;

public class make_C0152_Logout : NetworkPacket
{
	public make_C0152_Logout() {}

	public static NetworkPacket Make()
	{
		c2g.C_Logout.data data = new c2g.C_Logout.data();
		NetworkPacket packet = new make_C0152_Logout();
		packet.Opcode = 0x01;
		packet.Subcode = 0x52;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_Logout.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_Logout.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
