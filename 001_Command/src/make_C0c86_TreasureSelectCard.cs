using System.Collections.Generic;
using RenreVio;

public class make_C0c86_TreasureSelectCard : NetworkPacket
{
	public make_C0c86_TreasureSelectCard() {}

	public static NetworkPacket Make(int cardID)
	{
		c2g.C_TreasureSelectCard.data data = new c2g.C_TreasureSelectCard.data();
		data.cardID = cardID;
		NetworkPacket packet = new make_C0c86_TreasureSelectCard();
		packet.Opcode = 0x0c;
		packet.Subcode = 0x86;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TreasureSelectCard.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TreasureSelectCard.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
