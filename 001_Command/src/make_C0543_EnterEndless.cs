using System.Collections.Generic;
using RenreVio;

public class make_C0543_EnterEndless : NetworkPacket
{
	public make_C0543_EnterEndless() {}

	public static NetworkPacket Make()
	{
		c2g.C_EnterEndless.data data = new c2g.C_EnterEndless.data();
		NetworkPacket packet = new make_C0543_EnterEndless();
		packet.Opcode = 0x05;
		packet.Subcode = 0x43;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterEndless.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterEndless.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
