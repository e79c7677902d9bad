using System.Collections.Generic;
using RenreVio;

public class make_C023b_LoadCardManual : NetworkPacket
{
	public make_C023b_LoadCardManual() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadCardManual.data data = new c2g.C_LoadCardManual.data();
		NetworkPacket packet = new make_C023b_LoadCardManual();
		packet.Opcode = 0x02;
		packet.Subcode = 0x3b;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadCardManual.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadCardManual.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
