using System.Collections.Generic;
using RenreVio;

public class make_C0102_ServerVersion : NetworkPacket
{
	public make_C0102_ServerVersion() {}

	public static NetworkPacket Make()
	{
		c2g.C_ServerVersion.data data = new c2g.C_ServerVersion.data();
		NetworkPacket packet = new make_C0102_ServerVersion();
		packet.Opcode = 0x01;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ServerVersion.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ServerVersion.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
