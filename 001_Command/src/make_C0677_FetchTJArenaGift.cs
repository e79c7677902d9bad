using System.Collections.Generic;
using RenreVio;

public class make_C0677_FetchTJArenaGift : NetworkPacket
{
	public make_C0677_FetchTJArenaGift() {}

	public static NetworkPacket Make(int rwdId)
	{
		c2g.C_FetchTJArenaGift.data data = new c2g.C_FetchTJArenaGift.data();
		data.rwdId = rwdId;
		NetworkPacket packet = new make_C0677_FetchTJArenaGift();
		packet.Opcode = 0x06;
		packet.Subcode = 0x77;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FetchTJArenaGift.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FetchTJArenaGift.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
