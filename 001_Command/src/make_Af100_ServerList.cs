using System.Collections.Generic;
using RenreVio;

public class make_Af100_ServerList : NetworkPacket
{
	public make_Af100_ServerList() {}

	public static NetworkPacket Make()
	{
		c2a.A_ServerList.data data = new c2a.A_ServerList.data();
		NetworkPacket packet = new make_Af100_ServerList();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x00;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_ServerList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_ServerList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
