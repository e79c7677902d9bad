using System.Collections.Generic;
using RenreVio;

public class make_C0548_FinishSweepEndless : NetworkPacket
{
	public make_C0548_FinishSweepEndless() {}

	public static NetworkPacket Make()
	{
		c2g.C_FinishSweepEndless.data data = new c2g.C_FinishSweepEndless.data();
		NetworkPacket packet = new make_C0548_FinishSweepEndless();
		packet.Opcode = 0x05;
		packet.Subcode = 0x48;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FinishSweepEndless.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FinishSweepEndless.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
