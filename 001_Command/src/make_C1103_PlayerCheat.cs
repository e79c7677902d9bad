using System.Collections.Generic;
using RenreVio;

public class make_C1103_PlayerCheat : NetworkPacket
{
	public make_C1103_PlayerCheat() {}

	public static NetworkPacket Make(string appName)
	{
		c2g.C_PlayerCheat.data data = new c2g.C_PlayerCheat.data();
		data.appName = appName;
		NetworkPacket packet = new make_C1103_PlayerCheat();
		packet.Opcode = 0x11;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PlayerCheat.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PlayerCheat.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
