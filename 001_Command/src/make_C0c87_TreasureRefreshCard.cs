using System.Collections.Generic;
using RenreVio;

public class make_C0c87_TreasureRefreshCard : NetworkPacket
{
	public make_C0c87_TreasureRefreshCard() {}

	public static NetworkPacket Make()
	{
		c2g.C_TreasureRefreshCard.data data = new c2g.C_TreasureRefreshCard.data();
		NetworkPacket packet = new make_C0c87_TreasureRefreshCard();
		packet.Opcode = 0x0c;
		packet.Subcode = 0x87;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TreasureRefreshCard.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TreasureRefreshCard.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
