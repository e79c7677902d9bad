using System.Collections.Generic;
using RenreVio;

public class make_C0549_ReceiveSweepEndlessPrize : NetworkPacket
{
	public make_C0549_ReceiveSweepEndlessPrize() {}

	public static NetworkPacket Make()
	{
		c2g.C_ReceiveSweepEndlessPrize.data data = new c2g.C_ReceiveSweepEndlessPrize.data();
		NetworkPacket packet = new make_C0549_ReceiveSweepEndlessPrize();
		packet.Opcode = 0x05;
		packet.Subcode = 0x49;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ReceiveSweepEndlessPrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ReceiveSweepEndlessPrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
