using System.Collections.Generic;
using RenreVio;

public class make_C0222_BuyGold : NetworkPacket
{
	public make_C0222_BuyGold() {}

	public static NetworkPacket Make(int action)
	{
		c2g.C_BuyGold.data data = new c2g.C_BuyGold.data();
		data.action = action;
		NetworkPacket packet = new make_C0222_BuyGold();
		packet.Opcode = 0x02;
		packet.Subcode = 0x22;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyGold.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyGold.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
