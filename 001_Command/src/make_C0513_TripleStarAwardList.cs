using System.Collections.Generic;
using RenreVio;

public class make_C0513_TripleStarAwardList : NetworkPacket
{
	public make_C0513_TripleStarAwardList() {}

	public static NetworkPacket Make()
	{
		c2g.C_TripleStarAwardList.data data = new c2g.C_TripleStarAwardList.data();
		NetworkPacket packet = new make_C0513_TripleStarAwardList();
		packet.Opcode = 0x05;
		packet.Subcode = 0x13;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TripleStarAwardList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TripleStarAwardList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
