using System.Collections.Generic;
using RenreVio;

public class make_C022d_AcceptEntertainPrize : NetworkPacket
{
	public make_C022d_AcceptEntertainPrize() {}

	public static NetworkPacket Make(int refId)
	{
		c2g.C_AcceptEntertainPrize.data data = new c2g.C_AcceptEntertainPrize.data();
		data.refId = refId;
		NetworkPacket packet = new make_C022d_AcceptEntertainPrize();
		packet.Opcode = 0x02;
		packet.Subcode = 0x2d;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_AcceptEntertainPrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_AcceptEntertainPrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
