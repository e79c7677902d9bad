using System.Collections.Generic;
using RenreVio;

public class make_C0511_ReceiveTripleStarAward : NetworkPacket
{
	public make_C0511_ReceiveTripleStarAward() {}

	public static NetworkPacket Make(int sceneID, int index, int star)
	{
		c2g.C_ReceiveTripleStarAward.data data = new c2g.C_ReceiveTripleStarAward.data();
		data.sceneID = sceneID;
		data.index = index;
		data.star = star;
		NetworkPacket packet = new make_C0511_ReceiveTripleStarAward();
		packet.Opcode = 0x05;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ReceiveTripleStarAward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ReceiveTripleStarAward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
