using System.Collections.Generic;
using RenreVio;

public class make_C0219_LoadClientGuide : NetworkPacket
{
	public make_C0219_LoadClientGuide() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadClientGuide.data data = new c2g.C_LoadClientGuide.data();
		NetworkPacket packet = new make_C0219_LoadClientGuide();
		packet.Opcode = 0x02;
		packet.Subcode = 0x19;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadClientGuide.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadClientGuide.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
