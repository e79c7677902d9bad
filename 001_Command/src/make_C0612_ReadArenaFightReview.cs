using System.Collections.Generic;
using RenreVio;

public class make_C0612_ReadArenaFightReview : NetworkPacket
{
	public make_C0612_ReadArenaFightReview() {}

	public static NetworkPacket Make(long cid, long fightId)
	{
		c2g.C_ReadArenaFightReview.data data = new c2g.C_ReadArenaFightReview.data();
		data.cid = cid;
		data.fightId = fightId;
		NetworkPacket packet = new make_C0612_ReadArenaFightReview();
		packet.Opcode = 0x06;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ReadArenaFightReview.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ReadArenaFightReview.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
