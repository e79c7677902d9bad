using System.Collections.Generic;
using RenreVio;

public class make_C0611_QueryArenaFightReviewList : NetworkPacket
{
	public make_C0611_QueryArenaFightReviewList() {}

	public static NetworkPacket Make(long cid)
	{
		c2g.C_QueryArenaFightReviewList.data data = new c2g.C_QueryArenaFightReviewList.data();
		data.cid = cid;
		NetworkPacket packet = new make_C0611_QueryArenaFightReviewList();
		packet.Opcode = 0x06;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryArenaFightReviewList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryArenaFightReviewList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
