using System.Collections.Generic;
using RenreVio;

public class make_Af103_ClientVersion : NetworkPacket
{
	public make_Af103_ClientVersion() {}

	public static NetworkPacket Make(string version)
	{
		c2a.A_ClientVersion.data data = new c2a.A_ClientVersion.data();
		data.version = version;
		NetworkPacket packet = new make_Af103_ClientVersion();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_ClientVersion.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_ClientVersion.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
