using System.Collections.Generic;
using RenreVio;

public class make_C0547_SweepEndless : NetworkPacket
{
	public make_C0547_SweepEndless() {}

	public static NetworkPacket Make()
	{
		c2g.C_SweepEndless.data data = new c2g.C_SweepEndless.data();
		NetworkPacket packet = new make_C0547_SweepEndless();
		packet.Opcode = 0x05;
		packet.Subcode = 0x47;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SweepEndless.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SweepEndless.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
